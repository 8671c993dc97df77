/*
 * Renders an image zoom widget: an anchor whose href is the full-size image wraps a thumbnail img,
 * followed by an inline script that calls jqzoom on that anchor with an options object. Each
 * setting lives in ViewState with a sentinel default (notset, 0, empty string, true or 0.2).
 * Render adds an option only when a setting differs from that default, so unset options are simply
 * omitted. Options and event bindings are kept as preformatted strings in two public lists, filled
 * by AddParameter and AddBinding, and written out in order. OnInit links the embedded jqzoom
 * stylesheet into the page head.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI.WebControls;

[assembly: WebResource("jQueryDotNet.Extras.css.jqzoom.css", "text/css")]

namespace jQueryDotNetLib.Extras.Extenders
{
    /// <summary>
    /// The notset member of each of these enums is the default returned when nothing is stored and
    /// tells Render to omit the matching option. Other members are written by their names; for
    /// example, fadein becomes 'fadein'.
    /// </summary>
    public enum PositionOptions { left, right, top, bottom, notset };
    public enum jQZoomSpeedOptions { fast, slow, medium, notset };
    public enum jQZoomEffectOptions { show, fadein, hide, fadeout, notset };
    public enum jQZoomTypes { standard, reverse, notset };

    [ToolboxData("<{0}:jQZoom ThumbImgSrc=\"\" FullImgSrc=\"\"  runat=server />"), ToolboxItem(true)]
    public class jQZoom : WebControl
    {
        #region Public

        #region Properties

        [Localizable(true), Bindable(true), Category("Appearance"), DefaultValue("")]
        public jQZoomTypes ZoomType
        {
            get
            {
                if (ViewState["ZoomType"] == null) return jQZoomTypes.notset;
                return (jQZoomTypes)ViewState["ZoomType"];
            }
            set
            {
                ViewState["ZoomType"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public int ZoomWidth
        {
            get
            {
                // A zero width or height counts as not set and is never sent, so 0 cannot be
                // passed explicitly.
                if (ViewState["ZoomWidth"] == null) return 0;
                return (int)ViewState["ZoomWidth"];
            }
            set
            {
                ViewState["ZoomWidth"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public int ZoomHeight
        {
            get
            {
                if (ViewState["ZoomHeight"] == null) return 0;
                return (int)ViewState["ZoomHeight"];
            }
            set
            {
                ViewState["ZoomHeight"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public PositionOptions Position
        {
            get
            {
                if (ViewState["Position"] == null) return PositionOptions.notset;
                return (PositionOptions)ViewState["Position"];
            }
            set
            {
                ViewState["Position"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public int XOffset
        {
            get
            {
                // Offsets of 0 are omitted, so an explicit zero offset looks the same as none;
                // negative values are sent as they are.
                if (ViewState["XOffset"] == null) return 0;
                return (int)ViewState["XOffset"];
            }
            set
            {
                ViewState["XOffset"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public int YOffset
        {
            get
            {
                if (ViewState["YOffset"] == null) return 0;
                return (int)ViewState["YOffset"];
            }
            set
            {
                ViewState["YOffset"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public bool Lens
        {
            get
            {
                // Lens defaults to true, and only a false value produces an option (lens: false).
                if (ViewState["Lens"] == null) return true;
                return (bool)ViewState["Lens"];
            }
            set
            {
                ViewState["Lens"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public float ImageOpacity
        {
            get
            {
                // Render compares against this same 0.2f literal to decide whether to send
                // imageOpacity, so the two must change together.
                if (ViewState["ImageOpacity"] == null) return 0.2f;
                return (float)ViewState["ImageOpacity"];
            }
            set
            {
                ViewState["ImageOpacity"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public bool Title
        {
            get
            {
                if (ViewState["Title"] == null) return true;
                return (bool)ViewState["Title"];
            }
            set
            {
                ViewState["Title"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public bool ShowTitle
        {
            get
            {
                // Only a false ShowTitle is sent, as title: false.
                if (ViewState["ShowTitle"] == null) return true;
                return (bool)ViewState["ShowTitle"];
            }
            set
            {
                ViewState["ShowTitle"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public jQZoomEffectOptions ShowEffect
        {
            get
            {
                if (ViewState["ShowEffect"] == null) return jQZoomEffectOptions.notset;
                return (jQZoomEffectOptions)ViewState["ShowEffect"];
            }
            set
            {
                ViewState["ShowEffect"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public jQZoomEffectOptions HideEffect
        {
            get
            {
                if (ViewState["HideEffect"] == null) return jQZoomEffectOptions.notset;
                return (jQZoomEffectOptions)ViewState["HideEffect"];
            }
            set
            {
                ViewState["HideEffect"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public jQZoomSpeedOptions FadeInSpeed
        {
            get
            {
                if (ViewState["FadeInSpeed"] == null) return jQZoomSpeedOptions.notset;
                return (jQZoomSpeedOptions)ViewState["FadeInSpeed"];
            }
            set
            {
                ViewState["FadeInSpeed"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public jQZoomSpeedOptions FadeOutSpeed
        {
            get
            {
                if (ViewState["FadeOutSpeed"] == null) return jQZoomSpeedOptions.notset;
                return (jQZoomSpeedOptions)ViewState["FadeOutSpeed"];
            }
            set
            {
                ViewState["FadeOutSpeed"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public bool ShowPreload
        {
            get
            {
                // Preloading is on by default; only false is sent, as showPreload: false.
                if (ViewState["ShowPreload"] == null) return true;
                return (bool)ViewState["ShowPreload"];
            }
            set
            {
                ViewState["ShowPreload"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public string PreloadText
        {
            get
            {
                // PreloadText and PreloadPosition are free text; Render sends each only when it is
                // non-empty, JavaScript-encoded inside single quotes.
                if (ViewState["PreloadText"] == null) return "";
                return (string)ViewState["PreloadText"];
            }
            set
            {
                ViewState["PreloadText"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public string PreloadPosition
        {
            get
            {
                if (ViewState["PreloadPosition"] == null) return "";
                return (string)ViewState["PreloadPosition"];
            }
            set
            {
                ViewState["PreloadPosition"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public string ThumbImgSrc
        {
            get
            {
                // ThumbImgSrc and FullImgSrc feed the img src and the anchor href; an unset value
                // renders an empty attribute.
                if (ViewState["ThumbImgSrc"] == null) return "";
                return (string)ViewState["ThumbImgSrc"];
            }
            set
            {
                ViewState["ThumbImgSrc"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public string FullImgSrc
        {
            get
            {
                if (ViewState["FullImgSrc"] == null) return "";
                return (string)ViewState["FullImgSrc"];
            }
            set
            {
                ViewState["FullImgSrc"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public string Text
        {
            get
            {
                // Text becomes the img Title attribute and is omitted when empty.
                if (ViewState["Text"] == null) return "";
                return (string)ViewState["Text"];
            }
            set
            {
                ViewState["Text"] = value;
            }
        }
        [Localizable(true), Category("Appearance"), DefaultValue(""), Bindable(true)]
        public string Alt
        {
            get
            {
                if (ViewState["Alt"] == null) return "";
                return (string)ViewState["Alt"];
            }
            set
            {
                ViewState["Alt"] = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds one "key: value" entry for the options object, and Parameter must already be
        /// valid script text, quoted if it is a string. A null or empty Parameter or a null Key is
        /// dropped, and an empty Key yields the bare value. Example: AddParameter("zoomWidth",
        /// "300") stores zoomWidth: 300.
        /// </summary>
        protected void AddParameter(string Key, string Parameter)
        {
            // The list is created lazily, so Parameters stays null until the first call.
            if (Parameters == null)
                Parameters = new List<string>();

            if (Parameter != "" && Parameter != null && Key != null)
            {
                Parameters.Add((Key != "" ? Key + ": " : "") + Parameter);
            }
        }

        /// <summary>
        /// Stores the argument list for a later ctl.bind call: the event name in single quotes and
        /// the handler text as the body of function(event, ui). Example: AddBinding("click",
        /// "alert(1);") stores 'click', function(event, ui) {alert(1);}. Neither string is encoded,
        /// and an empty handler is skipped.
        /// </summary>
        protected void AddBinding(string Event, string EventHandle)
        {
            if (BindingEvents == null)
                BindingEvents = new List<string>();

            if (EventHandle != "")
                BindingEvents.Add("'" + Event + "', function(event, ui) {" + EventHandle + "}");
        }

        #endregion

        #endregion

        #region Protected

        private List<string> parameters;
        /// <summary>
        /// Public and settable, so callers can add entries before Render. Render appends to the
        /// list without clearing it, so anything already present is emitted too.
        /// </summary>
        public List<string> Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }
        private List<string> bindingEvents;
        public List<string> BindingEvents
        {
            get { return bindingEvents; }
            set { bindingEvents = value; }
        }

        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            // The anchor carries ClientID as its id, which the script below selects with jQuery,
            // and the full image URL as its href. CssClass, when set, is written as its class
            // attribute, and every value is HTML-attribute-encoded.
            writer.Write(string.Format(@"<a id=""{1}"" {2}  href=""{0}"">", HttpUtility.HtmlAttributeEncode(FullImgSrc), ClientID, CssClass != null && CssClass != "" ? "Class=\"" + HttpUtility.HtmlAttributeEncode(CssClass) + "\"" : ""));
            // Title, Height, Width and Alt are each emitted only when set. Height and Width come
            // from WebControl Unit values; for example, a 100-pixel height renders Height="100px".
            writer.Write(string.Format(
                @"<img {2} {3} {1} {4} src=""{0}"">",
                HttpUtility.HtmlAttributeEncode(ThumbImgSrc),
                Text != null && Text != "" ? "Title=\"" + HttpUtility.HtmlAttributeEncode(Text) + "\"" : "",
                Height != System.Web.UI.WebControls.Unit.Empty ? "Height=\"" + Height + "\"" : "",
                Width != System.Web.UI.WebControls.Unit.Empty ? "Width=\"" + Width + "\"" : "",
                Alt != null && Alt != "" ? "Alt=\"" + HttpUtility.HtmlAttributeEncode(Alt) + "\"" : ""
            ));
            writer.Write(@"</a>");

            // Options are added in this fixed order, which is also their order in the emitted
            // object.
            if (ZoomType != jQZoomTypes.notset)
                AddParameter("zoomType", "'" + ZoomType.ToString() + "'");
            if (ZoomWidth != 0)
                AddParameter("zoomWidth", ZoomWidth.ToString());
            if (ZoomHeight != 0)
                AddParameter("zoomHeight", ZoomHeight.ToString());
            if (Position != PositionOptions.notset)
                AddParameter("position", "'" + Position.ToString() + "'");
            if (XOffset != 0)
                AddParameter("xOffset", XOffset.ToString());
            if (YOffset != 0)
                AddParameter("yOffset", YOffset.ToString());
            if (!Lens)
                AddParameter("lens", "false");
            if (!ShowTitle)
                AddParameter("title", "false");
            if (ShowEffect != jQZoomEffectOptions.notset)
                AddParameter("showEffect", "'" + ShowEffect.ToString() + "'");
            if (HideEffect != jQZoomEffectOptions.notset)
                AddParameter("hideEffect", "'" + HideEffect.ToString() + "'");
            if (FadeInSpeed != jQZoomSpeedOptions.notset)
                AddParameter("fadeinSpeed", "'" + FadeInSpeed.ToString() + "'");
            if (FadeOutSpeed != jQZoomSpeedOptions.notset)
                AddParameter("fadeoutSpeed", "'" + FadeOutSpeed.ToString() + "'");
            // Invariant culture keeps the decimal point, so 0.5 is written 0.5 rather than 0,5
            // under a comma-decimal culture.
            if (ImageOpacity != 0.2f)
                AddParameter("imageOpacity", ImageOpacity.ToString(CultureInfo.InvariantCulture));
            if (!ShowPreload)
                AddParameter("showPreload", "false");
            if (PreloadText != "")
                AddParameter("preloadText", "'" + HttpUtility.JavaScriptStringEncode(PreloadText) + "'");
            if (PreloadPosition != "")
                AddParameter("preloadPosition", "'" + HttpUtility.JavaScriptStringEncode(PreloadPosition) + "'");

            writer.Write("<script type=\"text/javascript\">");
            // ctl is declared with var at the top level of each script block, so every instance
            // reassigns the same variable. The bind calls that use it run in this same block right
            // after, so they still target this control.
            writer.Write("var ctl = jQuery(\"#" + ClientID + "\"); ctl.jqzoom({");
            if (Parameters != null && Parameters.Count > 0)
            {
                // Commas go between entries only: i counts entries written, and a comma follows
                // unless i has reached count. Three entries therefore give a,b,c.
                int count = Parameters.Count, i = 0;

                foreach (string Parameter in Parameters)
                {
                    writer.Write(Parameter);
                    i++;

                    if (i < count)
                        writer.Write(",");
                }
            }
            // With no options the emitted call is ctl.jqzoom({} ), an empty options object.
            writer.Write("} );");
            
            // Bindings are attached only after jqzoom has been called on the element.
            if (BindingEvents != null && BindingEvents.Count > 0)
            {
                foreach (string Event in BindingEvents)
                {
                    writer.Write("ctl.bind(" + Event + ");");
                }
            }

            writer.Write("</script>");
        }

        protected override void OnInit(EventArgs e)
        {
            // The resource name must match the WebResource attribute declared in this file, and
            // the stylesheet must be embedded in the assembly under that name.
            string CssUrl = Page.ClientScript.GetWebResourceUrl(GetType(), "jQueryDotNet.Extras.css.jqzoom.css");
            string CssLink = String.Format("<link type=\"text/css\" href=\"{0}\" rel=\"Stylesheet\" />", ResolveUrl(CssUrl));
            // Needs a head element with runat=server: without one Page.Header is null and this
            // line throws.
            Page.Header.Controls.Add(new LiteralControl(CssLink));

            base.OnInit(e);
        }

        #endregion
    }
}
