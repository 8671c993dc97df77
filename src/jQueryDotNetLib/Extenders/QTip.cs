/*
 * Renders a qtip interaction for an associated control. The constructor sets the interaction name.
 * Three string properties keep their values in ViewState, so they persist across postbacks. Render
 * turns Content and Position into parameters and writes a style block, then calls base.Render.
 */
using System.ComponentModel;
using System.Web;
using System.Web.UI;

namespace jQueryDotNetLib.Extenders
{
    [ToolboxData("<{0}:QTip AssociatedControl=\"\" runat=server />")]
    public class QTip : BaseInteractionExtender
	{
	    public QTip()
	    {
            // Set in the constructor so the interaction name is in place before any property
            // access or render call.
            Interaction="qtip";
	    }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Content
        {
            get
            {
                // A missing ViewState entry yields an empty string rather than null, so Render can
                // concatenate it safely.
                if (this.ViewState["Content"] == null)
                    return "";
                return (string)this.ViewState["Content"];
            }
            set
            {
                this.ViewState["Content"] = value;  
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
                // An unset position falls back to "center", so Render always emits a non-empty
                // position parameter.
                if (this.ViewState["Position"] == null)
                    return "center";
                return (string)this.ViewState["Position"];
            }
            set
            {
                this.ViewState["Position"] = value;  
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
                // An empty value means the built-in wrapper style is used; see Render.
                if (this.ViewState["WrapperCSS"] == null)
                    return "";
                return (string)this.ViewState["WrapperCSS"];
            }
            set
            {
                this.ViewState["WrapperCSS"] = value;
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            AddParameter("content", "'" + HttpUtility.JavaScriptStringEncode(Content) + "'");
            // Position is wrapped in single quotes so it is passed as a string literal.
            AddParameter("position", "'" + Position + "'");
            writer.Write("<style type=\"text/css\">");

            // An empty WrapperCSS, the default, writes fixed rules for the wrapper div and its
            // inner div; any other value replaces those rules entirely.
            if(WrapperCSS=="")
            {
                writer.Write("div.qtip-wrapper {");
                writer.Write("z-index: 999;");
                writer.Write("text-align: center;");
                writer.Write("position: absolute;");
                writer.Write("font-size: .9em;");
                writer.Write("width: 250px;");
                writer.Write("background: transparent url(arrow.png) no-repeat scroll center bottom;");
                writer.Write("color: #fff;");
                writer.Write("padding-bottom: 5px;");
                writer.Write("display: none");
                writer.Write("}    ");

                writer.Write("div.qtip-wrapper div {");
                writer.Write("background: #333 none;");
                writer.Write("padding: 5px;");
                writer.Write("font: normal normal .9em/1em \"Arial\", verdana, sans-serif;");
                writer.Write("}");

                writer.Write("</style>");
            
            }
            else
            {
                // The custom text goes inside the style element exactly as given, so it must be
                // plain CSS rules without its own style tags.
                writer.Write(WrapperCSS);   
                writer.Write("</style>");
            }
            
            
            // Called last, so the style block comes before whatever the base class writes.
            base.Render(writer);
        }
	}
}
