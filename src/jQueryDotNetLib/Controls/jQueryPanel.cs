using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace jQueryDotNetLib.Controls
{
    [global::System.Web.UI.ToolboxData("<{0}:jQueryPanel runat=server></{0}:jQueryPanel>")]
    public  class jQueryPanel : global::System.Web.UI.WebControls.Panel
    {
        [global::System.ComponentModel.Category("Appearance")]
        [global::System.ComponentModel.Bindable(true)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.ComponentModel.Localizable(true)]
        public string Text
        {
            get
            {
                if (this.ViewState["Text"] == null)
                    return "";
                return (String)this.ViewState["Text"];
            }

            set
            {
                this.ViewState["Text"] = value;
            }
        }

        [global::System.ComponentModel.DefaultValue("")]
        [global::System.ComponentModel.Category("Appearance")]
        [global::System.ComponentModel.Bindable(true)]
        [global::System.ComponentModel.Localizable(true)]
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

        [ global::System.ComponentModel.Localizable(true)]
        [global::System.ComponentModel.Category("Appearance")]
        [global::System.ComponentModel.Bindable(true)]
        [global::System.ComponentModel.DefaultValue("")]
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
                writer.Write("<div id=" + this.ClientID + "><ul>");
                foreach(global::System.Web.UI.Control t in this.Controls)
                {
                  if(t  as Tab != null)
                   {       
                       t.RenderControl(writer);
                    }
                }
                writer.Write("</ul>");
                foreach (global::System.Web.UI.Control t in this.Controls)
                {
                    if (t as Tab == null)
                    {   
                    t.RenderControl(writer);
                    }
                }
                writer.Write("</div>");
            }
            else
                base.Render(writer);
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
