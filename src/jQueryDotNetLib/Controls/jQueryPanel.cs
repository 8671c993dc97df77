/*
 * Renders an ASP.NET Panel either as its normal markup or, when Tabs is set, as a div whose Tab
 * children are written first inside a ul and whose other children follow. It then emits a script
 * block that applies the jQuery accordion or tabs call to that element by its client ID. Text,
 * Accordian and Tabs live in ViewState, so they persist across postbacks, and unset flags read as
 * false.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace jQueryDotNetLib.Controls
{
    [ToolboxData("<{0}:jQueryPanel runat=server></{0}:jQueryPanel>")]
    public  class jQueryPanel : Panel
    {
        [Category("Appearance")]
        [Bindable(true)]
        [DefaultValue("")]
        [Localizable(true)]
        public string Text
        {
            get
            {
                // An unset entry reads as an empty string rather than null.
                if (this.ViewState["Text"] == null)
                    return "";
                return (String)this.ViewState["Text"];
            }

            set
            {
                this.ViewState["Text"] = value;
            }
        }

        [DefaultValue("")]
        [Category("Appearance")]
        [Bindable(true)]
        [Localizable(true)]
        public bool Accordian
        {
            get
            {
                if (this.ViewState["Accordian"] == null)
                    return false;
                return (bool)this.ViewState["Accordian"];
            }
            set
            {
                this.ViewState["Accordian"] = value;
            }
        }

        [Localizable(true)]
        [Category("Appearance")]
        [Bindable(true)]
        [DefaultValue("")]
       public bool Tabs
        {
            get
            {
                if (this.ViewState["Tabs"] == null)
                    return false;
                return (bool)this.ViewState["Tabs"];
            }
            set { this.ViewState["Tabs"] = value; }
        }

        protected override void  Render(HtmlTextWriter writer)

        {
            if (Tabs)
            {
                // The div id is the ClientID, so the script written below selects this same
                // element.
                writer.Write("<div id=" + this.ClientID + "><ul>");
                foreach(Control t in this.Controls)
                {
                  if(t is Tab)
                   {       
                       t.RenderControl(writer);
                    }
                }
                writer.Write("</ul>");
                // Non-Tab children are written after the closing ul, in their child order.
                foreach (Control t in this.Controls)
                {
                    if (!(t is Tab))
                    {   
                    t.RenderControl(writer);
                    }
                }
                writer.Write("</div>");
            }
            else
                base.Render(writer);
            // The script element is written even when neither flag is set, leaving it empty; if
            // both are set, both calls target the same ID.
            writer.Write("<script type=\"text/javascript\">");
            if (Accordian)
                writer.Write("jQuery(document).ready(function($) {  $(\"#" + this.ClientID + "\").accordion();});");
            if (Tabs)
            {
                writer.Write("jQuery(document).ready(function($) {  $(\"#" + this.ClientID + "\").tabs();});");
            }


            writer.Write("</script>");
        }
    }
}
