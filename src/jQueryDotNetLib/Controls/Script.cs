/*
 * Declares a server control with two string properties, name and reference, both stored in
 * ViewState. Its Render override has an empty body, so the control writes no markup where it sits.
 */
using System.ComponentModel;
using System.Web.UI;

namespace jQueryDotNetLib.Controls
{
    [ToolboxData("<{0}:Script name=\"\" reference=\"\" runat=server />")]
    public class Script : Control
    {
        [Bindable(true)]
        [Category("Data")]
        [DefaultValue("")]
        [Localizable(true)]
        public string name
        {
            // ViewState yields null for a key that was never set, so the getter returns an empty
            // string, matching DefaultValue; reference follows the same rule.
            get { if (this.ViewState["name"] == null) return ""; else return (string)this.ViewState["name"]; }
            set { this.ViewState["name"] = value; }
        }

        [Bindable(true)]
        [Category("Data")]
        [DefaultValue("")]
        [Localizable(true)]
        public string reference
        {
            get { if (this.ViewState["reference"] == null) return ""; else return (string)this.ViewState["reference"]; }
            set { this.ViewState["reference"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }
}
