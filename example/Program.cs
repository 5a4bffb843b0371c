/*
 * Dispatches a command-line call to one extrastringsclass method: the first argument names the
 * method, and the arguments after it are passed to that method in order.
 */
using extrastrings;


namespace example
{
    public static class Program
    {
        public static void Main(string[] args) {
            // With no arguments, args[0] throws IndexOutOfRangeException, and a first argument
            // that matches no case does nothing.
            switch (args[0])
            {
                case "extra_strings_webgl":
                    // Needs four arguments in all, or reading args[3] throws before the call runs.
                    extrastringsclass.extra_strings_webgl(args[1], args[2], args[3]);
                    break;
                case "extra_strings_webplayer":
                    extrastringsclass.extra_strings_webplayer(args[1], args[2], args[3]);
                    break;
                case "newtab_webgl":
                    extrastringsclass.newtab_webgl(args[1]);
                    break;
                case "DomInjection":
                    extrastringsclass.DomInjection();
                    break;
                case "newtab_webplayer":
                    extrastringsclass.newtab_webplayer(args[1], args[2]);
                    break;
            }
        }
    }
}
