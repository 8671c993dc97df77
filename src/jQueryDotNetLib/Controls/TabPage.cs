/*
 * A Panel whose content is wrapped in a div with id equal to TabName, so tab navigation can refer
 * to the page by that id.
 */
using System.Web.UI.WebControls;
using System.Web.UI;
using System.ComponentModel;

namespace jQueryDotNetLib.Controls
{
    [ToolboxData("<{0}:TabPage runat=server></{0}:TabPage>")]
    public class TabPage : Panel
    {

        [Bindable(true)]
        [DefaultValue("")]
        [Localizable(true)]
        [Category("Appearance")]
        public string TabName
        {
            get { if (this.ViewState["TabName"] == null) return ""; else return (string)this.ViewState["TabName"]; }
            set { this.ViewState["TabName"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // TabName is written unquoted and unencoded as the id, so it must be a single token
            // with no spaces or quotes.
            writer.Write("<div id=" + TabName +">");
            base.Render(writer);
            writer.Write("</div>");
        }

    }
}
