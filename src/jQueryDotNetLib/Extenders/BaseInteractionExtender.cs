/*
 * Base for controls that attach a jQuery interaction plugin to a page element through an inline
 * script. Derived classes set Interaction to the plugin method name and fill the option and
 * binding lists through the protected helpers before rendering. Render then resolves the target,
 * either from Selector or from the AssociatedControl id. It writes one call to the plugin with the
 * collected options and one bind call per event handler, all inside a document-ready callback and
 * only outside design mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;

namespace jQueryDotNetLib.Extenders
{
    [ToolboxItem(false)]
    public class BaseInteractionExtender : Control
    {
        /// <summary>
        /// Interaction, Parameters, BindingEvents and ConstructorParameters are plain fields rather
        /// than ViewState entries, so they do not persist across postbacks and must be set on every
        /// request before Render.
        /// </summary>
        private string _interaction;
        public string Interaction
        {
            get { return _interaction; }
            set { _interaction = value; }
        }

        private List<string> _parameters;
        public List<string> Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        private List<string> _bindingEvents;
        public List<string> BindingEvents
        {
            get { return _bindingEvents; }
            set { _bindingEvents = value; }
        }

        private string _constructorParameters = "";
        public string ConstructorParameters
        {
            get { return _constructorParameters; }
            set { _constructorParameters = value; }
        }

        [Bindable(true)]
        [Category("Data")]
        [DefaultValue("")]
        [Localizable(true)]
        public string AssociatedControl
        {
            get { return (ViewState["AssociatedControl"] == null) ? "" : (String)ViewState["AssociatedControl"]; }
            set { ViewState["AssociatedControl"] = value; }
        }

        [Bindable(true)]
        [Category("Data")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Selector
        {
            get { return (ViewState["Selector"] == null) ? "" : (String)ViewState["Selector"]; }
            set { ViewState["Selector"] = value; }
        }

        /// <summary>
        /// Creates the list on first use. A pair with a null or empty key or value is skipped. The
        /// value is stored raw, so a string needs its own quotes. For example, ("axis", "'x'")
        /// stores "axis: 'x'".
        /// </summary>
        protected void AddParameter(string Key, string Parameter)
        {
            if (Parameters == null)
                Parameters = new List<string>();

            if (Parameter != null && Parameter != "" && Key != null && Key != "")
            {
                Parameters.Add(Key + ": " + Parameter);
            }
        }

        /// <summary>
        /// Creates the list on first use and skips an empty handler. The stored text is the
        /// argument list for a bind call. For example, ("drag", "f();") becomes "'drag',
        /// function(event, ui) {f();}".
        /// </summary>
        protected void AddBinding(string Event, string EventHandle)
        {
            if (BindingEvents == null)
                BindingEvents = new List<string>();

            if (EventHandle != "")
            {
                BindingEvents.Add("'" + Event + "', function(event, ui) {" + EventHandle + "}");
            }
        }

        /// <summary>
        /// Child controls are rendered before the script.
        /// </summary>
        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            base.Render(writer);

            if (!DesignMode)
            {
                writer.Write("<script type=\"text/javascript\">");
                // A nonempty Selector takes precedence and goes through Utility.ResolveSelectors.
                // Otherwise the AssociatedControl id is looked up through the page controls and,
                // when a master page exists, its controls, and "#" is prefixed to the found
                // control's ClientID.
                string target = Selector != "" ? Utility.ResolveSelectors(Selector, Page.Controls) : "#" + jQueryDotNetLib.Controls.ScriptManager.FindControlRecursive(Page.Controls, Page.Master != null ? Page.Master.Controls : null, AssociatedControl).ClientID;
                // With Interaction "draggable", no ConstructorParameters and one parameter "axis:
                // 'x'", the full call is ctl.draggable( {axis: 'x'} );. A nonempty
                // ConstructorParameters is placed before the options, followed by ", ".
                writer.Write("jQuery(document).ready(function($) { var ctl = jQuery(\"" + target + "\"); ctl." + Interaction + "(" + (ConstructorParameters != "" ? ConstructorParameters + ", " : " ") + "{");

                if (Parameters != null && Parameters.Count > 0)
                {
                    // The counter writes a comma after every parameter except the last.
                    int cnt = Parameters.Count;
                    int current = 0;
                    foreach (String s in Parameters)
                    {
                        writer.Write(s);
                        current++;
                        if (current < cnt)
                            writer.Write(",");
                    }
                }

                writer.Write("} );");

                if (BindingEvents != null && BindingEvents.Count > 0)
                {
                    // The bind calls follow the plugin call, so handlers attach after the plugin
                    // is set up on the same element.
                    foreach (String s in BindingEvents)
                        writer.Write("ctl.bind(" + s + ");");
                }
                writer.Write("});</script>");
            }
        }
    }
}
