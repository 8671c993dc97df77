using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace jQueryDotNet.Tests
{
    public class AjaxTests
    {
        [Fact]
        public void TheExamplesHandlerAnswersWhatThePagesStaticMethodReturns()
        {
            AspNetHost example = AspNetHost.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Example"));
            string html = example.Get("Default.aspx");

            Match call = Regex.Match(html, "jQuery.get\\('jQueryAjax.ashx', \\{rnd:Math.random, type:'([^']+)', method:'([^']+)'\\}");
            Assert.True(call.Success);
            string answer = example.Get("jQueryAjax.ashx?type=" + HttpUtility.UrlEncode(call.Groups[1].Value) + "&method=" + call.Groups[2].Value);
            Assert.Matches("^Server time: \\d", answer);
        }
    }
}
