/*
 * Configures the jQuery UI selectable plugin on AssociatedControl through BaseInteractionExtender.
 * In Render, each client event property is queued as a binding and each non-default option as a
 * parameter. It then writes a style block scoped to the associated control's ClientID before
 * handing over to base.Render.
 */
using System.Web.UI;
using System.ComponentModel;

namespace jQueryDotNetLib.Extenders
{
    [ToolboxData("<{0}:Selectable AssociatedControl=\"\" runat=server />")]
    [ToolboxItem(true)]
    public class Selectable : BaseInteractionExtender
    {
        /// <summary>
        /// Interaction names the jQuery UI plugin that the base extender applies.
        /// </summary>
        public Selectable()
        {
            Interaction = "selectable";
        }
     
        /// <summary>
        /// Script text that Render binds to the "selectableselected" event.
        /// </summary>
        [Bindable(true)]
        [Category("Client Events")]
        [DefaultValue("")]
        [Localizable(true)]
        public string OnClientSelected
        {
            get
            {
                if (ViewState["OnClientSelected"] == null)
                    return "";
                else
                    return (string)ViewState["OnClientSelected"];
            }
            set
            {
                ViewState["OnClientSelected"] = value;
            }
        }

        /// <summary>
        /// Script text that Render binds to the "selectableselecting" event.
        /// </summary>
        [Bindable(true)]
        [Category("Client Events")]
        [DefaultValue("")]
        [Localizable(true)]
        public string OnClientSelecting
        {
            get
            {
                if (ViewState["OnClientSelecting"] == null)
                    return "";
                else
                    return (string)ViewState["OnClientSelecting"];
            }
            set
            {
                ViewState["OnClientSelecting"] = value;
            }
        }


        /// <summary>
        /// Script text that Render binds to the "selectablestart" event.
        /// </summary>
        [Bindable(true)]
        [Category("Client Events")]
        [DefaultValue("")]
        [Localizable(true)]
        public string OnClientSelectStart
        {
            get
            {
                if (ViewState["OnClientSelectStart"] == null)
                    return "";
                else
                    return (string)ViewState["OnClientSelectStart"];
            }
            set
            {
                ViewState["OnClientSelectStart"] = value;
            }
        }

        /// <summary>
        /// Script text that Render binds to the "selectablestop" event.
        /// </summary>
        [Bindable(true)]
        [Category("Client Events")]
        [DefaultValue("")]
        [Localizable(true)]
        public string OnClientSelectStop
        {
            get
            {
                if (ViewState["OnClientSelectStop"] == null)
                    return "";
                else
                    return (string)ViewState["OnClientSelectStop"];
            }
            set
            {
                ViewState["OnClientSelectStop"] = value;
            }
        }

        /// <summary>
        /// Script text that Render binds to the "selectableunselected" event.
        /// </summary>
        [Bindable(true)]
        [Category("Client Events")]
        [DefaultValue("")]
        [Localizable(true)]
        public string OnClientUnselected
        {
            get
            {
                if (ViewState["OnClientUnselected"] == null)
                    return "";
                else
                    return (string)ViewState["OnClientUnselected"];
            }
            set
            {
                ViewState["OnClientUnselected"] = value;
            }
        }

        /// <summary>
        /// Script text that Render binds to the "selectableunselecting" event.
        /// </summary>
        [Bindable(true)]
        [Category("Client Events")]
        [DefaultValue("")]
        [Localizable(true)]
        public string OnClientUnselecting
        {
            get
            {
                if (ViewState["OnClientUnselecting"] == null)
                    return "";
                else
                    return (string)ViewState["OnClientUnselecting"];
            }
            set
            {
                ViewState["OnClientUnselecting"] = value;
            }
        }

        /// <summary>
        /// CSS declarations applied to every li element inside the associated control.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ClientItemStyle
        {
            get
            {
                if (ViewState["ClientItemStyle"] == null)
                    return "";
                else
                    return (string)ViewState["ClientItemStyle"];
            }
            set
            {
                ViewState["ClientItemStyle"] = value;
            }
        }
        
        /// <summary>
        /// Used only as the value of list-style-type on the associated control, for example "none".
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ClientListStyle
        {
            get
            {
                if (ViewState["ClientListStyle"] == null)
                    return "";
                else
                    return (string)ViewState["ClientListStyle"];
            }
            set
            {
                ViewState["ClientListStyle"] = value;
            }
        }

        /// <summary>
        /// CSS declarations for items carrying the ui-selected class inside the associated control.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ClientSelectedStyle
        {
            get
            {
                if (ViewState["ClientSelectedStyle"] == null)
                    return "";
                else
                    return (string)ViewState["ClientSelectedStyle"];
            }
            set
            {
                ViewState["ClientSelectedStyle"] = value;
            }
        }

