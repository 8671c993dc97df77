using System.Text.RegularExpressions;
using Xunit;

namespace jQueryDotNet.Tests
{
    public class ScriptManagerTests
    {
        [Fact]
        public void ScriptChildrenAreIncludedAfterjQueryAndjQueryUI()
        {
            string html = AspNetHost.Pages.Get("ScriptManager.aspx");

            MatchCollection includes = Regex.Matches(html, "<script src=\"([^\"]+)\"");
            Assert.Equal(4, includes.Count);
            Assert.StartsWith("/WebResource.axd?", includes[0].Groups[1].Value);
            Assert.StartsWith("/WebResource.axd?", includes[1].Groups[1].Value);
            Assert.Equal("/js/jquery.maskedinput.js", includes[2].Groups[1].Value);
            Assert.Equal("/js/jquery.qtip.js", includes[3].Groups[1].Value);
        }
    }
}
