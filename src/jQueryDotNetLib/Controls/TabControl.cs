/*
 * Renders a panel as a jQuery UI tab set. The output is a div with the control's ClientID, a ul
 * holding the Tab children, the remaining children after the list, and an inline script that calls
 * tabs() on that div when the document is ready. Settings live in ViewState with getter defaults.
 * Render adds each option to the tabs options object only when it differs from its default, and
 * each property has a fixed wrapping: braces, brackets, single quotes, raw text, or a
 * function(event, ui) body. Options are joined by the same comma-flag pattern the slider uses.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace jQueryDotNetLib.Controls
{
    [ToolboxData("<{0}:TabControl runat=server></{0}:TabControl>")]
    public class TabControl : Panel
    {
        #region Properties

        #region Design Time Properties
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Text
        {
            get { return (ViewState["Text"] == null) ? "" : (String)ViewState["Text"]; }
            set { ViewState["Text"] = value; }
        }

        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue("")]
        public string AjaxOptions
        {
            // Render adds the surrounding braces, so give only the members. For example, "cache:
            // false" becomes ajaxOptions: {cache: false}.
            get { return (ViewState["AjaxOptions"] == null) ? "" : (String)ViewState["AjaxOptions"]; }
            set { ViewState["AjaxOptions"] = value; }
        }

        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue("")]
        public bool Cache
        {
            // A bool option like this is written as a literal true only when set. False is never
            // written.
            get { return (ViewState["Cache"] == null) ? false : (bool)ViewState["Cache"]; }
            set { ViewState["Cache"] = value; }
        }

        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue("")]
        public bool Collapsible
        {
            get { return (ViewState["Collapsible"] == null) ? false : (bool)ViewState["Collapsible"]; }
            set { ViewState["Collapsible"] = value; }
        }

        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue("")]
        public string Cookie
        {
            get { return (ViewState["Cookie"] == null) ? "" : (String)ViewState["Cookie"]; }
            set { ViewState["Cookie"] = value; }
        }

        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue("")]
        public bool Deselectable
        {
            get { return (ViewState["Deselectable"] == null) ? false : (bool)ViewState["Deselectable"]; }
            set { ViewState["Deselectable"] = value; }
        }

        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue("")]
        public string Disabled
        {
            // Render adds the square brackets, so give a comma-separated list. For example, "1,2"
            // becomes disabled: [1,2].
            get { return (ViewState["Disabled"] == null) ? "" : (String)ViewState["Disabled"]; }
            set { ViewState["Disabled"] = value; }
        }

        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue("")]
        public string Event
        {
            // Written inside single quotes. For example, "mouseover" becomes event: 'mouseover'.
            get { return (ViewState["Event"] == null) ? "" : (String)ViewState["Event"]; }
            set { ViewState["Event"] = value; }
        }

        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue("")]
        public string Fx
        {
            // Stored under the ViewState key "fx" and written raw, so the value must be a complete
            // JavaScript expression such as "{ opacity: 'toggle' }".
            get { return (ViewState["fx"] == null) ? "" : (String)ViewState["fx"]; }
            set { ViewState["fx"] = value; }
        }

        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue("")]
        public string IdPrefix
        {
            // IdPrefix, PanelTemplate, Spinner and TabTemplate are all written inside single
            // quotes exactly as given.
            get { return (ViewState["IdPrefix"] == null) ? "" : (String)ViewState["IdPrefix"]; }
            set { ViewState["IdPrefix"] = value; }
        }

        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue("")]
        public string PanelTemplate
        {
            get { return (ViewState["PanelTemplate"] == null) ? "" : (String)ViewState["PanelTemplate"]; }
            set { ViewState["PanelTemplate"] = value; }
        }

        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue("")]
        public int Selected
        {
            // Only a nonzero value is written, so selecting index 0 explicitly produces no
            // selected option.
            get { return (ViewState["Selected"] == null) ? 0 : (int)ViewState["Selected"]; }
            set { ViewState["Selected"] = value; }
        }

        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue("")]
        public string Spinner
        {
            get { return (ViewState["Spinner"] == null) ? "" : (String)ViewState["Spinner"]; }
            set { ViewState["Spinner"] = value; }
        }

        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue("")]
        public string TabTemplate
        {
            get { return (ViewState["TabTemplate"] == null) ? "" : (String)ViewState["TabTemplate"]; }
            set { ViewState["TabTemplate"] = value; }
        }

        [Category("Client Events"), Bindable(true), Localizable(true), DefaultValue("")]
        public string OnClientTabsSelect
        {
            // The text becomes the body of function(event, ui) under the select key. The other
            // client event properties map in the same way to load, show, add, remove, enable and
            // disable.
            get { return (ViewState["OnClientTabSelect"] == null) ? "" : (String)ViewState["OnClientTabSelect"]; }
            set { ViewState["OnClientTabSelect"] = value; }
        }

        [Category("Client Events"), Bindable(true), Localizable(true), DefaultValue("")]
        public string OnClientTabsLoad
        {
            get { return (ViewState["OnClientTabsLoad"] == null) ? "" : (String)ViewState["OnClientTabsLoad"]; }
            set { ViewState["OnClientTabsLoad"] = value; }
        }

        [Category("Client Events"), Bindable(true), Localizable(true), DefaultValue("")]
        public string OnClientTabsShow
        {
            get { return (ViewState["OnClientTabsShow"] == null) ? "" : (String)ViewState["OnClientTabsShow"]; }
            set { ViewState["OnClientTabsShow"] = value; }
        }

        [Category("Client Events"), Bindable(true), Localizable(true), DefaultValue("")]
        public string OnClientTabsAdd
        {
            get { return (ViewState["OnClientTabsAdd"] == null) ? "" : (String)ViewState["OnClientTabsAdd"]; }
            set { ViewState["OnClientTabsAdd"] = value; }
        }

        [Category("Client Events"), Bindable(true), Localizable(true), DefaultValue("")]
        public string OnClientTabsRemove
        {
            get { return (ViewState["OnClientTabsRemove"] == null) ? "" : (String)ViewState["OnClientTabsRemove"]; }
            set { ViewState["OnClientTabsRemove"] = value; }
        }

        [Category("Client Events"), Bindable(true), Localizable(true), DefaultValue("")]
        public string OnClientTabsEnable
        {
            get { return (ViewState["OnClientTabsEnable"] == null) ? "" : (String)ViewState["OnClientTabsEnable"]; }
            set { ViewState["OnClientTabsEnable"] = value; }
        }

        [Category("Client Events"), Bindable(true), Localizable(true), DefaultValue("")]
        public string OnClientTabsDisable
        {
            get { return (ViewState["OnClientTabsDisable"] == null) ? "" : (String)ViewState["OnClientTabsDisable"]; }
            set { ViewState["OnClientTabsDisable"] = value; }
        }
        #endregion
        #endregion

        /// <summary>
        /// Panel's own rendering is not invoked. This method writes everything, directly to the
        /// writer without buffering.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // The div's id is the ClientID, which the script selector below must match.
            writer.Write("<div id=" + ClientID + ">");

            writer.Write("<ul>");
            // The first pass renders only Tab children, inside the ul. This puts the tab headers
            // first whatever order the children were declared in, while keeping their relative
            // order.
            foreach (Control c in Controls)
            {
                if (c is Tab)
                    c.RenderControl(writer);
            }

            writer.Write("</ul>");

            // The second pass renders every other child after the list, still inside the div.
            foreach (Control c in Controls)
            {
                if (!(c is Tab))
                    c.RenderControl(writer);
            }

            writer.Write("</div>");

            writer.Write("<script type=\"text/javascript\">");
            // The ready callback receives jQuery as $, and ctl holds the wrapped div for the
            // tabs() call.
            writer.Write("jQuery(document).ready(function($) { var ctl=$(\"#" + ClientID + "\"); ctl.tabs({");

            // False until the first option is written. After that, each option is preceded by a
            // comma. For example, with only Cache and Selected = 2 set, the output is "cache:
            // true,selected: 2".
            bool addComma = false;
            if (AjaxOptions != "")
            {
                if(addComma)
                    writer.Write(",");
                // Braces are added around the AjaxOptions text here.
                writer.Write("ajaxOptions: {" + AjaxOptions + "}");
                addComma = true;
            }

            if (Cache)
            {
                if (addComma)
                    writer.Write(",");
                writer.Write("cache: true");
                addComma = true;
            }

            if (Collapsible)
            {
                if (addComma)
                    writer.Write(",");
                writer.Write("collapsible: true");
                addComma = true;
            }

            if (Deselectable)
            {
                if (addComma)
                    writer.Write(",");
                writer.Write("deselectable: true");
                addComma = true;
            }

            if (Disabled != "")
            {
                if (addComma)
                    writer.Write(",");
                // Brackets are added around the Disabled text here.
                writer.Write("disabled: [" + Disabled + "]");
                addComma = true;
            }

            if (Event != "")
            {
                if (addComma)
                    writer.Write(",");
                writer.Write("event: '" + Event + "'");
                addComma = true;
            }

            if (Fx != "")
            {
                if (addComma)
                    writer.Write(",");
                // Fx is the only string option written without quotes or brackets.
                writer.Write("fx: " + Fx);
                addComma = true;
            }

            if (IdPrefix != "")
            {
                if (addComma)
                    writer.Write(",");
                writer.Write("idPrefix: '" + IdPrefix + "'");
                addComma = true;
            }

            if (PanelTemplate != "")
            {
                if (addComma)
                    writer.Write(",");
                writer.Write("panelTemplate: '" + PanelTemplate + "'");
                addComma = true;
            }

            if (Selected != 0)
            {
                if (addComma)
                    writer.Write(",");
                // Concatenating the int writes plain digits.
                writer.Write("selected: " + Selected);
                addComma = true;
            }

            if (Spinner != "")
            {
                if (addComma)
                    writer.Write(",");
                writer.Write("spinner: '" + Spinner + "'");
                addComma = true;
            }

            if (TabTemplate != "")
            {
                if (addComma)
                    writer.Write(",");
                writer.Write("tabTemplate: '" + TabTemplate + "'");
                addComma = true;
            }

            if (OnClientTabsSelect != "")
            {
                if (addComma)
                    writer.Write(",");
                // Client event handlers are written after all plain options, in the fixed order
                // select, load, show, add, remove, enable, disable.
                writer.Write("select: function(event, ui) {" + OnClientTabsSelect + "}");
                addComma = true;
            }

            if (OnClientTabsLoad != "")
            {
                if (addComma)
                    writer.Write(",");
                writer.Write("load: function(event, ui) {" + OnClientTabsLoad + "}");
                addComma = true;
            }

            if (OnClientTabsShow != "")
            {
                if (addComma)
                    writer.Write(",");
                writer.Write("show: function(event, ui) {" + OnClientTabsShow + "}");
                addComma = true;
            }

            if (OnClientTabsAdd != "")
            {
                if (addComma)
                    writer.Write(",");
                writer.Write("add: function(event, ui) {" + OnClientTabsAdd + "}");
                addComma = true;
            }

            if (OnClientTabsRemove != "")
            {
                if (addComma)
                    writer.Write(",");
                writer.Write("remove: function(event, ui) {" + OnClientTabsRemove + "}");
                addComma = true;
            }

            if (OnClientTabsEnable != "")
            {
                if (addComma)
                    writer.Write(",");
                writer.Write("enable: function(event, ui) {" + OnClientTabsEnable + "}");
                addComma = true;
            }

            if (OnClientTabsDisable != "")
            {
                if (addComma)
                    writer.Write(",");
                writer.Write("disable: function(event, ui) {" + OnClientTabsDisable + "}");
                addComma = true;
            }

            // Closes the options object, the tabs call and the ready callback.
            writer.Write("});});");
            writer.Write("</script>");
        }
    }
}