        /// <summary>
        /// CSS declarations for items carrying the ui-selecting class while a selection is being
        /// dragged.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ClientSelectingStyle
        {
            get
            {
                if (ViewState["ClientSelectingStyle"] == null)
                    return "";
                else
                    return (string)ViewState["ClientSelectingStyle"];
            }
            set
            {
                ViewState["ClientSelectingStyle"] = value;
            }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public bool ClientSelectable
        {
            get
            {
                if (ViewState["ClientSelectable"] == null)
                    return false;
                else
                    return (bool)ViewState["ClientSelectable"];
            }
            set
            {
                ViewState["ClientSelectable"] = value;
            }
        }


        /// <summary>
        /// Defaults to false, and false is what causes "autoRefresh: false" to be emitted. Setting
        /// it to true omits the option, so the plugin's own default applies.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public bool AutoRefresh
        {
            get
            {
                if (ViewState["AutoRefresh"] == null)
                    return false;
                else
                    return (bool)ViewState["AutoRefresh"];
            }
            set
            {
                ViewState["AutoRefresh"] = value;
            }
        }
        
        /// <summary>
        /// A selector written inside single quotes, so it must not contain a single quote itself.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Cancel
        {
            get
            {
                if (ViewState["Cancel"] == null)
                    return "";
                else
                    return (string)ViewState["Cancel"];
            }
            set
            {
                ViewState["Cancel"] = value;
            }
        }
        
        /// <summary>
        /// The value 0 means "not set" and the option is omitted, so an explicit zero cannot be
        /// passed to the plugin.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public int Delay
        {
            get
            {
                if (ViewState["Delay"] == null)
                    return 0;
                else
                    return (int)ViewState["Delay"];
            }
            set
            {
                ViewState["Delay"] = value;
            }
        }
        
        /// <summary>
        /// As with Delay, 0 omits the option entirely.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public int Distance
        {
            get
            {
                if (ViewState["Distance"] == null)
                    return 0;
                else
                    return (int)ViewState["Distance"];
            }
            set
            {
                ViewState["Distance"] = value;
            }
        }

        /// <summary>
        /// A selector for the selectable items, written inside single quotes. When empty, it is
        /// omitted.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Filter
        {
            get
            {
                if (ViewState["Filter"] == null)
                    return "";
                else
                    return (string)ViewState["Filter"];
            }
            set
            {
                ViewState["Filter"] = value;
            }
        }

        /// <summary>
        /// Defaults to touch, which is never emitted. Any other value is sent as its enum member
        /// name in single quotes.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public ToleranceOptions Tolerance
        {
            get
            {
                if (ViewState["Tolerance"] == null)
                    return ToleranceOptions.touch;
                else
                    return (ToleranceOptions)ViewState["Tolerance"];
            }
            set
            {
                ViewState["Tolerance"] = value;
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // The bindings are queued before base.Render runs, so they are part of what the base
            // extender outputs.
            AddBinding("selectableselected", OnClientSelected);
            AddBinding("selectableselecting", OnClientSelecting);
            AddBinding("selectablestart", OnClientSelectStart);
            AddBinding("selectablestop", OnClientSelectStop);
            AddBinding("selectableunselected", OnClientUnselected);
            AddBinding("selectableunselecting", OnClientUnselecting);

            if (!AutoRefresh)
                AddParameter("autoRefresh", "false");
            
            if (Cancel != "")
                AddParameter("cancel", "'" + Cancel + "'");

            // The parameter is emitted as a bare number without quotes.
            if (Delay != 0)
                AddParameter("delay", Delay.ToString());

            if (Distance != 0)
                AddParameter("distance", Distance.ToString());

            if (Filter != "")
                AddParameter("filter", "'" + Filter + "'");

            if (Tolerance != ToleranceOptions.touch)
                AddParameter("tolerance", "'" + Tolerance.ToString() + "'");

           
            // The style tags are always written, even when every style property is empty, which
            // leaves an empty block.
            writer.Write("<STYLE type=text/css>");
            if (ClientSelectingStyle != "")
            {
                // Each style rule repeats the control search, and the associated control must
                // exist or reading ClientID throws. For example, ClientID "ctl00_List1" with
                // "background:#FECA40" writes "#ctl00_List1 .ui-selecting {background:#FECA40 }".
                writer.Write("#" + jQueryDotNetLib.Controls.ScriptManager.FindControlRecursive(Page.Controls, Page.Master != null ? Page.Master.Controls : null, AssociatedControl).ClientID + " .ui-selecting {" + ClientSelectingStyle + " }");
            }
            
            if (ClientSelectedStyle != "")
            {
                writer.Write("#" + jQueryDotNetLib.Controls.ScriptManager.FindControlRecursive(Page.Controls, Page.Master != null ? Page.Master.Controls : null, AssociatedControl).ClientID + " .ui-selected { " + ClientSelectedStyle + " }");
            }

            if (ClientListStyle != "")
            {
                // With ClientListStyle "none", this writes "#ctl00_List1 { list-style-type: none
                // }" for a control whose ClientID is ctl00_List1.
                writer.Write("#" + jQueryDotNetLib.Controls.ScriptManager.FindControlRecursive(Page.Controls, Page.Master != null ? Page.Master.Controls : null, AssociatedControl).ClientID + " { list-style-type: " + ClientListStyle + " }");
            }

            // The descendant selector " li" limits these declarations to list items inside the
            // associated control.
            if (ClientItemStyle != "")
                writer.Write("#" + jQueryDotNetLib.Controls.ScriptManager.FindControlRecursive(Page.Controls, Page.Master != null ? Page.Master.Controls : null, AssociatedControl).ClientID + " li { " + ClientItemStyle + " }");
           
            writer.Write("</STYLE>");

            
            

            // Called last, so the parameters and bindings queued above are in place and the style
            // block comes before whatever the base writes.
            base.Render(writer);
        }


    }
}
