/*
 * Embeds jQuery and jQuery UI as web resources. The ScriptManager control renders nothing itself;
 * during OnInit it adds a theme stylesheet link to the page header. It then registers script
 * includes for jQuery, an optional noConflict call, jQuery UI, and any child Script controls. It
 * also offers FindControlRecursive, which the extenders use to find a control by server ID,
 * searching the master page's tree when there is one.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Web.UI.Design;
using System.Configuration;

[assembly: WebResource("jQueryDotNetLib.js.jquery-1.3.2.min.js", "text/javascript")]
[assembly: WebResource("jQueryDotNetLib.js.jquery-ui-1.7.1.custom.min.js", "text/javascript")]

namespace jQueryDotNetLib.Controls
{
    /// <summary>
    /// Because ScriptManager renders no markup, the designer shows a fixed placeholder label in its
    /// place.
    /// </summary>
    public class ScriptManagerDesigner : System.Web.UI.Design.ControlDesigner
    {

        public override string GetDesignTimeHtml()
        {
            return "[jQuery ScriptManager]";
        }
    }
    
    
    
    [Designer(typeof(ScriptManagerDesigner))]
    [ToolboxData("<{0}:ScriptManager runat=server />")]
    public class ScriptManager : Panel
    {
        const string ThemeCSSFile = "jquery-ui-1.7.1.custom.css";

        /// <summary>
        /// When the master page has controls, only the master's tree is searched, since page
        /// content then sits inside it. Otherwise the page's own tree is searched. Returns null
        /// when nothing matches.
        /// </summary>
        public static Control FindControlRecursive(ControlCollection PageList, ControlCollection MasterPageList, string ServerID)
        {
            if (MasterPageList != null && MasterPageList.Count > 0)
                return FindControlRecursive(MasterPageList, ServerID);

            return FindControlRecursive(PageList, ServerID);
        }

        
        /// <summary>
        /// A depth-first, pre-order search that returns the first control whose ID equals ServerID.
        /// A null or empty collection gives null.
        /// </summary>
        private static Control FindControlRecursive(ControlCollection List, string ServerID)
        {
            Control output = null;

            if (List != null && List.Count > 0)
            {
                if (output == null)
                {
                    foreach (Control control in List)
                    {
                        if (control.ID == ServerID)
                        {
                            output = control;
                            break;
                        }
                        else
                        {
                            // The search descends into each control's children before moving on to
                            // the next sibling, and the loop stops as soon as any level finds a
                            // match.
                            output = FindControlRecursive(control.Controls, ServerID);
                        }

                        if (output != null)
                            break;
                    }
                }
            }
            
            return output;
        }

        /// <summary>
        /// These are static caches shared by every instance in the application domain. The first
        /// resource URL computed is reused from then on.
        /// </summary>
        private static string jQueryJSFile = null;
        private static string jQueryUIFile = null;

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public string jQueryTheme
        {
            get 
            { 
                // With nothing in ViewState, the path is built from appSettings as
                // "{jQuery.ThemeFolder}/{jQuery.Theme}/" plus ThemeCSSFile. For example,
                // "~/themes" and "smoothness" give "~/themes/smoothness/" + ThemeCSSFile. If both
                // keys are missing, the result is "".
                if (this.ViewState["css"] == null)
                    return ConfigurationManager.AppSettings["jQuery.ThemeFolder"] == null && ConfigurationManager.AppSettings["jQuery.Theme"] == null ? "" : string.Format("{0}/{1}/{2}", ConfigurationManager.AppSettings["jQuery.ThemeFolder"], ConfigurationManager.AppSettings["jQuery.Theme"], ThemeCSSFile);

                return (string)this.ViewState["css"]; 
            }
            set { this.ViewState["css"] = value; }
        }
        
        
        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public bool EnableNoConflict
        {
            get { if (this.ViewState["EnableNoConflict"] == null) return false; else return (bool)this.ViewState["EnableNoConflict"]; }
            set { this.ViewState["EnableNoConflict"] = value; }
        }
        
        public string jQueryJS
        {
            get {
                if (jQueryJSFile != null) return jQueryJSFile;

                // The URL points to the embedded resource declared by the assembly attribute
                // above, and the resource name must match it exactly.
                jQueryJSFile = Page.ClientScript.GetWebResourceUrl(this.GetType(), "jQueryDotNetLib.js.jquery-1.3.2.min.js");
                return jQueryJSFile;  
            }
        }

        public string jQueryUI
        {
            get
            {
                if (jQueryUIFile != null) return jQueryUIFile;

                jQueryUIFile = Page.ClientScript.GetWebResourceUrl(this.GetType(), "jQueryDotNetLib.js.jquery-ui-1.7.1.custom.min.js");
                return jQueryUIFile;
            }
        }

     

        /// <summary>
        /// Registration happens in OnInit, before the base call, so the includes and the link are
        /// in place before the page renders. Adding to Page.Header requires the page to have a head
        /// element with runat="server".
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Render CSS files
            RegisterCSS();
            RegisterjQuery();
            base.OnInit(e);
        }




        private void RegisterCSS()
        {
            if (jQueryTheme != null && jQueryTheme != "")
            {
                // ResolveUrl turns a "~/" path into one relative to the application, so the link
                // works from pages in any folder.
                string cssLink = string.Format("<link type=\"text/css\" href=\"{0}\" rel=\"Stylesheet\" />", ResolveUrl(jQueryTheme));
                Page.Header.Controls.Add(new LiteralControl(cssLink));
            }
        }

        private void RegisterjQuery()
        {
            // The registration order is jQuery, then the noConflict block, then jQuery UI, then
            // child scripts. The keyed checks stop a second registration under the same key.
            if (!Page.ClientScript.IsClientScriptIncludeRegistered("jQueryJS"))
                Page.ClientScript.RegisterClientScriptInclude("jQueryJS", ResolveUrl(jQueryJS));
                        
            if (!Page.ClientScript.IsClientScriptIncludeRegistered("jQuery.noConflict") && EnableNoConflict)
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "jQuery.noConflict", "jQuery.noConflict();", true);
            
            if (!Page.ClientScript.IsClientScriptIncludeRegistered("jQueryUI"))
                Page.ClientScript.RegisterClientScriptInclude("jQueryUI", ResolveUrl(jQueryUI));

            // Only direct children of type Script are registered. Each is keyed by its name, so
            // two Script items with the same name produce one include.
            foreach (Control control in Controls)
            {
                Script scriptItem = control as Script;
                
                if (scriptItem != null)
                {
                    if (!Page.ClientScript.IsClientScriptIncludeRegistered(scriptItem.name))
                        Page.ClientScript.RegisterClientScriptInclude(scriptItem.name, ResolveUrl(scriptItem.reference));
                }
            }
        }



        /// <summary>
        /// Left empty, so neither this panel nor its children emit markup. The child Script
        /// controls matter only through the includes registered in OnInit.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
        }
    }
}
