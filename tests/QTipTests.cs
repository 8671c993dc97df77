using Xunit;

namespace jQueryDotNet.Tests
{
    public class QTipTests
    {
        [Fact]
        public void WrapperCSSClosesItsStyleBeforeTheScript()
        {
            string html = AspNetHost.Pages.Get("QTip.aspx");

            Assert.Contains("<style type=\"text/css\">div.plugins { color: red; }</style><script", html);
            Assert.Contains("<style type=\"text/css\">div.extras { color: red; }</style><script", html);
        }
    }
}
