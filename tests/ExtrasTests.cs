/*
 * xUnit tests of the masked input and jQZoom controls. They check that the mask comes before the
 * options, check the zoom link, image and stylesheet markup, and check that fractions keep a point
 * in any culture.
 */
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

            // The mask string comes first, then the options object with its placeholder and
            // completed callback.
            Assert.Contains("var ctl = jQuery(\"#txtDate\"); ctl.mask(\"99/99/9999\", {placeholder: \"_\",completed: function() {alert('done');}} );", html);
        }

        [Fact]
        public void jQZoomLinksTheFullImageAndWritesOnlyTheOptionsSet()
        {
            string html = AspNetHost.Pages.Get("jQZoom.aspx");

            Assert.Contains("<a id=\"zoom\" Class=\"zoom\"  href=\"large.png?a=1&amp;b=2\"><img  Width=\"80px\" Title=\"Say &quot;hi&quot;\" Alt=\"a&lt;b\" src=\"small.png\"></a>"
                + "<script type=\"text/javascript\">var ctl = jQuery(\"#zoom\"); ctl.jqzoom({zoomWidth: 300,position: 'left',lens: false,preloadText: 'It\\u0027s loading'} );</script>", html);
            Assert.Contains("var ctl = jQuery(\"#plainZoom\"); ctl.jqzoom({} );", html);

            // The stylesheet link is searched for inside head; Singleline lets .* span the page's
            // line breaks.
            Match link = Regex.Match(html, "<head>.*<link type=\"text/css\" href=\"([^\"]+)\" rel=\"Stylesheet\" />.*</head>", RegexOptions.Singleline);
            Assert.True(link.Success);
            // The linked stylesheet is fetched through the host and must contain the .jqZoomWindow
            // rule.
            Assert.Contains(".jqZoomWindow", AspNetHost.Pages.Get(link.Groups[1].Value));
        }

        [Fact]
        public void jQZoomWritesTheOpacityWithAPointWhateverTheCulture()
        {
            Assert.Contains("ctl.jqzoom({imageOpacity: 0.5} );", AspNetHost.Pages.Get("Culture.aspx"));
        }
    }
}
