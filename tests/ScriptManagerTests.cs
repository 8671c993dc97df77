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

            MatchCollection includes = Regex.Matches(html, "<script src=\"([^\"]+)\"");
            Assert.Equal(4, includes.Count);
            Assert.Contains("jQuery JavaScript Library v1.8.3", AspNetHost.Pages.Get(includes[0].Groups[1].Value));
            Assert.Contains("jQuery UI - v1.11.4", AspNetHost.Pages.Get(includes[1].Groups[1].Value));
            Assert.Equal("/js/jquery.maskedinput.js", includes[2].Groups[1].Value);
            Assert.Equal("/js/jquery.qtip.js", includes[3].Groups[1].Value);
        }
    }
}
