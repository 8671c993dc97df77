/*
 * Renders a slider as an empty div whose id is the control's ClientID, followed by an inline
 * script that turns that div into a jQuery UI slider once the document is ready. Every setting is
 * kept in ViewState, so it survives postbacks, and each getter returns a default when nothing is
 * stored. Render reads each property and writes it into the options object only when it differs
 * from that getter default. A single flag joins the written options with commas.
 */
using System;
using System.Text;
using System.Globalization;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.ComponentModel;

namespace jQueryDotNetLib.Controls
{
    [ToolboxData("<{0}:Slider runat=server />")]
    public class Slider: WebControl
    {
        #region Properties
        #region Design Time Properties
        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue("")]
        public string Values
        {
            // Written verbatim after "values: ", so it must already be a JavaScript expression.
            // For example, "[20, 80]" produces values: [20, 80]. The empty default means no values
            // option is written.
            get { return (ViewState["Values"] == null) ? "" : (String)ViewState["Values"]; }
            set { ViewState["Values"] = value; }
        }

        [Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public double Value
        {
            // The setter stores a double, so this cast matches what was stored. The default of 0
            // is also the value Render treats as unset, so an explicit Value of 0 never reaches
            // the script.
            get { return (ViewState["Value"] == null) ? 0 : (double)ViewState["Value"]; }
            set { ViewState["Value"] = value; }
        }

        [Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public bool Animate
        {
            get { return (ViewState["Animate"] == null) ? false : (bool)ViewState["Animate"]; }
            set { ViewState["Animate"] = value; }
        }

        [Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public double Max
        {
            // Render compares against this same default of 100, so a Max of exactly 100 is never
            // written and the option is left to the client plugin.
            get { return (ViewState["Max"] == null) ? 100 : (double)ViewState["Max"]; }
            set { ViewState["Max"] = value; }
        }

        [Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public double Min
        {
            get { return (ViewState["Min"] == null) ? 0 : (double)ViewState["Min"]; }
            set { ViewState["Min"] = value; }
        }

        [Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public string Orientation
        {
            // Render writes this inside single quotes, so supply a bare word such as vertical. The
            // "auto" default is compared as a string and is never written.
            get { return (ViewState["Orientation"] == null) ? "auto" : (String)ViewState["Orientation"]; }
            set { ViewState["Orientation"] = value; }
        }

        [Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public string Range
        {
            // Written raw, not quoted. "true" gives range: true, while a string setting has to
            // carry its own quotes, for example "'min'".
            get { return (ViewState["Range"] == null) ? "false" : (String)ViewState["Range"]; }
            set { ViewState["Range"] = value; }
        }

        [Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public int Step
        {
            // Only a step other than 1 is written. Concatenating the int gives digits with no
            // fractional part.
            get { return (ViewState["Step"] == null) ? 1 : (int)ViewState["Step"]; }
            set { ViewState["Step"] = value; }
        }

        [Bindable(true), Category("Client Events"), DefaultValue(""), Localizable(true)]
        public string OnClientChange
        {
            // The text becomes the body of function(event, ui), so it can refer to event and ui.
            // The same holds for the other three client event properties.
            get { return (ViewState["OnClientChange"] == null) ? "" : (String)ViewState["OnClientChange"]; }
            set { ViewState["OnClientChange"] = value; }
        }

        [Bindable(true), Category("Client Events"), DefaultValue(""), Localizable(true)]
        public string OnClientStart
        {
            get { return (ViewState["OnClientStart"] == null) ? "" : (String)ViewState["OnClientStart"]; }
            set { ViewState["OnClientStart"] = value; }
        }

        [Bindable(true), Category("Client Events"), DefaultValue(""), Localizable(true)]
        public string OnClientSlide
        {
            get { return (ViewState["OnClientSlide"] == null) ? "" : (String)ViewState["OnClientSlide"]; }
            set { ViewState["OnClientSlide"] = value; }
        }

        [Bindable(true), Category("Client Events"), DefaultValue(""), Localizable(true)]
        public string OnClientStop
        {
            get { return (ViewState["OnClientStop"] == null) ? "" : (String)ViewState["OnClientStop"]; }
            set { ViewState["OnClientStop"] = value; }
        }
        #endregion
        #endregion

        /// <summary>
        /// The base rendering is not invoked, so the output is exactly the div and script assembled
        /// below.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // The whole markup is built in memory and handed to the writer in one call at the end.
            StringBuilder s = new StringBuilder();

            // This id is what the script's "#" + ClientID selector matches, so the div and the
            // script must use the same ClientID.
            s.Append("<div id=" + ClientID + "></div>");

            s.Append("<script type=\"text/javascript\">");
            // The ready callback receives jQuery as $, so $ inside it is jQuery.
            s.Append("jQuery(document).ready(function($) { var ctl = $(\"#" + ClientID + "\"); ctl.slider( { ");

            // Stays false until the first option is written. Each later option prepends a comma
            // only when it is true, so the list never starts or ends with a comma. For example,
            // with only OnClientSlide and Max = 50 set, the output is "slide: function(event, ui)
            // {…},max: 50".
            bool addComma = false;

            if (OnClientStart != "")
            {
                s.Append("start: function(event, ui) {" + OnClientStart + "}");
                addComma = true;
            }

            if (OnClientSlide != "")
            {
                if (addComma)
                    s.Append(",");
                s.Append("slide: function(event, ui) {" + OnClientSlide + "}");
                addComma = true;
            }

            if (OnClientChange != "")
            {
                if (addComma)
                    s.Append(",");
                s.Append("change: function(event, ui) {" + OnClientChange + "}");
                addComma = true;
            }

            if (OnClientStop != "")
            {
                if (addComma)
                    s.Append(",");
                s.Append("stop: function(event, ui) {" + OnClientStop + "}");
                addComma = true;
            }

            if (Value != 0)
            {
                if (addComma)
                    s.Append(",");
                // Invariant formatting keeps the decimal point a dot. 2.5 is written as "2.5" even
                // under a culture that would print "2,5", which JavaScript would read as two
                // separate values.
                s.Append("value: " + Value.ToString(CultureInfo.InvariantCulture));
                addComma = true;
            }

            if (Values != "")
            {
                if (addComma)
                    s.Append(",");
                s.Append("values: " + Values);
                addComma = true;
            }

            if (Animate)
            {
                if (addComma)
                    s.Append(",");
                s.Append("animate: true");
                addComma = true;
            }

            if (Max != 100)
            {
                if (addComma)
                    s.Append(",");
                s.Append("max: " + Max.ToString(CultureInfo.InvariantCulture));
                addComma = true;
            }

            if (Min != 0)
            {
                if (addComma)
                    s.Append(",");
                s.Append("min: " + Min.ToString(CultureInfo.InvariantCulture));
                addComma = true;
            }

            if (Orientation != "auto")
            {
                if (addComma)
                    s.Append(",");
                s.Append("orientation: '" + Orientation + "'");
                addComma = true;
            }

            if (Range != "false")
            {
                if (addComma)
                    s.Append(",");
                s.Append("range: " + Range);
                addComma = true;
            }

            if (Step != 1)
            {
                if (addComma)
                    s.Append(",");
                s.Append("step: " + Step);
                addComma = true;
            }

            // Closes the options object and the slider call. The next line closes the ready
            // callback.
            s.Append("} ); ");

            s.Append("});");

            s.Append("</script>");

            writer.Write(s.ToString());
        }
    }
}
