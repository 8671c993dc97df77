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
    }
}
