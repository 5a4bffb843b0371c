/*
 * Checks the JavaScript each extrastringsclass method produces by capturing the console during the
 * call, since the Application class shown writes every ExternalEval script there.
 */
using System;
using System.IO;
using extrastrings;
using Xunit;


namespace tests
{
    // One class, since every test swaps the shared console to read what reaches ExternalEval.
    public class extrastringsclassTests
    {
        /// <summary>
        /// Swaps Console.Out for a buffer and runs the call, so the test gets back whatever the
        /// call printed.
        /// </summary>
        private static string Run(Action call)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                call();
            }
            finally
            {
                // Restoring in finally keeps a throwing call from leaving later code writing into
                // this test's buffer.
                Console.SetOut(console);
            }
            // TrimEnd removes the newline that WriteLine appends, so EndsWith and Equal can match
            // exact script text.
            return output.ToString().TrimEnd();
        }

        [Fact]
        public void extra_strings_webgl_hands_canvas_and_values_to_callback() {
            string script = Run(() => extrastringsclass.extra_strings_webgl("b.png", "https://games.test", "42"));
            Assert.StartsWith("(function(w){ var domElt = document.getElementById(\"canvas\");", script);
            Assert.Contains("callback(domElt, 'b.png', 'https://games.test', '42');", script);
            Assert.EndsWith("})(window);", script);
        }

        [Fact]
        public void extra_strings_webplayer_hands_unityPlayer_and_values_to_callback() {
            string script = Run(() => extrastringsclass.extra_strings_webplayer("b.png", "https://games.test", "42"));
            Assert.StartsWith("(function(w){ var domElt = document.getElementById(\"unityPlayer\");", script);
            Assert.Contains("callback(domElt, 'b.png', 'https://games.test', '42');", script);
            Assert.EndsWith("})(window);", script);
        }

        [Fact]
        public void newtab_webgl_stores_link_before_click_handler() {
            string script = Run(() => extrastringsclass.newtab_webgl("https://id.test/me"));
            int stored = script.IndexOf("OpenInNewTab (1,'https://id.test/me');");
            // The upper bound is one below the onclick index, so the stored call must come first,
            // and a missing string gives -1, which fails the lower bound of 0.
            Assert.InRange(stored, 0, script.IndexOf("link.onclick=") - 1);
        }

        [Fact]
        public void DomInjection_loads_dialog_and_defines_OpenInNewTab() {
            string script = Run(extrastringsclass.DomInjection);
            Assert.Contains("function OpenInNewTab(customMessage,url)", script);
            Assert.Contains("alertify.js/src/alertify.js\", \"js\")", script);
            Assert.Contains("alertify.js/themes/alertify.core.css\", \"css\")", script);
            Assert.Contains("alertify.js/themes/alertify.default.css\", \"css\")", script);
        }

        [Fact]
        public void newtab_webplayer_calls_OpenInNewTab() {
            Assert.Equal("OpenInNewTab ('Ann','https://id.test/ann');",
                Run(() => extrastringsclass.newtab_webplayer("Ann", "https://id.test/ann")));
        }

        [Fact]
        public void values_are_escaped_to_stay_one_literal() {
            // The apostrophe, backslash, CR and LF each come out backslash-escaped, so it's
            // becomes it\'s, and a null url becomes an empty literal.
            Assert.Equal("OpenInNewTab ('it\\'s \\\\ a\\r\\nb','');",
                Run(() => extrastringsclass.newtab_webplayer("it's \\ a\r\nb", null)));
        }
    }
}
