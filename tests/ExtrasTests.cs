using System.Text.RegularExpressions;
using Xunit;

namespace jQueryDotNet.Tests
{
    public class ExtrasTests
    {
        [Fact]
        public void MaskedInputPassesTheMaskBeforeItsOptions()
        {
            string html = AspNetHost.Pages.Get("MaskedInput.aspx");

            Assert.Contains("var ctl = jQuery(\"#txtDate\"); ctl.mask(\"99/99/9999\", {placeholder: \"_\"} );", html);
            Assert.Contains("ctl.bind('completed', function(event, ui) {alert('done');});", html);
        }

        [Fact]
        public void jQZoomLinksItsEmbeddedStylesheetInTheHead()
        {
            string html = AspNetHost.Pages.Get("jQZoom.aspx");

            Match link = Regex.Match(html, "<head>.*<link type=\"text/css\" href=\"([^\"]+)\" rel=\"Stylesheet\" />.*</head>", RegexOptions.Singleline);
            Assert.True(link.Success);
            Assert.Contains(".jqZoomWindow", AspNetHost.Pages.Get(link.Groups[1].Value));
        }
    }
}
