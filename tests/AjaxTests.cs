/*
 * xUnit tests of the AJAX path. Pages render jQuery.get or jQuery.post calls to jQueryAjax.ashx
 * that name a type and a method, and the handler answers with the method's result or an error
 * message. One test runs the example site in its own host; the others share the Pages host.
 */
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
            // Starts a separate host on the Example folder, so Default.aspx and its ServerTime web
            // method are served as in the sample site.
            AspNetHost example = AspNetHost.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Example"));
            string html = example.Get("Default.aspx");

            // Captures the type and the method the page wrote into its jQuery.get call: group 1 is
            // the qualified type name and group 2 the method name.
            Match call = Regex.Match(html, "jQuery.get\\('jQueryAjax.ashx', \\{rnd:Math.random, type:'([^']+)', method:'([^']+)'\\}");
            Assert.True(call.Success);
            // The type is URL-encoded because a qualified name can hold spaces, commas and ';'.
            // The answer must start with the prefix ServerTime writes, followed by the first digit
            // of the time.
            string answer = example.Get("jQueryAjax.ashx?type=" + HttpUtility.UrlEncode(call.Groups[1].Value) + "&method=" + call.Groups[2].Value);
            Assert.Matches("^Server time: \\d", answer);
        }

        [Fact]
        public void AjaxExtenderCallsThePagesTypeUnlessAnotherIsSet()
        {
            string html = AspNetHost.Pages.Get("Ajax.aspx");

            // With no type set, the extender names the page's compiled class; its App_Web_
            // assembly name is generated, hence the \w+.
            Assert.Matches("jQuery\\(\"#ask\"\\).bind\\('click',function\\(\\) {jQuery.get\\('jQueryAjax.ashx', {rnd:Math.random, type:'ASP.ajax_aspx; App_Web_\\w+, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null', method:'Answer'}, show, ''\\);}\\);", html);
            Assert.Contains("jQuery(\"#ask\").bind('dblclick',function() {jQuery.post('jQueryAjax.ashx', {rnd:Math.random, type:'Other.Type; Other', method:'Answer'}, show, 'json');});", html);
            // The focus binding has no callback and writes null in its place.
            Assert.Matches("jQuery\\(\"#ask\"\\).bind\\('focus',function\\(\\) {jQuery.get\\('jQueryAjax.ashx', {[^}]+}, null, ''\\);}\\);", html);
        }

        [Fact]
        public void HandlerTellsAnUnknownTypeFromAnUnknownMethod()
        {
            // The first type does not exist, while the second exists but has no Answer method; the
            // handler's two messages must tell these cases apart.
            Assert.Contains("Could not load type:nosuch", AspNetHost.Pages.Get("jQueryAjax.ashx?type=ASP.nosuch_aspx;jQueryDotNetLib&method=Answer"));
            Assert.Contains("Could not load method:Answer", AspNetHost.Pages.Get("jQueryAjax.ashx?type=jQueryDotNetLib.Utility;jQueryDotNetLib&method=Answer"));
        }

        [Fact]
        public void HandlerCallsOnlyAWebMethod()
        {
            // Asking for ResolveSelectors must yield the same not-found message as asking for a
            // missing method.
            Assert.Contains("Could not load method:ResolveSelectors", AspNetHost.Pages.Get("jQueryAjax.ashx?type=jQueryDotNetLib.Utility;jQueryDotNetLib&method=ResolveSelectors"));
        }
    }
}
