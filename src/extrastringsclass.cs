/*
 * Builds JavaScript snippets as strings and runs them in the hosting web page through
 * Application.ExternalEval, for a Unity game shown either in a WebGL canvas or in the web player.
 * The preroll methods define a window-level callback that passes the player's DOM element and the
 * escaped banner, url and app id to a script that is loaded asynchronously. For the web player,
 * DomInjection must run before newtab_webplayer, because it defines the OpenInNewTab function that
 * newtab_webplayer calls. For WebGL, newtab_webgl sends one self-contained snippet.
 */
using UnityEngine;


namespace extrastrings
{
    public static class extrastringsclass
    {

        /// <summary>
        /// Each prefix opens a function taking window as w, and ads_js closes it with })(window),
        /// so they only form valid script when joined with the callback code between them.
        /// </summary>
        private static string webgl = "(function(w){ var domElt = document.getElementById(\"canvas\");";
        private static string webplayer = "(function(w){ var domElt = document.getElementById(\"unityPlayer\");";
        /// <summary>
        /// Inserts the script tag before the page's first script, matching http or https to the
        /// page protocol.
        /// </summary>
        private static string ads_js =@"var idnet = document.createElement('script');
					var s = document.getElementsByTagName('script')[0];
					var cdn = document.location.protocol === 'http:' ? 'http://cdn.id.net' : 'https://scdn.id.net';
					
					idnet.type = 'text/javascript';
					idnet.async = true;
					idnet.src = cdn + '/preloader/interstitial.js';
					s.parentNode.insertBefore(idnet, s);
				})(window);";


        /// <summary>
        /// Defines page-global helpers: one loads a script or stylesheet into head, and
        /// OpenInNewTab waits 50 ms, then asks for confirmation with the HTML-escaped message
        /// before opening the url in a new tab.
        /// </summary>
        private static string dom_injector_webplayer =@"function myFunction() { 
			//loaded
		}
		function htmlEscape(text){
			return String(text).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/""/g, '&quot;').replace(/'/g, '&#39;');
		}
		function loadjscssfile(filename, filetype){
			if (filetype==""js""){ 
				var fileref=document.createElement('script');
				fileref.setAttribute(""type"",""text/javascript"");
				fileref.setAttribute(""src"", filename);
			}
			else if (filetype==""css""){
				var fileref=document.createElement(""link"");
				fileref.setAttribute(""rel"", ""stylesheet"");
				fileref.setAttribute(""type"", ""text/css"");
				fileref.setAttribute(""href"", filename);
				
				//first.onload = myFunction(); 
				
			}
			if (typeof fileref!=""undefined""){
				document.getElementsByTagName(""head"")[0].appendChild(fileref);
			}
			
			document.head.appendChild(fileref);
		}
		loadjscssfile(""//media2.y8.com/y8-studio/Sylebex/alertify.js/src/alertify.js"", ""js""); 
        loadjscssfile(""//media2.y8.com/y8-studio/Sylebex/alertify.js/themes/alertify.core.css"", ""css"");
        loadjscssfile(""//media2.y8.com/y8-studio/Sylebex/alertify.js/themes/alertify.default.css"", ""css"");
		console.log('id.net sdk');
		function OpenInNewTab(customMessage,url)
		{
				setTimeout(function(){
					var CustomMessage='Checkout ' +htmlEscape(customMessage).fontcolor(""blue"") + ' id.net profile in a new tab' ;
					var Url=url;
					alertify.confirm(CustomMessage, function (e) {
					    if (e) {
					        window.open(Url, '_blank');
					    } else {
					       //Cancel
					    }
					});
				}, 50)
		}";

        private static string dom_injector_webgl_1 =@"var link = document.getElementById('canvas');
                         					var profilelink;
											var lastval=0;
											console.log('id.net');";
        /// <summary>
        /// The game's call OpenInNewTab(1,url) only stores the link and sets lastval to 1. The next
        /// canvas click calls it with 0, opens the stored link and resets lastval, so window.open
        /// runs inside a click handler. The url passed on click is ignored.
        /// </summary>
        private static string dom_injector_webgl_2 = @"link.onclick=function () {OpenInNewTab (0,'https://www.id.net')};
				
				function OpenInNewTab(val,url) 
				{
					if(val==0 && lastval==1)
					{
						window.open(profilelink, '_blank');
						lastval=0;
					}
					if(val==1)
					{
						 lastval=1;
						 profilelink=url;
					}
				}";

        /// <summary>
        /// Escapes a value for a single-quoted JavaScript literal. Backslashes are replaced first
        /// so the added ones are not doubled, e.g. it's becomes it\'s. Null gives an empty literal.
        /// </summary>
        private static string JsEscape(string value)
        {
            if (value == null)
            {
                return "";
            }
            return value.Replace("\\", "\\\\")
                .Replace("'", "\\'")
                .Replace("\r", "\\r")
                .Replace("\n", "\\n");
        }

        public static void extra_strings_webgl(string banner, string url, string AppId) {
            Application.ExternalEval(webgl
                    + @"
                    w.idnetPrerollCallback = function(callback){
						callback(domElt, '" + JsEscape(banner) + "', '" + JsEscape(url) + "', '" + JsEscape(AppId) + @"');
					};" + ads_js);
        }

        public static void extra_strings_webplayer(string banner, string url, string AppId) {
            Application.ExternalEval(webplayer
                    + @"
                    w.idnetPrerollCallback = function(callback){
						callback(domElt, '" + JsEscape(banner) + "', '" + JsEscape(url) + "', '" + JsEscape(AppId) + @"');
					};" + ads_js);
        }

       
        public static void newtab_webgl(string url)
        {
            // The call comes before OpenInNewTab is declared in dom_injector_webgl_2. This works
            // because function declarations are hoisted within the evaluated script.
            Application.ExternalEval(dom_injector_webgl_1
                + "OpenInNewTab (1,'" + JsEscape(url) + "');"
                + dom_injector_webgl_2);
        }

        public static void DomInjection() {
            Application.ExternalEval(dom_injector_webplayer);
        }
      
        public static void newtab_webplayer(string customMessage,string url)
        {
            Application.ExternalEval("OpenInNewTab ('"+JsEscape(customMessage)+"','" + JsEscape(url) + "');");
        }
    }
}
