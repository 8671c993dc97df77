/*
 * xUnit tests of the script manager. It includes jQuery and jQuery UI from embedded resources,
 * then one script tag per Script child, and adds a theme stylesheet and, when asked, a noConflict
 * call.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace jQueryDotNet.Tests
{
    public class ScriptManagerTests
    {
        [Fact]
        public void LoadsEmbeddedjQueryAndjQueryUIThenTheScriptChildren()
        {
            string html = AspNetHost.Pages.Get("ScriptManager.aspx");

            // Only tags with a src attribute are counted, and there must be exactly four, in this
            // order.
            MatchCollection includes = Regex.Matches(html, "<script src=\"([^\"]+)\"");
            Assert.Equal(4, includes.Count);
            // The first two URLs are fetched back through the host and recognised by their banner
            // text.
            Assert.Contains("jQuery JavaScript Library v1.8.3", AspNetHost.Pages.Get(includes[0].Groups[1].Value));
            Assert.Contains("jQuery UI - v1.11.4", AspNetHost.Pages.Get(includes[1].Groups[1].Value));
            // The Script children come after the embedded libraries, in the order they appear on
            // the page.
            Assert.Equal("/js/jquery.maskedinput.js", includes[2].Groups[1].Value);
            Assert.Equal("/js/jquery.qtip.js", includes[3].Groups[1].Value);
        }

        [Fact]
        public void ThemeComesFromAppSettingsUnlessSetAndNoConflictFollowsjQuery()
        {
            string html = AspNetHost.Pages.Get("ScriptManager.aspx");
            // With no theme set, the stylesheet link comes from appSettings and is the last
            // element in head.
            Assert.Contains("<link type=\"text/css\" href=\"/themes/base/jquery-ui-1.7.1.custom.css\" rel=\"Stylesheet\" /></head>", html);
            Assert.DoesNotContain("noConflict", html);

            html = AspNetHost.Pages.Get("NoConflict.aspx");
            Assert.Contains("<link type=\"text/css\" href=\"/mytheme.css\" rel=\"Stylesheet\" /></head>", html);
            Assert.DoesNotContain("jquery-ui-1.7.1.custom.css", html);
            // jQuery.noConflict() must sit in a CDATA script right after the first embedded script
            // and before the next one.
            Assert.Matches("<script src=\"/WebResource.axd[^\"]+\" type=\"text/javascript\"></script>\\s*<script type=\"text/javascript\">//<!\\[CDATA\\[\\s*jQuery.noConflict\\(\\);//\\]\\]></script>\\s*<script src=\"/WebResource.axd", html);
        }
    }
}
