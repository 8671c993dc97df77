/*
 * Binds a client event on one page control to a jQuery UI effect or toggle on another. Both
 * controls are found by their server ids in the page and in the master page. Render emits the
 * script only when both controls are found, and otherwise writes nothing. Settings live in
 * ViewState with defaults supplied by the getters.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI;
using jQueryDotNetLib.Controls;

namespace jQueryDotNetLib.Extenders
{
    [ToolboxData("<{0}:Effect TriggerControl=\"\" AssociatedControl=\"\" Event=\"\" EffectType=\"\" runat=server />")]
    [ToolboxItem(true)]
    public class Effect:Control
    {
        #region Properties

        #region Design Time Properties
        [Bindable(true)]
        [Category("Data")]
        [DefaultValue("")]
        [Localizable(true)]
        public string TriggerControl
        {
            get { return (ViewState["TriggerControl"] == null) ? "" : (String)ViewState["TriggerControl"]; }
            set { ViewState["TriggerControl"] = value; }
        }

        [Bindable(true)]
        [Category("Data")]
        [DefaultValue("")]
        [Localizable(true)]
        public string AssociatedControl
        {
            get { return (ViewState["AssociatedControl"] == null) ? "" : (String)ViewState["AssociatedControl"]; }
            set { ViewState["AssociatedControl"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Event
        {
            // With nothing stored, the trigger event defaults to "click".
            get { return (ViewState["Event"] == null) ? "click" : (string)ViewState["Event"]; }
            set { ViewState["Event"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public bool Toggle
        {
            get { return (ViewState["Toggle"] == null) ? false : (bool)ViewState["Toggle"]; }
            set { ViewState["Toggle"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public EffectTypes EffectType
        {
            // Render uses the enum member's name as the effect name, so the default writes 'none'.
            get { return (ViewState["EffectType"] == null) ? EffectTypes.none : (EffectTypes)ViewState["EffectType"]; }
            set { ViewState["EffectType"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Options
        {
            get { return (ViewState["Options"] == null) ? "" : (String)ViewState["Options"]; }
            set { ViewState["Options"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Speed
        {
            get { return (ViewState["Speed"] == null) ? "" : (String)ViewState["Speed"]; }
            set { ViewState["Speed"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Callback
        {
            get { return (ViewState["Callback"] == null) ? "" : (String)ViewState["Callback"]; }
            set { ViewState["Callback"] = value; }
        }
        #endregion
        #endregion

        protected override void Render(HtmlTextWriter writer)
        {
            StringBuilder script = new StringBuilder();

            // If only one id is given, it is copied to the other, so the same control becomes both
            // the trigger and the target.
            if (TriggerControl == "")
                TriggerControl = AssociatedControl;

            if (AssociatedControl == "")
                AssociatedControl = TriggerControl;

            Control targetControl = jQueryDotNetLib.Controls.ScriptManager.FindControlRecursive(Page.Controls, Page.Master != null ? Page.Master.Controls : null, AssociatedControl);
            Control triggerControl = jQueryDotNetLib.Controls.ScriptManager.FindControlRecursive(Page.Controls, Page.Master != null ? Page.Master.Controls : null, TriggerControl);

            // If either lookup finds nothing, no markup at all is written.
            if (targetControl != null && triggerControl != null)
            {
                script.Append("<script type=\"text/javascript\">");
                // Unlike the ready-wrapped scripts in the other controls, this script runs as soon
                // as it is parsed. The trigger element therefore has to appear earlier in the
                // document than this output. Toggle switches the called method from effect to
                // toggle, and the arguments stay the same.
                script.Append("jQuery(\"#" + triggerControl.ClientID + "\").bind('" + Event + "', function(e) {jQuery(\"#" + targetControl.ClientID + "\")." + (Toggle ? "toggle" : "effect") + "(");

                // Speed is quoted unless it parses as an int. "500" becomes 500, "slow" becomes
                // 'slow', "1.5" becomes '1.5', and an empty Speed becomes ''.
                string speed = "'" + Speed + "'";
                if (int.TryParse(Speed, out _))
                    speed = Speed;


                // Options is wrapped in braces. For example, "direction: 'up'" becomes {direction:
                // 'up'}. A nonempty Callback is written raw as a fourth argument.
                script.Append("'" + EffectType.ToString() + "', {" + Options + "}, " + speed + (Callback != "" ? ", " + Callback : ""));
                script.Append(")});");

                script.Append("</script>");

                writer.Write(script.ToString());
            }
        }
    }
}
