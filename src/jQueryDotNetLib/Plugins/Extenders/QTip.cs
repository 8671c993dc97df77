/*
 * Attaches the qtip plugin to AssociatedControl through BaseInteractionExtender. It passes Content
 * and Position as JavaScript-string-encoded parameters, and Position defaults to "center". It also
 * writes a style block: either a built-in wrapper style whose width comes from Width (default
 * 250), or the raw WrapperCSS text in its place.
 */
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using jQueryDotNetLib.Extenders;

namespace jQueryDotNetLib.Plugins.Extenders
{
    [ToolboxData("<{0}:QTip AssociatedControl=\"\" runat=server />")]
    public class QTip :  BaseInteractionExtender
    {
        public QTip()
        {
            Interaction = "qtip";
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Content
        {
            get
            {
                if (ViewState["Content"] == null)
                    return "";
                else
                    return (string)ViewState["Content"];
            }
            set
            {
                ViewState["Content"] = value;
            }
        }
        
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Position
        {
            get
            {
                if (ViewState["Position"] == null)
                    return "center";
                else
                    return (string)ViewState["Position"];
            }
            set
            {
                ViewState["Position"] = value;
            }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public int Width
        {
            get
            {
                if (ViewState["Width"] == null)
                    return 250;
                else
                    return (int)ViewState["Width"];
            }
            set
            {
                ViewState["Width"] = value;
            }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string WrapperCSS
        {
            get
            {
                if (ViewState["WrapperCSS"] == null)
                    return "";
                else
                    return (string)ViewState["WrapperCSS"];
            }
            set
            {
                ViewState["WrapperCSS"] = value;
            }
        }

   



        protected override void Render(HtmlTextWriter writer)
        {
            // JavaScriptStringEncode escapes quotes and backslashes so the text fits inside the
            // double-quoted literal. For example, He said "hi" becomes He said \"hi\".
            AddParameter("content", "\"" + HttpUtility.JavaScriptStringEncode(Content) + "\"");
            AddParameter("position", "\"" + HttpUtility.JavaScriptStringEncode(Position) + "\"");

            writer.Write("<style type=\"text/css\">");
            // Width only takes effect in the built-in style. When WrapperCSS is set, Width is
            // ignored and the text is written as is, so it must contain only CSS rules.
            if (WrapperCSS == "")
            {
                writer.Write("div.qtip-wrapper {");
                writer.Write("z-index: 999;");
                writer.Write("text-align: center;");
                writer.Write("position: absolute;");
                writer.Write("font-size: .9em;");
                // The default of 250 gives "width: 250px;".
                writer.Write("width: " + Width + "px;");
                // The image URL is relative, so it resolves against the page's own URL.
                writer.Write("background: transparent url(arrow.png) no-repeat scroll center bottom;");
                writer.Write("color: #fff;");
                writer.Write("padding-bottom: 5px;");
                writer.Write("display: none");
                writer.Write("}    ");
                writer.Write("div.qtip-wrapper div {");
                writer.Write("background: #333 none;");
                writer.Write("padding: 5px;");
                writer.Write("font: normal normal .9em/1em \"Arial\", verdana, sans-serif;");
                writer.Write("}</style>");
            }
            else
            {
                writer.Write(WrapperCSS);
                writer.Write("</style>");
            }

            // Runs after the parameters are added, so the content and position are included in the
            // base extender's output.
            base.Render(writer);
        }
    }
}
