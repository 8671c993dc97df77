/*
 * xUnit tests of the tooltip controls on QTip.aspx. Each of three versions writes a style block
 * with its own width, then a script calling qtip with its content and position.
 */
using Xunit;

namespace jQueryDotNet.Tests
{
    public class QTipTests
    {
        /// <summary>
        /// QTip.aspx is fetched once and shared by both tests.
        /// </summary>
        static readonly string html = AspNetHost.Pages.Get("QTip.aspx");

        [Fact]
        public void EachVersionWritesItsWrapperStyleAndItsTooltip()
        {
            Assert.Contains("width: 250px;", html);
            Assert.Contains("}</style><script type=\"text/javascript\">jQuery(document).ready(function($) { var ctl = jQuery(\"#label\"); ctl.qtip( {content: 'It\\u0027s \\\"one\\\"',position: 'center'} );});</script>", html);
            Assert.Contains("width: 300px;", html);
            Assert.Contains("}</style><script type=\"text/javascript\">jQuery(document).ready(function($) { var ctl = jQuery(\"#label\"); ctl.qtip( {content: \"Say \\\"two\\\"\",position: \"bottom\"} );});</script>", html);
            Assert.Contains("width: 400px;", html);
            Assert.Contains("}</style><script type=\"text/javascript\">jQuery(document).ready(function($) { var ctl = jQuery(\"#label\"); ctl.qtip( {content: \"It\\u0027s \\\"three\\\"\",position: \"center\"} );});</script>", html);
        }

        [Fact]
        public void WrapperCSSClosesItsStyleBeforeTheScript()
        {
            // A wrapper's custom CSS must close its style element before its script starts.
            Assert.Contains("<style type=\"text/css\">div.plugins { color: red; }</style><script", html);
            Assert.Contains("<style type=\"text/css\">div.extras { color: red; }</style><script", html);
        }
    }
}
