/*
 * A Panel that renders as one accordion section. It writes an h3 header whose link text is the
 * HTML-encoded Text, then wraps the panel's own markup in a div.
 */
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.ComponentModel;

namespace jQueryDotNetLib.Controls
{
    [ToolboxData("<{0}:AccordianPanel runat=server></{0}:AccordianPanel>")]
    public class AccordianPanel : Panel
    {
       
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Text
        {
            // An unset Text reads as "", so the header then renders as an empty link.
            get { if (this.ViewState["Text"] == null) return ""; else return (string)this.ViewState["Text"]; }
            set { this.ViewState["Text"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(string.Format("<h3><a href=\"#\">{0}</a></h3><div>", HttpUtility.HtmlEncode(Text)));
            base.Render(writer);
            writer.Write("</div>");
        }

    }

    


}
