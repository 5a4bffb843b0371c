// A plain stand-in for the Unity engine, which is not rebuilt here. It holds the one member
// that the library calls; ExternalEval writes the script to standard output, where the engine
// would hand it to the page that hosts the player.
using System;


namespace UnityEngine
{
    public static class Application
    {
        public static void ExternalEval(string script)
        {
            Console.WriteLine(script);
        }
    }
}
