/*
 * Renders an empty div carrying the control's ClientID, followed by an inline script. On document
 * ready, the script calls jQuery UI's progressbar on that div. The options object is put together
 * in a fixed order: the raw Options text, then a change handler, then the value.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.ComponentModel;
using jQueryDotNetLib.Extenders;

namespace jQueryDotNetLib.Controls
{
    [ToolboxData("<{0}:ProgressBar runat=server />")]
    public class ProgressBar : WebControl
    {
        [DefaultValue("")]
        [Localizable(true)]
        [Category("Appearance")]
        [Bindable(true)]
        public string Options
        {
            get { if (this.ViewState["Options"] == null) return ""; else return (string)this.ViewState["Options"]; }
            set { this.ViewState["Options"] = value; }
        }
        [DefaultValue("")]
        [Localizable(true)]
        [Category("Appearance")]
        [Bindable(true)]
        public Double Value
        {
            // Value is stored in ViewState as a boxed Double and reads as 0 when unset.
            get { if (this.ViewState["Value"] == null) return 0; else return (Double)this.ViewState["Value"]; }
            set { this.ViewState["Value"] = value; }
        }
        
        [DefaultValue("")]
        [Localizable(true)]
        [Category("Client Events")]
        [Bindable(true)]
        public string OnClientChange
        {
            get { if (this.ViewState["OnClientChange"] == null) return ""; else return (string)this.ViewState["OnClientChange"]; }
            set { this.ViewState["OnClientChange"] = value; }
        }

     
        protected override void Render(HtmlTextWriter writer)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<div id=" + ClientID + "></div>");
            sb.Append("<script type=\"text/javascript\">");
            sb.Append("jQuery(document).ready(function($) { var ctl = $(\"#" + ClientID + "\"); ctl.progressbar( { ");
            bool AddCommaAfterBind;
            // Options is copied in verbatim with a trailing comma. For example, Options "disabled:
            // true", OnClientChange "alert(1)" and Value 40 give "{ disabled: true,change:
            // function(event, ui) {alert(1)},value: 40} )".
            if (Options != "") sb.Append(Options + ",");

            // This flag records whether an entry has already been written after Options, so the
            // next entry knows to put a comma before itself.
            AddCommaAfterBind = false;

            if (OnClientChange != "")
            {
                sb.Append("change: function(event, ui) {" + OnClientChange + "}");
                AddCommaAfterBind = true;
            }

            // The value is emitted only when it is positive. A zero or negative Value is left out
            // and the plugin keeps its own starting value.
            if (Value > 0)
            {
                if (AddCommaAfterBind)
                    sb.Append(",");
           
                // Invariant culture makes 12.5 print as "12.5" and not "12,5", which would break
                // the JavaScript object.
                sb.Append("value: " + Value.ToString(CultureInfo.InvariantCulture));
                AddCommaAfterBind = true;
            }

            sb.Append("} ); ");
            sb.Append("});");
            sb.Append("</script>");
            writer.Write(sb.ToString());

            
        }
    }

    


}
