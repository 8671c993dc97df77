using Xunit;

namespace jQueryDotNet.Tests
{
    public class ControlTests
    {
        [Fact]
        public void DatePickerQuotesItsTexts()
        {
            string html = AspNetHost.Pages.Get("DatePicker.aspx");

            Assert.Contains("ctl.datepicker( { nextText: 'Later'} );", html);
        }
    }
}
