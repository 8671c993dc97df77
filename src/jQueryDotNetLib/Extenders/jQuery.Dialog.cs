/*
 * Configures a jQuery UI dialog over a page control and writes the client script that wires it up.
 * Every option is a ViewState-backed property whose getter supplies a default. Render resolves the
 * dialog, open-trigger and close-trigger controls by ID, passes each non-empty client event to
 * AddBinding and each option that differs from its getter default to AddParameter, then calls
 * base.Render. After that it writes a document-ready script that can remove the title bar, binds
 * the open and close triggers and, unless AjaxOnly is set, binds click handlers that raise ASP.NET
 * postbacks for postback-capable controls inside the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using jQueryDotNetLib.Controls;

namespace jQueryDotNetLib.Extenders
{
    [ToolboxData("<{0}:Dialog AssociatedControl=\"\" runat=server />")]
    [ToolboxItem(true)]
    public class Dialog : BaseInteractionExtender
    {
        #region CTOR
        /// <summary>
        /// Sets the base Interaction value to "dialog" at construction, so it is already in place
        /// when Render runs.
        /// </summary>
        public Dialog()
        {
            base.Interaction = "dialog";
        }
        #endregion


        #region Properties

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public Boolean AutoOpen
        {
            // Defaults to false, and Render emits autoOpen false whenever this is false, so an
            // unset dialog is told not to open on load.
            get { return (ViewState["AutoOpen"] == null) ? false : (Boolean)ViewState["AutoOpen"]; }
            set { ViewState["AutoOpen"] = value; }
        }


        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public Boolean Modal
        {
            get { return (ViewState["Modal"] == null) ? false : (Boolean)ViewState["Modal"]; }
            set { ViewState["Modal"] = value; }
        }


        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public String OpenTriggerControl
        {
            // Stored under the ViewState key "TriggerControl", not "OpenTriggerControl". Render
            // resolves this ID, and when no control matches, no open binding is written.
            get { return (ViewState["TriggerControl"] == null) ? String.Empty : (String)ViewState["TriggerControl"]; }
            set { ViewState["TriggerControl"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public String OpenEvent
        {
            // Defaults to "click"; an empty string suppresses the open binding even when the
            // trigger control exists.
            get { return (ViewState["OpenEvent"] == null) ? "click" : (String)ViewState["OpenEvent"]; }
            set { ViewState["OpenEvent"] = value; }
        }


        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public String CloseTriggerControl
        {
            // Resolved the same way as OpenTriggerControl; with no matching control, or an empty
            // CloseEvent, no close binding is written.
            get { return (ViewState["CloseTriggerControl"] == null) ? String.Empty : (String)ViewState["CloseTriggerControl"]; }
            set { ViewState["CloseTriggerControl"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public String CloseEvent
        {
            get { return (ViewState["CloseEvent"] == null) ? "click" : (String)ViewState["CloseEvent"]; }
            set { ViewState["CloseEvent"] = value; }
        }



        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public Boolean BgiFrame
        {
            get { return (ViewState["BgiFrame"] == null) ? false : (Boolean)ViewState["BgiFrame"]; }
            set { ViewState["BgiFrame"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public Boolean CloseOnEscape
        {
            // Defaults to true, so closeOnEscape is sent only after this has been set to false.
            get { return (ViewState["CloseOnEscape"] == null) ? true : (Boolean)ViewState["CloseOnEscape"]; }
            set { ViewState["CloseOnEscape"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public String Buttons
        {
            // Holds a raw object-literal body that Render wraps in braces, e.g. "Ok: function(){}"
            // becomes {Ok: function(){}}.
            get { return (ViewState["Buttons"] == null) ? String.Empty : (String)ViewState["Buttons"]; }
            set { ViewState["Buttons"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public String DialogClass
        {
            get { return (ViewState["DialogClass"] == null) ? String.Empty : (String)ViewState["DialogClass"]; }
            set { ViewState["DialogClass"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public Boolean Draggable
        {
            get { return (ViewState["Draggable"] == null) ? true : (Boolean)ViewState["Draggable"]; }
            set { ViewState["Draggable"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public String Height
        {
            // Kept as a string so it may hold a number or a word: Render emits whole numbers bare
            // and anything else in quotes, e.g. "400" becomes 400 and "auto" becomes 'auto'. The
            // min and max sizes and Position follow the same rule.
            get { return (ViewState["Height"] == null) ? String.Empty : (String)ViewState["Height"]; }
            set { ViewState["Height"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public String Hide
        {
            get { return (ViewState["Hide"] == null) ? String.Empty : (String)ViewState["Hide"]; }
            set { ViewState["Hide"] = value; }
        }


        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public String MaxHeight
        {
            get { return (ViewState["MaxHeight"] == null) ? String.Empty : (String)ViewState["MaxHeight"]; }
            set { ViewState["MaxHeight"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public String MaxWidth
        {
            get { return (ViewState["MaxWidth"] == null) ? String.Empty : (String)ViewState["MaxWidth"]; }
            set { ViewState["MaxWidth"] = value; }
        }


        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public String MinHeight
        {
            get { return (ViewState["MinHeight"] == null) ? String.Empty : (String)ViewState["MinHeight"]; }
            set { ViewState["MinHeight"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public String MinWidth
        {
            get { return (ViewState["MinWidth"] == null) ? String.Empty : (String)ViewState["MinWidth"]; }
            set { ViewState["MinWidth"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public String Position
        {
            get { return (ViewState["Position"] == null) ? String.Empty : (String)ViewState["Position"]; }
            set { ViewState["Position"] = value; }
        }


        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public String Show
        {
            // Render lowercases this value and wraps it in single quotes before passing it on.
            get { return (ViewState["Show"] == null) ? String.Empty : (String)ViewState["Show"]; }
            set { ViewState["Show"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public Boolean Resizable
        {
            get { return (ViewState["Resizable"] == null) ? true : (Boolean)ViewState["Resizable"]; }
            set { ViewState["Resizable"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public Boolean Stack
        {
            get { return (ViewState["Stack"] == null) ? true : (Boolean)ViewState["Stack"]; }
            set { ViewState["Stack"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public String Title
        {
            get { return (ViewState["Title"] == null) ? String.Empty : (String)ViewState["Title"]; }
            set { ViewState["Title"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public Int32 Width
        {
            // Defaults to 300, and width is emitted only when the value differs, so setting 300
            // explicitly produces no width option.
            get { return (ViewState["Width"] == null) ? 300 : (Int32)ViewState["Width"]; }
            set { ViewState["Width"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public Int32 ZIndex
        {
            // Defaults to 1000 and, like Width, is emitted only when it differs from that value.
            get { return (ViewState["ZIndex"] == null) ? 1000 : (Int32)ViewState["ZIndex"]; }
            set { ViewState["ZIndex"] = value; }
        }


        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public Boolean HideTitle
        {
            // When true, Render calls dialog() on the element and removes the .ui-dialog-titlebar
            // inside its enclosing .ui-dialog wrapper, before the trigger bindings run.
            get { return (ViewState["HideTitle"] == null) ? false : (Boolean)ViewState["HideTitle"]; }
            set { ViewState["HideTitle"] = value; }
        }

        /// <summary>
        /// Property which tells the extender to not 'fix' all child controls for ajax 
        /// compliance. This means we wont have fakeout click events. Clicks will stop at the ui.
        /// </summary>
        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        public Boolean AjaxOnly
        {
            // When false, which is the default, Render walks the dialog control's descendants with
            // RecurseFix.
            get { return (ViewState["AjaxOnly"] == null) ? false : (Boolean)ViewState["AjaxOnly"]; }
            set { ViewState["AjaxOnly"] = value; }
        }
        #endregion

        #region Events
        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Client Events")]
        public String OnClientBeforeClose
        {
            // Each client event property holds script text; Render passes a non-empty one to
            // AddBinding with its jQuery UI event name, e.g. this one goes with
            // "dialogbeforeclose" and OnClientOpen with "dialogopen".
            get { return (ViewState["OnClientBeforeClose"] == null) ? String.Empty : (String)ViewState["OnClientBeforeClose"]; }
            set { ViewState["OnClientBeforeClose"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Client Events")]
        public String OnClientOpen
        {
            get { return (ViewState["OnClientOpen"] == null) ? String.Empty : (String)ViewState["OnClientOpen"]; }
            set { ViewState["OnClientOpen"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Client Events")]
        public String OnClientFocus
        {
            get { return (ViewState["OnClientFocus"] == null) ? String.Empty : (String)ViewState["OnClientFocus"]; }
            set { ViewState["OnClientFocus"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Client Events")]
        public String OnClientDragStart
        {
            get { return (ViewState["OnClientDragStart"] == null) ? String.Empty : (String)ViewState["OnClientDragStart"]; }
            set { ViewState["OnClientDragStart"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Client Events")]
        public String OnClientDrag
        {
            get { return (ViewState["OnClientDrag"] == null) ? String.Empty : (String)ViewState["OnClientDrag"]; }
            set { ViewState["OnClientDrag"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Client Events")]
        public String OnClientDragStop
        {
            get { return (ViewState["OnClientDragStop"] == null) ? String.Empty : (String)ViewState["OnClientDragStop"]; }
            set { ViewState["OnClientDragStop"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Client Events")]
        public String OnClientResizeStart
        {
            get { return (ViewState["OnClientResizeStart"] == null) ? String.Empty : (String)ViewState["OnClientResizeStart"]; }
            set { ViewState["OnClientResizeStart"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Client Events")]
        public String OnClientResize
        {
            get { return (ViewState["OnClientResize"] == null) ? String.Empty : (String)ViewState["OnClientResize"]; }
            set { ViewState["OnClientResize"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Client Events")]
        public String OnClientResizeStop
        {
            get { return (ViewState["OnClientResizeStop"] == null) ? String.Empty : (String)ViewState["OnClientResizeStop"]; }
            set { ViewState["OnClientResizeStop"] = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        [Bindable(true)]
        [Category("Client Events")]
        public String OnClientClose
        {
            get { return (ViewState["OnClientClose"] == null) ? String.Empty : (String)ViewState["OnClientClose"]; }
            set { ViewState["OnClientClose"] = value; }
        }
        #endregion

        /// <summary>
        /// Works in a fixed order: control lookups, the AddBinding and AddParameter calls,
        /// base.Render, then the inline script. The script body sits inside a document-ready
        /// handler, so the elements exist by the time jQuery binds to them.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            //locate the associated control
            Control c = jQueryDotNetLib.Controls.ScriptManager.FindControlRecursive(
                this.Page.Controls,
                (this.Page.Master != null) ? Page.Master.Controls : null,
                this.AssociatedControl);

            //also the opening event trigger
            Control openT = jQueryDotNetLib.Controls.ScriptManager.FindControlRecursive(
                this.Page.Controls,
                (this.Page.Master != null) ? Page.Master.Controls : null,
                this.OpenTriggerControl);

            //also the closing event trigger
            Control closeT = jQueryDotNetLib.Controls.ScriptManager.FindControlRecursive(
                this.Page.Controls,
                (this.Page.Master != null) ? Page.Master.Controls : null,
                this.CloseTriggerControl);

            #region bindings

            // Each non-empty handler is paired with its jQuery UI event name in the order listed
            // here; an empty string adds nothing.
            if (OnClientClose != "") AddBinding("dialogclose", OnClientClose);
            if (OnClientResizeStop != "") AddBinding("dialogresizestop", OnClientResizeStop);
            if (OnClientResize != "") AddBinding("dialogresize", OnClientResize);
            if (OnClientResizeStart != "") AddBinding("dialogresizestart", OnClientResizeStart);
            if (OnClientDragStop != "") AddBinding("dialogdragstop", OnClientDragStop);
            if (OnClientDrag != "") AddBinding("dialogdrag", OnClientDrag);
            if (OnClientDragStart != "") AddBinding("dialogdragstart", OnClientDragStart);
            if (OnClientFocus != "") AddBinding("dialogfocus", OnClientFocus);
            if (OnClientOpen != "") AddBinding("dialogopen", OnClientOpen);
            if (OnClientBeforeClose != "") AddBinding("dialogbeforeclose", OnClientBeforeClose);
            // Numeric options are written only when they differ from the getter defaults: Width
            // 450 adds ("width", "450"), while Width 300 adds nothing.
            if (Width != 300) AddParameter("width", Width.ToString());
            if (ZIndex != 1000) AddParameter("zIndex", ZIndex.ToString());
            // The title is JavaScript-string-encoded and then single-quoted, so a title It's ok is
            // emitted as 'It\'s ok'.
            if (Title != "") AddParameter("title", "'" + HttpUtility.JavaScriptStringEncode(Title) + "'");
            // Show is lowercased and quoted, so "Slide" is emitted as 'slide'.
            if (Show != "") AddParameter("show", "'" + Show.ToLower() + "'");
            if (Position != "")
            {
                // Whole numbers pass bare and anything else is quoted: "100" gives 100 and
                // "center" gives 'center'. The parsed number is discarded, since only the test
                // matters; the size options below repeat this rule.
                if (Int32.TryParse(Position, out _))
                {
                    AddParameter("position", Position);
                }
                else
                {
                    AddParameter("position", "'" + Position + "'");
                }
            }
            if (MinHeight != "")
            {
                if (Int32.TryParse(MinHeight, out _))
                {
                    AddParameter("minHeight", MinHeight);
                }
                else
                {
                    AddParameter("minHeight", "'" + MinHeight + "'");
                }
            }
            if (MinWidth != "")
            {
                if (Int32.TryParse(MinWidth, out _))
                {
                    AddParameter("minWidth", MinWidth);
                }
                else
                {
                    AddParameter("minWidth", "'" + MinWidth + "'");
                }
            }
            if (MaxHeight != "")
            {
                if (Int32.TryParse(MaxHeight, out _))
                {
                    AddParameter("maxHeight", MaxHeight);
                }
                else
                {
                    AddParameter("maxHeight", "'" + MaxHeight + "'");
                }
            }
            if (MaxWidth != "")
            {
                if (Int32.TryParse(MaxWidth, out _))
                {
                    AddParameter("maxWidth", MaxWidth);
                }
                else
                {
                    AddParameter("maxWidth", "'" + MaxWidth + "'");
                }
            }
            if (Height != "")
            {
                if (Int32.TryParse(Height, out _))
                {
                    AddParameter("height", Height);
                }
                else
                {
                    AddParameter("height", "'" + Height + "'");
                }
            }
            // Hide and DialogClass are quoted exactly as given, with no lowercasing, unlike Show.
            if (Hide != "") AddParameter("hide", "'" + Hide + "'");
            if (DialogClass != "") AddParameter("dialogClass", "'" + DialogClass + "'");
            // The Buttons text becomes an object literal, e.g. "Ok: f" is emitted as {Ok: f}.
            if (Buttons != "") AddParameter("buttons", "{" + Buttons + "}");
            // Boolean options are emitted only when they differ from their getter defaults:
            // BgiFrame and Modal only when true, Stack, Resizable, Draggable, CloseOnEscape and
            // AutoOpen only when false. An unset AutoOpen is false, so autoOpen false goes out by
            // default.
            if (BgiFrame != false) AddParameter("bgiframe", "true");
            if (Stack != true) AddParameter("stack", "false");
            if (Resizable != true) AddParameter("resizable", "false");
            if (Draggable != true) AddParameter("draggable", "false");
            if (CloseOnEscape != true) AddParameter("closeOnEscape", "false");
            if (AutoOpen != true) AddParameter("autoOpen", "false");
            if (Modal != false) AddParameter("modal", "true");

            // Runs only after every AddBinding and AddParameter call above, so the base render
            // happens with the full set registered.
            base.Render(writer);
            writer.Write("<script language=\"javascript\">");
            #endregion
            writer.Write("jQuery(document).ready(function($) {");
            #region event binding

            // Reaches the generated wrapper through parents(".ui-dialog") and removes its title
            // bar; this runs inside the ready handler ahead of the trigger bindings.
            if (HideTitle) writer.Write("jQuery('#" + c.ClientID + "').dialog().parents(\".ui-dialog\").find(\".ui-dialog-titlebar\").remove();");
            // Each trigger gets a handler that opens or closes the dialog by its client ID; a
            // missing trigger control or an empty event name skips that binding.
            if (openT != null && OpenEvent != "") writer.Write("jQuery('#" + openT.ClientID + "').bind('" + OpenEvent + "',function(){jQuery('#" + c.ClientID + "').dialog('open')});");
            if (closeT != null && CloseEvent != "") writer.Write("jQuery('#" + closeT.ClientID + "').bind('" + CloseEvent + "',function(){jQuery('#" + c.ClientID + "').dialog('close')});");
            #endregion
            #region ajax fix
            //check to see if we should make all controls that can potentially postback an ajax call
            //using the jQuery methods rather than allowing the normal postback which will cause issues
            if (!AjaxOnly)
            {
                // Only the dialog control's descendants are walked, not the dialog control itself.
                RecurseFix(c.Controls, writer);
            }
            #endregion
            writer.Write("});</script>");
        }

        #region FIX
        /// <summary>
        /// Depth-first walk: for each control implementing IPostBackEventHandler it writes a click
        /// binding whose body is the postback script returned by
        /// ClientScript.GetPostBackEventReference with a null argument. It also descends into the
        /// children of matched controls, so nested postback controls each get their own binding.
        /// The output goes straight into the script block Render has left open.
        /// </summary>
        private void RecurseFix(ControlCollection list, HtmlTextWriter writer)
        {
            foreach (Control x in list)
            {
                if (x is IPostBackEventHandler)
                {
                    writer.Write("jQuery('#" + x.ClientID + "').bind('click', function(){" + this.Page.ClientScript.GetPostBackEventReference(x, null) + "} );");
                }
                // A control with no children ends this branch of the recursion.
                if (x.Controls != null && x.Controls.Count > 0)
                {
                    RecurseFix(x.Controls, writer);
                }
            }
        }
        #endregion
    }
}
