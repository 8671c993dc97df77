/*
 * xUnit tests of the jQuery UI wrapper controls, matching the exact script each one renders on
 * Controls.aspx and Culture.aspx. Options equal to their defaults are left out, and dates follow
 * the control's dateFormat rather than the culture or the browser's language. Fractions always use
 * a point.
 */
using Xunit;

namespace jQueryDotNet.Tests
{
    public class ControlTests
    {
        /// <summary>
        /// Controls.aspx is fetched once, when the class is first used, and every test here only
        /// reads that text.
        /// </summary>
        static readonly string html = AspNetHost.Pages.Get("Controls.aspx");

        [Fact]
        public void DatePickerWritesOnlyTheOptionsThatDifferFromTheirDefaults()
        {
            Assert.Contains("<input type=\"text\" name=\"date\" id=\"date\" /><script type=\"text/javascript\">jQuery(document).ready(function($) { var ctl = $(\"#date\"); ctl.datepicker( { nextText: 'Later',currentText: 'It\\u0027s now',minDate: '01/31/2024'} ); });</script>", html);
            // A date picker with no options set still writes an empty options object.
            Assert.Contains("var ctl = $(\"#plainDate\"); ctl.datepicker( { } );", html);
        }

        [Fact]
        public void DatePickerDateFormatSetsTheFormatOfItsDates()
        {
            // Under dateFormat dd/mm/yy, minDate, maxDate and defaultDate are all written day
            // first, so 31 January 2024 appears as 31/01/2024 here and as 01/31/2024 in the
            // default format above.
            Assert.Contains("ctl.datepicker( { changeMonth: true,dateFormat: 'dd/mm/yy',minDate: '31/01/2024',maxDate: '25/12/2024',defaultDate: '15/06/2024'} );", html);
        }

        [Fact]
        public void DatePickerDatesKeepTheirFormatWhateverTheCultureOrTheBrowsersLanguage()
        {
            string culture = AspNetHost.Pages.Get("Culture.aspx");
            // Culture.aspx must show month-first dates for the default format and day-first dates
            // under dd/mm/yy.
            Assert.Contains("var ctl = $(\"#date\"); ctl.datepicker( { minDate: '01/31/2024'} );", culture);
            Assert.Contains("ctl.datepicker( { dateFormat: 'dd/mm/yy',minDate: '31/01/2024'} );", culture);

            // AspNetHost.Get sends '*' as the Accept-Language header, and the options must render
            // as they do without it.
            Assert.Contains("ctl.datepicker( { nextText: 'Later',", AspNetHost.Pages.Get("Controls.aspx", "*"));
        }

        [Fact]
        public void SliderAndProgressBarWriteFractionsWithAPointWhateverTheCulture()
        {
            string culture = AspNetHost.Pages.Get("Culture.aspx");
            // Values such as 2.5 and 40.5 must keep a point even where the culture's decimal
            // separator differs.
            Assert.Contains("ctl.slider( { value: 2.5,max: 10.5,min: 0.5} );", culture);
            Assert.Contains("ctl.progressbar( { value: 40.5} );", culture);
        }

        [Fact]
        public void SliderJoinsItsEventsAndValuesAndLeavesOutDefaults()
        {
            // Event options come first, each as a function(event, ui) wrapper around the markup's
            // code, then the values that differ from their defaults.
            Assert.Contains("<div id=slider></div><script type=\"text/javascript\">jQuery(document).ready(function($) { var ctl = $(\"#slider\"); ctl.slider( { slide: function(event, ui) {slid();},stop: function(event, ui) {stopped();},value: 5,max: 10,orientation: 'vertical'} ); });</script>", html);
            Assert.Contains("var ctl = $(\"#plainSlider\"); ctl.slider( { } );", html);
        }

        [Fact]
        public void ProgressBarJoinsItsOptionsEventAndValue()
        {
            Assert.Contains("<div id=progress></div><script type=\"text/javascript\">jQuery(document).ready(function($) { var ctl = $(\"#progress\"); ctl.progressbar( { max: 200,value: 40} ); });</script>", html);
            // Here change is the only event and value the only option set, and value is written
            // after the event.
            Assert.Contains("ctl.progressbar( { change: function(event, ui) {changed();},value: 40} );", html);
        }

        [Fact]
        public void TabControlPutsItsTabsInTheStripAndThePagesAfterIt()
        {
            // Each tab link goes into one ul strip and points at '#' plus its page's id; the page
            // divs follow the strip, each wrapping its content in an inner div.
            Assert.Matches("<div id=tabs><ul><li><a href='#one'>One</a></li><li><a href='#two'>Two</a></li></ul>\\s*<div id=one><div>\\s*Page one\\s*</div></div>\\s*<div id=two>", html);
            // Only the options set on the tab control appear in the tabs call.
            Assert.Contains("var ctl=$(\"#tabs\"); ctl.tabs({collapsible: true,event: 'mouseover'});", html);
        }

        [Fact]
        public void jQueryPanelRendersTabsOrAnAccordionOfSections()
        {
            Assert.Contains("<div id=panelTabs><ul><li><a href='#first'>First</a></li></ul><div id=first>", html);
            Assert.Contains("$(\"#panelTabs\").tabs();", html);
            // Section titles are HTML-encoded, so <A> and B & C come out as &lt;A&gt; and B &amp;
            // C, and the accordion call sits inside a document-ready handler.
            Assert.Matches("<div id=\"panelAccordion\">\\s*<h3><a href=\"#\">&lt;A&gt;</a></h3><div><div>\\s*Section A\\s*</div></div><h3><a href=\"#\">B &amp; C</a></h3><div><div>\\s*Section B\\s*</div></div>\\s*</div><script type=\"text/javascript\">jQuery\\(document\\).ready\\(function\\(\\$\\) {  \\$\\(\"#panelAccordion\"\\).accordion\\(\\);}\\);</script>", html);
        }
    }
}
