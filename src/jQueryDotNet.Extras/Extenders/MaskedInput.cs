/*
 * Configures a client-side "mask" interaction for the elements picked by the base extender. The
 * mask pattern, an optional placeholder and an optional completion script are kept in ViewState.
 * Render turns them into script arguments and then hands off to the base render.
 */
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using jQueryDotNetLib.Extenders;

namespace jQueryDotNetLib.Extras.Extenders
{
    [ToolboxData("<{0}:MaskedInput Selector=\"\" runat=server />")]
    [ToolboxItem(true)]
    public class MaskedInput : BaseInteractionExtender
    {
        public MaskedInput()
        {
            Interaction = "mask";
        }
        [Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public string Mask
        {
            get
            {
                if (ViewState["Mask"] == null)
                    return "";

                return (string)ViewState["Mask"];
            }
            set
            {
                ViewState["Mask"] = value;
            }
        }
        [Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public string Placeholder
        {
            get
            {
                // An unset placeholder reads as empty, and Render then leaves the placeholder
                // option out.
                if (ViewState["Placeholder"] == null)
                    return "";

                return (string)ViewState["Placeholder"];
            }
            set
            {
                ViewState["Placeholder"] = value;
            }
        }
        [Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public string OnClientCompleted
        {
            get
            {
                if (ViewState["OnClientCompleted"] == null)
                    return "";

                return (string)ViewState["OnClientCompleted"];
            }
            set
            {
                ViewState["OnClientCompleted"] = value;
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // The mask is always passed as the single constructor argument,
            // JavaScript-string-encoded and wrapped in double quotes. A mask like 99/99 becomes
            // "99/99", and an unset mask becomes "".
            ConstructorParameters = "\"" + HttpUtility.JavaScriptStringEncode(Mask) + "\"";

            if (Placeholder != "")
                AddParameter("placeholder", "\"" + HttpUtility.JavaScriptStringEncode(Placeholder) + "\"");

            // The completion script is not encoded: its text becomes the body of an anonymous
            // function as is, so it must be valid JavaScript statements.
            if (OnClientCompleted != "")
                AddParameter("completed", "function() {" + OnClientCompleted + "}");

            base.Render(writer);
        }
    }
}
