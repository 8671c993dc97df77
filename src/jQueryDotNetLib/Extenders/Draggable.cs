/*
 * Exposes a server control that collects drag settings and turns them into client-side option
 * text. Each setting is a property kept in ViewState under its own name; its getter returns a
 * fixed default when the key is absent. Render compares each property with that default and calls
 * AddParameter only for values that differ, formatting each as a script literal (quoted string,
 * bare number, boolean or bracketed list). It then registers the three client event handlers with
 * AddBinding and calls base.Render last. The enums at the end supply the fixed choices for axis,
 * snap mode and revert.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Web.UI;

namespace jQueryDotNetLib.Extenders
{
    /// <summary>
    /// Toolbox attributes let the designer drop the control with an empty AssociatedControl; the
    /// rest of the behaviour comes from BaseInteractionExtender plus the option mapping in Render.
    /// </summary>
    [ToolboxData("<{0}:Draggable AssociatedControl=\"\" runat=server />")]
    [ToolboxItem(true)]
    public class Draggable : BaseInteractionExtender
    {
        /// <summary>
        /// Sets the inherited Interaction value to "draggable" once, at construction, so it is in
        /// place before any Render call.
        /// </summary>
        public Draggable()
            : base()
        {
            this.Interaction = "draggable";
            
        }

        #region Draggable Properties        

        #region Bindable
        [Bindable(true)]
        [Category("Client Events")]
        [DefaultValue("")]
        [Localizable(true)]
        public string OnClientDragStart
        {
            // Each property in this class uses the same pattern: the value lives in ViewState, so
            // it survives postbacks, and a missing key yields the default. Here the default is
            // string.Empty, which is also the value that makes Render skip the handler's text.
            get { return ViewState["OnClientDragStart"] == null ? string.Empty : (string)ViewState["OnClientDragStart"]; }
            set { ViewState["OnClientDragStart"] = value; }
        }

        [Bindable(true)]
        [Category("Client Events")]
        [DefaultValue("")]
        [Localizable(true)]
        public string OnClientDrag
        {
            get { return ViewState["OnClientDrag"] == null ? string.Empty : (string)ViewState["OnClientDrag"]; }
            set { ViewState["OnClientDrag"] = value; }
        }

        [Bindable(true)]
        [Category("Client Events")]
        [DefaultValue("")]
        [Localizable(true)]
        public string OnClientDragStop
        {
            get { return ViewState["OnClientDragStop"] == null ? string.Empty : (string)ViewState["OnClientDragStop"]; }
            set { ViewState["OnClientDragStop"] = value; }
        }
        #endregion

        #region Appearance

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public bool AddClasses
        {
            // Defaults to true when unset; Render emits addClasses only for false, so the default
            // adds nothing to the output.
            get { return ViewState["AddClasses"] == null ? true : (bool)ViewState["AddClasses"]; }
            set { ViewState["AddClasses"] = value; }
        }


        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string AppendTo
        {
            get { return ViewState["AppendTo"] == null ? string.Empty : (string)ViewState["AppendTo"]; }
            set { ViewState["AppendTo"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public AxisOptions Axis
        {
            // AxisOptions.none is both the default and the value Render treats as "no axis", so an
            // unset property and an explicit none give the same output.
            get { return ViewState["Axis"] == null ? AxisOptions.none : (AxisOptions)ViewState["Axis"]; }
            set { ViewState["Axis"] = value; }
        }

        [Bindable(true)]
        [Localizable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        public string Cancel
        {
            get { return ViewState["Cancel"] == null ? string.Empty : (string)ViewState["Cancel"]; }
            set { ViewState["Cancel"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ConnectToSortable
        {
            get { return ViewState["ConnectToSortable"] == null ? string.Empty : (string)ViewState["ConnectToSortable"]; }
            set { ViewState["ConnectToSortable"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Containment
        {
            get { return ViewState["Containment"] == null ? string.Empty : (string)ViewState["Containment"]; }
            set { ViewState["Containment"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Cursor
        {
            get { return ViewState["Cursor"] == null ? string.Empty : (string)ViewState["Cursor"]; }
            set { ViewState["Cursor"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string CursorAt
        {
            get { return ViewState["CursorAt"] == null ? string.Empty : (string)ViewState["CursorAt"]; }
            set { ViewState["CursorAt"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public int Delay
        {
            // A default of 0 matches the Render check, so a zero delay is never written out.
            get { return ViewState["Delay"] == null ? 0 : (int)ViewState["Delay"]; }
            set { ViewState["Delay"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public int Distance
        {
            // The default is 1, not 0; Render writes distance only for other values, e.g. 5 gives
            // distance 5.
            get { return ViewState["Distance"] == null ? 1 : (int)ViewState["Distance"]; }
            set { ViewState["Distance"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Grid
        {
            get { return ViewState["Grid"] == null ? string.Empty : (string)ViewState["Grid"]; }
            set { ViewState["Grid"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Handle
        {
            get { return ViewState["Handle"] == null ? string.Empty : (string)ViewState["Handle"]; }
            set { ViewState["Handle"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Helper
        {
            get { return ViewState["Helper"] == null ? string.Empty : (string)ViewState["Helper"]; }
            set { ViewState["Helper"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string IFrameFix
        {
            get { return ViewState["IFrameFix"] == null ? string.Empty : (string)ViewState["IFrameFix"]; }
            set { ViewState["IFrameFix"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public float Opacity
        {
            // 0.0f acts as "unset": an opacity of exactly zero is indistinguishable from no value
            // and is never emitted.
            get { return ViewState["Opacity"] == null ? 0.0f : (float)ViewState["Opacity"]; }
            set { ViewState["Opacity"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public bool RefreshPositions
        {
            get { return ViewState["RefreshPositions"] == null ? false : (bool)ViewState["RefreshPositions"]; }
            set { ViewState["RefreshPositions"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public RevertOptions Revert
        {
            // RevertOptions.no is the default, which Render treats as nothing to emit.
            get { return ViewState["Revert"] == null ? RevertOptions.no : (RevertOptions)ViewState["Revert"]; }
            set { ViewState["Revert"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public int RevertDuration
        {
            // The default of 500 is the skip value in Render; any other duration is written out.
            get { return ViewState["RevertDuration"] == null ? 500 : (int)ViewState["RevertDuration"]; }
            set { ViewState["RevertDuration"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Scope
        {
            get { return ViewState["Scope"] == null ? string.Empty : (string)ViewState["Scope"]; }
            set { ViewState["Scope"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public bool Scroll
        {
            get { return ViewState["Scroll"] == null ? false : (bool)ViewState["Scroll"]; }
            set { ViewState["Scroll"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public int ScrollSensitivity
        {
            // ScrollSensitivity, ScrollSpeed and SnapTolerance each default to 20, and Render
            // leaves each out while it stays at 20.
            get { return ViewState["ScrollSensitivity"] == null ? 20 : (int)ViewState["ScrollSensitivity"]; }
            set { ViewState["ScrollSensitivity"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public int ScrollSpeed
        {
            get { return ViewState["ScrollSpeed"] == null ? 20 : (int)ViewState["ScrollSpeed"]; }
            set { ViewState["ScrollSpeed"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Snap
        {
            get { return ViewState["Snap"] == null ? string.Empty : (string)ViewState["Snap"]; }
            set { ViewState["Snap"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public SnapModes SnapMode
        {
            get { return ViewState["SnapMode"] == null ? SnapModes.both : (SnapModes)ViewState["SnapMode"]; }
            set { ViewState["SnapMode"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public int SnapTolerance
        {
            get { return ViewState["SnapTolerance"] == null ? 20 : (int)ViewState["SnapTolerance"]; }
            set { ViewState["SnapTolerance"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Stack
        {
            // The default is Boolean.FalseString, the text "False"; Render compares against that
            // exact string, so only other text is emitted.
            get { return ViewState["Stack"] == null ? Boolean.FalseString : (string)ViewState["Stack"]; }
            set { ViewState["Stack"] = value; }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public int ZIndex
        {
            // int.MinValue is the "unset" marker, leaving every ordinary z-index, including 0 and
            // negatives, available to emit.
            get { return ViewState["ZIndex"] == null ? int.MinValue : (int)ViewState["ZIndex"]; }
            set { ViewState["ZIndex"] = value; }
        }
        #endregion
#endregion

        #region Render
        /// <summary>
        /// Builds the option list from every property that differs from its getter default, then
        /// adds the event bindings and hands off to the base renderer. AddParameter and AddBinding
        /// run before base.Render(writer), so the base class already has them when it writes
        /// output.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // Each check below compares against the same default its getter returns, so unset
            // properties add no option at all.
            if (AddClasses == false)                    AddParameter("addClasses", "false");
            if (AppendTo != "")                       AddParameter("appendTo", "'" + AppendTo + "'");
            // Enum options use ToString(), which gives the lowercase member name, e.g.
            // AxisOptions.x becomes 'x'.
            if (Axis != AxisOptions.none)       AddParameter("axis", "'" + Axis.ToString() + "'");            
            if (Cancel != "")                         AddParameter("cancel", "'" + Cancel + "'");
            if (ConnectToSortable != "")              AddParameter("connectToSortable", "'" + ConnectToSortable + "'");
            if (Containment != "")                    AddParameter("containment", "'" + Containment + "'");
            if (Cursor != "")                         AddParameter("cursor", "'" + Cursor + "'");
            if (Delay != 0)                           AddParameter("delay", Delay.ToString());
            if (Distance != 1)                        AddParameter("distance", Distance.ToString());
            // Grid text is wrapped in brackets rather than quotes, so "20,20" becomes the array
            // [20,20].
            if (Grid != "")                           AddParameter("grid", "[" + Grid + "]");
            if (Handle   != "")                       AddParameter("handle", "'" + Handle + "'");
            if (Helper  != "")                        AddParameter("helper", "'" + Helper + "'");
            if (AppendTo != "")                       AddParameter("appendTo", "'" + AppendTo + "'");
            // The comparison with "true" or "false" ignores case. A match is written unquoted and
            // lowercased as a script boolean, e.g. "True" becomes true; any other text, such as a
            // selector, is written in single quotes.
            if(IFrameFix != "")
            {
                if(IFrameFix.ToLower() == "true" || IFrameFix.ToLower() == "false")     AddParameter("iframeFix", IFrameFix.ToLower());
                else                                                                        AddParameter("iframeFix", "'" + IFrameFix + "'");
            }
            // InvariantCulture keeps a dot as the decimal separator, so 0.5 is written as '0.5'
            // whatever the server culture.
            if (Opacity != 0.0f)                      AddParameter("opacity", "'" + Opacity.ToString(CultureInfo.InvariantCulture) + "'");
            if (RefreshPositions != false)            AddParameter("refreshPositions", "true");
            // Inside this block, yes is written as the boolean true, and the remaining members
            // (invalid, valid) are written as their quoted names, e.g. 'valid'.
            if (Revert != RevertOptions.no)
            {
                if (Revert == RevertOptions.no)               AddParameter("revert","false"); 
                else if (Revert == RevertOptions.yes)         AddParameter("revert", "true");                
                else                                          AddParameter("revert", "'" + Revert + "'");
            }
            // The integer is concatenated between quotes, so a duration of 300 becomes '300'.
            if (RevertDuration != 500)                AddParameter("revertDuration", "'" + RevertDuration + "'");
            if (Scroll != false)                      AddParameter("scroll", "true");
            if (ScrollSensitivity != 20)              AddParameter("scrollSensitivity", "'" + ScrollSensitivity + "'");
            if (ScrollSpeed != 20)                    AddParameter("scrollSpeed", ScrollSpeed.ToString());
            // Snap follows the same rule as IFrameFix: a case-insensitive "true" or "false"
            // becomes a bare boolean, and anything else is quoted as text.
            if (Snap  != "")
            {
                if(Snap.ToLower() == "true" || Snap.ToLower() == "false")      AddParameter("snap", Snap.ToLower());
                else                                                                AddParameter("snap", "'" + Snap + "'");
            }
            // SnapModes.both is the default and is skipped; inner or outer are written as their
            // quoted names.
            if (SnapMode != SnapModes.both)           AddParameter("snapMode", "'" + SnapMode.ToString() + "'");            
            if (SnapTolerance != 20)                  AddParameter("snapTolerance", SnapTolerance.ToString());
            if (Stack != Boolean.FalseString)         AddParameter("stack", "'" + Stack + "'");
            // ZIndex is quoted after ToString(), e.g. 10 becomes '10'.
            if (ZIndex != int.MinValue)               AddParameter("zIndex", "'" + ZIndex.ToString() + "'");

            // The bindings are passed on every render, even when the handler text is empty; the
            // names dragstart, drag and dragstop are the client event names each property is tied
            // to.
            AddBinding("dragstart", OnClientDragStart);
            AddBinding("drag", OnClientDrag);
            AddBinding("dragstop", OnClientDragStop);

            // Called last so the options and bindings gathered above are in place before the base
            // class renders.
            base.Render(writer);
        }
        #endregion
    } 

    /// <summary>
    /// Member names are lowercase because Render writes ToString() output directly into the script;
    /// none sits at 2 and is the value that suppresses the axis option.
    /// </summary>
    public enum AxisOptions
    {
        x = 0,
        y = 1,
        none = 2
    }

    /// <summary>
    /// The lowercase names are what Render quotes for snapMode; both is the default and is never
    /// emitted.
    /// </summary>
    public enum SnapModes
    {
        inner = 0,
        outer = 1,
        both = 2
    }

    /// <summary>
    /// yes and no map to script booleans in Render, while invalid and valid are emitted as their
    /// quoted names.
    /// </summary>
    public enum RevertOptions
    {
        yes = 0,
        no = 1,
        invalid = 2,
        valid = 3,
    }
    /// <summary>
    /// Values are numbered from 0 with none first, so a default-initialized EffectTypes field holds
    /// none.
    /// </summary>
    public enum EffectTypes
    {
        none = 0,
        blind = 1,
        bounce = 2,
        clip = 3,
        drop = 4,
        explode = 5,
        fold = 6,
        highlight = 7,
        puff = 8,
        pulsate = 9,
        scale = 10,
        shake = 11,
        size = 12,
        slide = 13,
        transfer = 14
    }
    /// <summary>
    /// Lowercase member names, numbered 0 to 3, so ToString() yields text in the same lowercase
    /// form as the other option enums.
    /// </summary>
    public enum ToleranceOptions
    {
        fit = 0,
        intersect = 1,
        pointer = 2,
        touch = 3
    }
}
