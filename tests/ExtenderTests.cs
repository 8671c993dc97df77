/*
 * xUnit tests of the extender controls, which attach jQuery and jQuery UI behaviour to other
 * elements by writing scripts into Extenders.aspx and Selector.aspx. They check how selector
 * placeholders are resolved, how enums, booleans and strings become options, how events are bound,
 * and which click handlers the dialog, effect and animate extenders write.
 */
using Xunit;

namespace jQueryDotNet.Tests
{
    public class ExtenderTests
    {
        static readonly string html = AspNetHost.Pages.Get("Extenders.aspx");

        [Fact]
        public void SelectorPlaceholdersBecomeClientIdsAndUnknownOnesStay()
        {
            string selectors = AspNetHost.Pages.Get("Selector.aspx");

            // Placeholders in a selector are replaced with the named controls' client ids, and one
            // selector can hold several of them.
            Assert.Contains("var ctl = jQuery(\"#txtPhone, #txtFax\"); ctl.mask(\"999-9999\", {} );", selectors);
            // A placeholder that names no control, here {missing}, is left as written while the
            // rest of the selector still resolves.
            Assert.Contains("var ctl = jQuery(\"#txtPhone, #{missing}\"); ctl.draggable( {} );", selectors);
        }

        [Fact]
        public void DraggableWritesEnumsBooleansAndSelectors()
        {
            // A draggable with nothing set writes an empty options object inside a ready handler.
            Assert.Contains("<script type=\"text/javascript\">jQuery(document).ready(function($) { var ctl = jQuery(\"#box\"); ctl.draggable( {} );});</script>", html);
            // Enum values become quoted lowercase strings such as 'x' and 'inner', while booleans
            // and numbers are written bare.
            Assert.Contains("ctl.draggable( {axis: 'x',iframeFix: true,revert: true,scrollSpeed: 40,snap: true,snapMode: 'inner'} );", html);
            // The same options can take strings instead, and iframeFix, revert and snap then carry
            // a quoted selector or keyword.
            Assert.Contains("ctl.draggable( {iframeFix: 'iframe',revert: 'invalid',snap: '.grid'} );", html);
        }

        [Fact]
        public void SelectableStylesItsListAndBindsItsEvents()
        {
            // Selectable writes a style block scoped to the list's id ahead of its script.
            Assert.Contains("<STYLE type=text/css>#list .ui-selecting {color: red; }#list .ui-selected { color: blue; }#list { list-style-type: none }#list li { float: left; }</STYLE>", html);
            // After the options call, each event gets its own ctl.bind call, named with the
            // selectable prefix and the lowercase event name.
            Assert.Contains("var ctl = jQuery(\"#list\"); ctl.selectable( {autoRefresh: false,tolerance: 'fit'} );"
                + "ctl.bind('selectableselected', function(event, ui) {a();});ctl.bind('selectableselecting', function(event, ui) {b();});"
                + "ctl.bind('selectablestart', function(event, ui) {c();});ctl.bind('selectablestop', function(event, ui) {d();});"
                + "ctl.bind('selectableunselected', function(event, ui) {e();});ctl.bind('selectableunselecting', function(event, ui) {f();});", html);
        }

        [Fact]
        public void DialogOpensAndClosesOnItsTriggersAndKeepsPostBacksInside()
        {
            // The Ok button becomes a property of a buttons object, holding a function around the
            // markup's code. maxWidth stays a quoted string because it is a percentage.
            Assert.Contains("var ctl = jQuery(\"#dialog\"); ctl.dialog( {title: 'It\\u0027s',position: 'center',minWidth: 150,maxWidth: '50%',height: 200,buttons: {Ok: function() {done();}},autoOpen: false} );", html);
            // The open and close triggers call the dialog's open and close methods, and the save
            // control inside the dialog is bound to __doPostBack with its own name.
            Assert.Contains("jQuery('#open').bind('click',function(){jQuery('#dialog').dialog('open')});"
                + "jQuery('#close').bind('click',function(){jQuery('#dialog').dialog('close')});"
                + "jQuery('#save').bind('click', function(){__doPostBack('save','')} );", html);
            Assert.Contains("ctl.bind('dialogresizestop', function(event, ui) {h();});ctl.bind('dialogdragstop', function(event, ui) {g();});", html);
            // A window.__doPostBack function must be written into the page.
            Assert.Contains("window.__doPostBack = function", html);
            // The control with id send must get no binding.
            Assert.DoesNotContain("jQuery('#send')", html);
        }

        [Fact]
        public void EffectDefaultsTheTriggerAndTheTargetToEachOther()
        {
            // With only a trigger set, the trigger is also the effect's target; the effect name,
            // an empty options object and 500 follow in that order.
            Assert.Contains("jQuery(\"#shake\").bind('click', function(e) {jQuery(\"#shake\").effect('shake', {}, 500)});", html);
            // A toggle passes its direction option, the speed 'slow' and the done callback after
            // the effect name.
            Assert.Contains("jQuery(\"#shake\").bind('click', function(e) {jQuery(\"#shake\").toggle('blind', {direction: 'up'}, 'slow', done)});", html);
            Assert.Contains("<i>a</i><i>b</i>", html);
        }

        [Fact]
        public void AnimateTogglesItsTargetBetweenTwoSetsOfValues()
        {
            // The handler reads a flag stored with jQuery.data, stores its negation and chooses an
            // animation: on the first click the flag is unset, so the width goes to 300px over
            // 500; on the next click it goes back to 100px over 200. The \1 back-reference makes
            // both uses share the same generated key.
            Assert.Matches("jQuery\\(\"#shake\"\\).bind\\('click', function\\(e\\) {var to = jQuery\\(this\\).data\\('(\\w+)'\\); jQuery\\(this\\).data\\('\\1', !to\\);"
                + "if \\(!to\\) jQuery\\(\"#box\"\\).animate\\({width: '300px'}, 500\\);else jQuery\\(\"#box\"\\).animate\\({width: '100px'}, 200\\);}\\);", html);
            // Here #box is both the trigger and the target of the animation.
            Assert.Matches("jQuery\\(\"#box\"\\).bind\\('click', function\\(e\\) {var to = jQuery\\(this\\).data\\('\\w+'\\); .*if \\(!to\\) jQuery\\(\"#box\"\\).animate\\({left: 0}, 500\\);", html);
            Assert.Contains("<i>b</i><i>c</i>", html);
        }
    }
}
