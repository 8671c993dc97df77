/*
 * Writes an inline client script that animates one page control each time an event fires on
 * another. At render time both IDs are resolved with ScriptManager.FindControlRecursive over the
 * page's controls and, when the page has one, the master page's controls; if either lookup finds
 * nothing, no output is written at all. Every setting lives in ViewState, so it survives
 * postbacks, and each getter supplies a default when its key is absent. The script toggles between
 * the From and To property sets on successive events.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace jQueryDotNetLib.Extenders
{
    /// <summary>
    /// This control allows the client to animate a certain control
    /// by clicking another control
    /// </summary>
    [ToolboxData("<{0}:Animate TriggerControl=\"\" AssociatedControl=\"\" Event=\"\" runat=server />")]
    [ToolboxItem(true)]
    public class Animate : Control
    {
        /// <summary>
        /// The control on the page that will initiate the animation
        /// </summary>
        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Data")]
        public String TriggerControl
        {
            get { return (ViewState["TriggerControl"] == null) ? String.Empty : (String)ViewState["TriggerControl"]; }
            set { ViewState["TriggerControl"] = value; }
        }

        /// <summary>
        /// The control on the page that will be animated
        /// </summary>
        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Data")]
        public String AssociatedControl
        {
            get { return (ViewState["AssociatedControl"] == null) ? String.Empty : (String)ViewState["AssociatedControl"]; }
            set { ViewState["AssociatedControl"] = value; }
        }

        /// <summary>
        /// The event type tat will initiate the animation
        /// </summary>
        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public String Event
        {
            // An unset value falls back to "click"; the string goes into the jQuery bind call as
            // the event name exactly as stored.
            get { return (ViewState["Event"] == null) ? "click" : (String)ViewState["Event"]; }
            set { ViewState["Event"] = value; }
        }

        /// <summary>
        /// The css properties that will be animated to
        /// </summary>
        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public String To
        {
            // Inserted between braces in the animate call, so it must be an object-literal body
            // such as "width: '200px', opacity: 0.5"; From is used the same way.
            get { return (ViewState["To"] == null) ? String.Empty : (String)ViewState["To"]; }
            set { ViewState["To"] = value; }
        }

        /// <summary>
        /// The properties that will be animated from
        /// </summary>
        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public String From
        {
            get { return (ViewState["From"] == null) ? String.Empty : (String)ViewState["From"]; }
            set { ViewState["From"] = value; }
        }


        /// <summary>
        /// The time in milliseconds that the animation will take
        /// </summary>
        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public Int32 ToSpeed
        {
            // An unset value gives 500 milliseconds for the To step; FromSpeed below uses the same
            // default for the From step.
            get { return (ViewState["ToSpeed"] == null) ? 500 : (Int32)ViewState["ToSpeed"]; }
            set { ViewState["ToSpeed"] = value; }
        }

        /// <summary>
        /// The time in milliseconds that the animation will take
        /// </summary>
        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public Int32 FromSpeed
        {
            get { return (ViewState["FromSpeed"] == null) ? 500 : (Int32)ViewState["FromSpeed"]; }
            set { ViewState["FromSpeed"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            StringBuilder sb = new StringBuilder();
            // Each ID falls back to the other: with only AssociatedControl set, the same element
            // both triggers and is animated; with both empty they stay empty. The setters write
            // these fallbacks into ViewState.
            if (TriggerControl == "") TriggerControl = AssociatedControl;
            if (AssociatedControl == "") AssociatedControl = TriggerControl;

            // The master page's controls are searched as well when a master exists; otherwise null
            // is passed for that collection.
            Control ac = jQueryDotNetLib.Controls.ScriptManager.FindControlRecursive(
                this.Page.Controls,
                (this.Page.Master != null) ? Page.Master.Controls : null,
                this.AssociatedControl);

            Control tc = jQueryDotNetLib.Controls.ScriptManager.FindControlRecursive(
                this.Page.Controls,
                (this.Page.Master != null) ? Page.Master.Controls : null,
                this.TriggerControl);

            if (ac != null && tc != null)
            {
                sb.Append("<script type=\"text/javascript\">");
                sb.Append("jQuery(\"#" + tc.ClientID + "\").bind('" + Event + "', function(e) {");
                // A per-element toggle flag is kept with jQuery data under this control's
                // ClientID, so several Animate controls sharing one trigger keep separate states.
                // On the first event the data is undefined, so to is falsy, the flag becomes true
                // and the From branch runs; the second event reads true, stores false and runs the
                // To branch.
                sb.Append("var to = jQuery(this).data('" + ClientID + "'); jQuery(this).data('" + ClientID + "', !to);");
                sb.Append("if (!to) ");
                // Example: From "height: '50px'" with FromSpeed 500 yields animate({height:
                // '50px'}, 500) on the associated element.
                sb.Append("jQuery(\"#" + ac.ClientID + "\").animate({" + From + "}, " + FromSpeed + ");");
                sb.Append("else ");
                sb.Append("jQuery(\"#" + ac.ClientID + "\").animate({" + To + "}, " + ToSpeed + ");");
                sb.Append("});");
                sb.Append("</script>");
                writer.Write(sb.ToString());
            }
        }
    }
}
