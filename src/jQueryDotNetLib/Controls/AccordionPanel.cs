/*
 * Renders a Panel as one accordion section: an h3 header link showing the HTML-encoded Text, then
 * the panel's own markup wrapped in a div. Text lives in ViewState, so it survives postbacks.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace jQueryDotNetLib.Controls
{
    [ToolboxData("<{0}:AccordionPanel runat=server></{0}:AccordionPanel>")]
    public class AccordionPanel : Panel
    {
        [System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Localizable(true)]
		[System.ComponentModel.Bindable(true)]
		[System.ComponentModel.DefaultValue("")]
        public string Text
        {
            get
            {
                // An unset Text reads as an empty string rather than null, matching its
                // DefaultValue.
                if (ViewState["Text"] == null)
                    return "";
                return (string)ViewState["Text"];
            }
            set
            {
                ViewState["Text"] = value;
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(String.Format("<h3><a href=\"#\">{0}</a></h3><div>", HttpUtility.HtmlEncode(Text)));
            base.Render(writer);
            writer.Write("</div>");
        }
    }
}
