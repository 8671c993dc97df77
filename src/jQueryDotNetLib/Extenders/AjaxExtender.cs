/*
 * Renders a script that binds a client event on TriggerControl to a jQuery ajax call to
 * jQueryAjax.ashx. The call sends ServerType as "type" and MethodName as "method", which the
 * jQueryAjax handler uses to find and invoke a static web method. The response goes to the
 * Callback function, if one is set. ServerType defaults to the current page's type and assembly.
 */
using System;
using System.ComponentModel;
using System.Web.UI;

namespace jQueryDotNetLib.Extenders
{
    [ToolboxData("<{0}:AjaxExtender TriggerControl=\"\" MethodName=\"\" AssociatedControl=\"\" Event=\"\" runat=server />")]
    [ToolboxItem(true)]
    public class AjaxExtender : Control
    {
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ServerType
        {
            get { if (ViewState["ServerType"] == null) return ""; else return (string)ViewState["ServerType"]; }
            set { ViewState["ServerType"] = value; }
        }
        
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]

        public string TriggerControl
        {
            get { if (ViewState["TriggerControl"] == null) return ""; else return (string)ViewState["TriggerControl"]; }
            set { ViewState["TriggerControl"] = value; }
        }


        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]

        public string  Event
        {
            // An unset Event reads as "click", so the call fires when the trigger control is
            // clicked.
            get { if (ViewState["Event"] == null) return "click"; else return (string)ViewState["Event"]; }
            set { ViewState["Event"] = value; }
        }


        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]

        public string Type
        {
            // Passed to the jQuery call as its fourth argument, the data type. An empty value is
            // sent as ''.
            get { if (ViewState["Type"] == null) return ""; else return (string)ViewState["Type"]; }
            set { ViewState["Type"] = value; }
        }
        
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string MethodName
        {
            get { if (ViewState["MethodName"] == null) return ""; else return (string)ViewState["MethodName"]; }
            set { ViewState["MethodName"] = value; }
        }

        [Bindable(true)]
        [Category("Client Events")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Callback
        {
            get { if (ViewState["Callback"] == null) return ""; else return (string)ViewState["Callback"]; }
            set { ViewState["Callback"] = value; }
        }
        
        [Bindable(true)]
        [Category("Client Events")]
        [DefaultValue("")]
        [Localizable(true)]
        public string CallMethod
        {
            // Used as the jQuery function name, so "get" produces jQuery.get(...) and "post"
            // produces jQuery.post(...).
            get { if (ViewState["CallMethod"] == null) return "get"; else return (string)ViewState["CallMethod"]; }
            set { ViewState["CallMethod"] = value; }
        }
        



        /// <summary>
        /// Render the server methods etc.
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(HtmlTextWriter writer)
        {

            if (ServerType == "")
            {
                // For a page of type "ASP.default_aspx", this yields "ASP.default_aspx; " followed
                // by the assembly's full name. The handler splits that on ';' and strips "ASP."
                // and "_aspx". The setter also stores the value in ViewState.
                ServerType = string.Format("{0}; {1}", Page.GetType().FullName, Page.GetType().Assembly.FullName);
            }

            // The trigger control must exist under this ID. Otherwise the search returns null and
            // reading its ClientID throws.
            Control triggerControl = jQueryDotNetLib.Controls.ScriptManager.FindControlRecursive(Page.Controls, Page.Master != null ? Page.Master.Controls : null, TriggerControl);
            
            writer.Write("<script language=\"javascript\">");
            writer.Write("jQuery(\"#" + triggerControl.ClientID + "\").bind('" + Event + "',");
            writer.Write("function() {");
            // The URL is relative, so the browser resolves it against the page's folder, and the
            // handler must be reachable there. An empty Callback is written as the literal null.
            writer.Write("jQuery." + CallMethod + "('jQueryAjax.ashx', {rnd:Math.random, type:'" + ServerType + "', method:'" + MethodName + "'}, " + (Callback != "" ? Callback : "null") + ", '" + Type +"');");
            
            writer.Write("});");
            writer.Write("</script>");
            

        }

    }
}
