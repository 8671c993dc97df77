/*
 * Renders one tab header as a list item holding a link whose fragment is TabName and whose label
 * is the inherited Literal Text.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace jQueryDotNetLib.Controls
{
    [ToolboxData("<{0}:Tab runat=server />")]
    public class Tab : Literal
    {
        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public String TabName
        {
            get { return (ViewState["TabName"] == null) ? String.Empty : (String)ViewState["TabName"]; }
            set { ViewState["TabName"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // With TabName "news" and Text "News" this writes <li><a href='#news'>News</a></li>,
            // and the base Literal rendering is not called.
            writer.Write("<li><a href='#" + TabName + "'>" + Text + "</a></li>");
        }
    }
}
