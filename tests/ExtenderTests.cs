using Xunit;

namespace jQueryDotNet.Tests
{
    public class ExtenderTests
    {
        [Fact]
        public void SelectorPlaceholdersBecomeClientIdsAndUnknownOnesStay()
        {
            string html = AspNetHost.Pages.Get("Selector.aspx");

            Assert.Contains("var ctl = jQuery(\"#txtPhone, #txtFax\"); ctl.mask(\"999-9999\", {} );", html);
            Assert.Contains("var ctl = jQuery(\"#txtPhone, #{missing}\"); ctl.draggable( {} );", html);
        }
    }
}
