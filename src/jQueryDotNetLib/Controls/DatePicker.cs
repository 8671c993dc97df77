/*
 * Extends the ASP.NET TextBox so that, besides the text input itself, it emits a script block that
 * turns that input into a jQuery UI datepicker once the page's DOM is ready. Every datepicker
 * option is a property kept in ViewState under a key equal to its own name, so it survives
 * postbacks, and an unset key reads back as a fixed default. Render writes the input through the
 * base class. It then walks the properties in a fixed order and adds an option to the script
 * object only when the value differs from that default, joining entries with commas. Date-valued
 * options are formatted with a .NET pattern derived from DateFormat, which is why the DateFormat
 * step comes before MinDate, MaxDate and DefaultDate.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Globalization;

namespace jQueryDotNetLib.Controls
{
    /// <summary>
    /// The designer fills the {0} placeholder with the page's registered tag prefix when the
    /// control is dropped from the toolbox. The control keeps all TextBox behaviour and adds only
    /// the properties below and the script written in Render.
    /// </summary>
    [ToolboxData("<{0}:DatePicker runat=server />")]
    public class DatePicker : TextBox
    {

        #region jQuery UI Datepicker Properties
        /// <summary>
        /// Holds the text of a JavaScript function body, not a function name. Render wraps it as
        /// beforeShow: function(input) {...}, so the code can use the parameter input. An empty
        /// value means no handler is written.
        /// </summary>
        [Bindable(true),
        Category("Client Events"),
        DefaultValue(""),
        Localizable(true)]
        public string OnClientBeforeShow
        {
            // Every property in this region reads the same way: a missing ViewState entry yields
            // the default, here an empty string, which Render treats as unset, and a stored value
            // is cast back to the property's type.
            get
            {
                if (ViewState["OnClientBeforeShow"] == null)
                    return "";
                else
                    return (string)ViewState["OnClientBeforeShow"];
            }
            set
            {
                // Storing the value in ViewState rather than a field keeps it across postbacks.
                // Assigning the default still stores an entry, but Render compares against the
                // default, so the option is omitted either way.
                ViewState["OnClientBeforeShow"] = value;
            }
        }

        /// <summary>
        /// Function body for beforeShowDay, with the day being drawn exposed as date. Render adds
        /// no return statement, so the body must return its own result.
        /// </summary>
        [Bindable(true),
        Category("Client Events"),
        DefaultValue(""),
        Localizable(true)]
        public string OnClientBeforeShowDay
        {
            get
            {
                if (ViewState["OnClientBeforeShowDay"] == null)
                    return "";
                else
                    return (string)ViewState["OnClientBeforeShowDay"];
            }
            set
            {
                ViewState["OnClientBeforeShowDay"] = value;
            }
        }

        /// <summary>
        /// Function body for onChangeMonthYear. The wrapper declares a single parameter named date,
        /// so the body sees only the first argument under that name and can reach any others
        /// through the arguments object.
        /// </summary>
        [Bindable(true),
        Category("Client Events"),
        DefaultValue(""),
        Localizable(true)]
        public string OnClientOnChangeMonthYear
        {
            get
            {
                if (ViewState["OnClientOnChangeMonthYear"] == null)
                    return "";
                else
                    return (string)ViewState["OnClientOnChangeMonthYear"];
            }
            set
            {
                ViewState["OnClientOnChangeMonthYear"] = value;
            }
        }

        /// <summary>
        /// Function body for onClose, with the first argument available as date.
        /// </summary>
        [Bindable(true),
        Category("Client Events"),
        DefaultValue(""),
        Localizable(true)]
        public string OnClientOnClose
        {
            get
            {
                if (ViewState["OnClientOnClose"] == null)
                    return "";
                else
                    return (string)ViewState["OnClientOnClose"];
            }
            set
            {
                ViewState["OnClientOnClose"] = value;
            }
        }

        /// <summary>
        /// Function body for onSelect, with the selected text arriving as dateText.
        /// </summary>
        [Bindable(true),
        Category("Client Events"),
        DefaultValue(""),
        Localizable(true)]
        public string OnClientOnSelect
        {
            get
            {
                if (ViewState["OnClientOnSelect"] == null)
                    return "";
                else
                    return (string)ViewState["OnClientOnSelect"];
            }
            set
            {
                ViewState["OnClientOnSelect"] = value;
            }
        }

        /// <summary>
        /// Selector of another element that receives the date. Render places it between single
        /// quotes as is, without JavaScript encoding, so it is meant to be plain selector text such
        /// as #otherField.
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string AltField
        {
            get
            {
                if (ViewState["AltField"] == null)
                    return "";
                else
                    return (string)ViewState["AltField"];
            }
            set
            {
                ViewState["AltField"] = value;
            }
        }

        /// <summary>
        /// Format used for the alternate field, also written quoted and unencoded. It has no effect
        /// on the .NET pattern Render derives for MinDate, MaxDate and DefaultDate, which comes
        /// from DateFormat alone.
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string AltFormat
        {
            get
            {
                if (ViewState["AltFormat"] == null)
                    return "";
                else
                    return (string)ViewState["AltFormat"];
            }
            set
            {
                ViewState["AltFormat"] = value;
            }
        }

        /// <summary>
        /// Plain text shown after the input. Unlike the selector and format options, it goes
        /// through JavaScriptStringEncode, so quotes and backslashes in it are escaped before it is
        /// placed between single quotes.
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string AppendText
        {
            get
            {
                if (ViewState["AppendText"] == null)
                    return "";
                else
                    return (string)ViewState["AppendText"];
            }
            set
            {
                ViewState["AppendText"] = value;
            }
        }

        /// <summary>
        /// Image URL written quoted and unencoded, so it reaches the client exactly as given.
        /// Render emits it independently of ButtonImageOnly and ShowOn.
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string ButtonImage
        {
            get
            {
                if (ViewState["ButtonImage"] == null)
                    return "";
                else
                    return (string)ViewState["ButtonImage"];
            }
            set
            {
                ViewState["ButtonImage"] = value;
            }
        }

        /// <summary>
        /// Emitted only as buttonImageOnly: true. The default of false is left to the datepicker.
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public bool ButtonImageOnly
        {
            get
            {
                if (ViewState["ButtonImageOnly"] == null)
                    return false;
                else
                    return (bool)ViewState["ButtonImageOnly"];
            }
            set
            {
                ViewState["ButtonImageOnly"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string ButtonText
        {
            get
            {
                if (ViewState["ButtonText"] == null)
                    return "";
                else
                    return (string)ViewState["ButtonText"];
            }
            set
            {
                ViewState["ButtonText"] = value;
            }
        }

        /// <summary>
        /// As with every bool option here except ConstrainInput, only true is written, because
        /// false is both this getter's default and the value Render skips.
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public bool ChangeMonth
        {
            get
            {
                if (ViewState["ChangeMonth"] == null)
                    return false;
                else
                    return (bool)ViewState["ChangeMonth"];
            }
            set
            {
                ViewState["ChangeMonth"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public bool ChangeYear
        {
            get
            {
                if (ViewState["ChangeYear"] == null)
                    return false;
                else
                    return (bool)ViewState["ChangeYear"];
            }
            set
            {
                ViewState["ChangeYear"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string CloseText
        {
            get
            {
                if (ViewState["CloseText"] == null)
                    return "";
                else
                    return (string)ViewState["CloseText"];
            }
            set
            {
                ViewState["CloseText"] = value;
            }
        }

        /// <summary>
        /// This is the one bool option whose default is true.
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public bool ConstrainInput
        {
            get
            {
                // Because an unset value reads as true, Render writes constrainInput: false only
                // after the property has been set to false.
                if (ViewState["ConstrainInput"] == null)
                    return true;
                else
                    return (bool)ViewState["ConstrainInput"];
            }
            set
            {
                ViewState["ConstrainInput"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string CurrentText
        {
            get
            {
                if (ViewState["CurrentText"] == null)
                    return "";
                else
                    return (string)ViewState["CurrentText"];
            }
            set
            {
                ViewState["CurrentText"] = value;
            }
        }

        /// <summary>
        /// A jQuery UI date format string. Besides sending it as dateFormat, Render converts it to
        /// a .NET pattern for formatting the min, max and default dates, so the dates it writes
        /// follow the same layout the client is told to use.
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string DateFormat
        {
            get
            {
                if (ViewState["DateFormat"] == null)
                    return "";
                else
                    return (string)ViewState["DateFormat"];
            }
            set
            {
                ViewState["DateFormat"] = value;
            }
        }

        /// <summary>
        /// Inserted as a raw JavaScript expression with no quotes, so it must already be an array
        /// literal such as ['Sun','Mon',...]; a bare list of names would produce invalid script.
        /// The same applies to DayNamesMin, DayNamesShort, MonthNames and MonthNamesShort.
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string DayNames
        {
            get
            {
                if (ViewState["DayNames"] == null)
                    return "";
                else
                    return (string)ViewState["DayNames"];
            }
            set
            {
                ViewState["DayNames"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string DayNamesMin
        {
            get
            {
                if (ViewState["DayNamesMin"] == null)
                    return "";
                else
                    return (string)ViewState["DayNamesMin"];
            }
            set
            {
                ViewState["DayNamesMin"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string DayNamesShort
        {
            get
            {
                if (ViewState["DayNamesShort"] == null)
                    return "";
                else
                    return (string)ViewState["DayNamesShort"];
            }
            set
            {
                ViewState["DayNamesShort"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public DateTime DefaultDate
        {
            get
            {
                // An unset value reads as the current time rather than a fixed sentinel. Render
                // compares by calendar day, so both an unset value and any value on today's date
                // leave defaultDate out.
                if (ViewState["DefaultDate"] == null)
                    return DateTime.Now;
                else
                    return (DateTime)ViewState["DefaultDate"];
            }
            set
            {
                ViewState["DefaultDate"] = value;
            }
        }

        /// <summary>
        /// Inserted raw, so a named speed needs its own quotes (for example 'fast'), while a number
        /// of milliseconds can be given bare.
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string Duration
        {
            get
            {
                if (ViewState["Duration"] == null)
                    return "";
                else
                    return (string)ViewState["Duration"];
            }
            set
            {
                ViewState["Duration"] = value;
            }
        }

        /// <summary>
        /// Index of the first weekday column. Zero, the getter's default, is never written, so only
        /// non-zero values reach the client.
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public int FirstDay
        {
            get
            {
                if (ViewState["FirstDay"] == null)
                    return 0;
                else
                    return (int)ViewState["FirstDay"];
            }
            set
            {
                ViewState["FirstDay"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public bool GotoCurrent
        {
            get
            {
                if (ViewState["GotoCurrent"] == null)
                    return false;
                else
                    return (bool)ViewState["GotoCurrent"];
            }
            set
            {
                ViewState["GotoCurrent"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public bool HideIfNoPrevNext
        {
            get
            {
                if (ViewState["HideIfNoPrevNext"] == null)
                    return false;
                else
                    return (bool)ViewState["HideIfNoPrevNext"];
            }
            set
            {
                ViewState["HideIfNoPrevNext"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public bool IsRTL
        {
            get
            {
                if (ViewState["IsRTL"] == null)
                    return false;
                else
                    return (bool)ViewState["IsRTL"];
            }
            set
            {
                ViewState["IsRTL"] = value;
            }
        }

        /// <summary>
        /// DateTime.MaxValue marks "no upper bound", and Render writes maxDate only for any other
        /// value.
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public DateTime MaxDate
        {
            get
            {
                // An unset entry returns the same DateTime.MaxValue that Render tests for, so
                // unset and explicitly MaxValue behave identically.
                if (ViewState["MaxDate"] == null)
                    return DateTime.MaxValue;
                else
                    return (DateTime)ViewState["MaxDate"];
            }
            set
            {
                ViewState["MaxDate"] = value;
            }
        }

        /// <summary>
        /// Mirrors MaxDate, using DateTime.MinValue as the marker for "no lower bound".
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public DateTime MinDate
        {
            get
            {
                if (ViewState["MinDate"] == null)
                    return DateTime.MinValue;
                else
                    return (DateTime)ViewState["MinDate"];
            }
            set
            {
                ViewState["MinDate"] = value;
            }
        }

        /// <summary>
        /// Must be a raw array literal, like DayNames.
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string MonthNames
        {
            get
            {
                if (ViewState["MonthNames"] == null)
                    return "";
                else
                    return (string)ViewState["MonthNames"];
            }
            set
            {
                ViewState["MonthNames"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string MonthNamesShort
        {
            get
            {
                if (ViewState["MonthNamesShort"] == null)
                    return "";
                else
                    return (string)ViewState["MonthNamesShort"];
            }
            set
            {
                ViewState["MonthNamesShort"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public bool NavigationAsDateFormat
        {
            get
            {
                if (ViewState["NavigationAsDateFormat"] == null)
                    return false;
                else
                    return (bool)ViewState["NavigationAsDateFormat"];
            }
            set
            {
                ViewState["NavigationAsDateFormat"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string NextText
        {
            get
            {
                if (ViewState["NextText"] == null)
                    return "";
                else
                    return (string)ViewState["NextText"];
            }
            set
            {
                ViewState["NextText"] = value;
            }
        }

        /// <summary>
        /// Inserted as raw JavaScript, so either a number such as 2 or an array such as [2,3] can
        /// be given. An empty string omits the option.
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string NumberOfMonths
        {
            get
            {
                if (ViewState["NumberOfMonths"] == null)
                    return "";
                else
                    return (string)ViewState["NumberOfMonths"];
            }
            set
            {
                ViewState["NumberOfMonths"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string PrevText
        {
            get
            {
                if (ViewState["PrevText"] == null)
                    return "";
                else
                    return (string)ViewState["PrevText"];
            }
            set
            {
                ViewState["PrevText"] = value;
            }
        }

        /// <summary>
        /// Written between quotes, so the client always receives a string, for example '+10', even
        /// when a plain number is meant.
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string ShortYearCutoff
        {
            get
            {
                if (ViewState["ShortYearCutoff"] == null)
                    return "";
                else
                    return (string)ViewState["ShortYearCutoff"];
            }
            set
            {
                ViewState["ShortYearCutoff"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string ShowAnim
        {
            get
            {
                if (ViewState["ShowAnim"] == null)
                    return "";
                else
                    return (string)ViewState["ShowAnim"];
            }
            set
            {
                ViewState["ShowAnim"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public bool ShowButtonPanel
        {
            get
            {
                if (ViewState["ShowButtonPanel"] == null)
                    return false;
                else
                    return (bool)ViewState["ShowButtonPanel"];
            }
            set
            {
                ViewState["ShowButtonPanel"] = value;
            }
        }

        /// <summary>
        /// Position of the current month among several shown months. Zero is the default and is not
        /// written.
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public int ShowCurrentAtPos
        {
            get
            {
                if (ViewState["ShowCurrentAtPos"] == null)
                    return 0;
                else
                    return (int)ViewState["ShowCurrentAtPos"];
            }
            set
            {
                ViewState["ShowCurrentAtPos"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public bool ShowMonthAfterYear
        {
            get
            {
                if (ViewState["ShowMonthAfterYear"] == null)
                    return false;
                else
                    return (bool)ViewState["ShowMonthAfterYear"];
            }
            set
            {
                ViewState["ShowMonthAfterYear"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string ShowOn
        {
            get
            {
                if (ViewState["ShowOn"] == null)
                    return "";
                else
                    return (string)ViewState["ShowOn"];
            }
            set
            {
                ViewState["ShowOn"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string ShowOptions
        {
            get
            {
                if (ViewState["ShowOptions"] == null)
                    return "";
                else
                    return (string)ViewState["ShowOptions"];
            }
            set
            {
                ViewState["ShowOptions"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public bool ShowOtherMonths
        {
            get
            {
                if (ViewState["ShowOtherMonths"] == null)
                    return false;
                else
                    return (bool)ViewState["ShowOtherMonths"];
            }
            set
            {
                ViewState["ShowOtherMonths"] = value;
            }
        }

        /// <summary>
        /// The default here is 1 rather than 0.
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public int StepMonths
        {
            get
            {
                // This default of 1 matches the one value Render skips for stepMonths.
                if (ViewState["StepMonths"] == null)
                    return 1;
                else
                    return (int)ViewState["StepMonths"];
            }
            set
            {
                ViewState["StepMonths"] = value;
            }
        }

        /// <summary>
        /// A raw JavaScript expression, so the range must carry its own quotes, for example
        /// '-10:+10' including the single quotes. Without them the colon would break the generated
        /// object literal.
        /// </summary>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string YearRange
        {
            get
            {
                if (ViewState["YearRange"] == null)
                    return "";
                else
                    return (string)ViewState["YearRange"];
            }
            set
            {
                ViewState["YearRange"] = value;
            }
        }
        #endregion

        /// <summary>
        /// Writes the TextBox markup first, then a script element that runs on DOM ready. The
        /// script finds the input by ClientID and calls datepicker with an object literal built
        /// from the non-default properties. ClientID ties the script to the input element the base
        /// class has just written.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // Base rendering comes first so the input element precedes the script in the output.
            // The script still waits for document ready before looking the element up.
            base.Render(writer);

            // The whole script is assembled in memory and written in a single call at the end.
            StringBuilder sb = new StringBuilder();
            sb.Append("<script type=\"text/javascript\">");
            // jQuery(document).ready passes jQuery in as $, so the script works even when $
            // belongs to another library. The options object's opening brace is left open for the
            // entries below.
            sb.Append("jQuery(document).ready(function($) { var ctl = $(\"#" + this.ClientID + "\"); ctl.datepicker( { ");
            // Stays false until the first option is written. Each block below appends a comma only
            // when it is true, then sets it. For example, with only StepMonths 2 and IsRTL true,
            // the object reads { stepMonths: 2,isRTL: true}.
            bool needSep = false;

            #region datepicker properties
            // Options are checked in a fixed order, and each is written at most once. The order
            // affects only how the output looks, since the datepicker reads the object by key.
            if (OnClientBeforeShow != "")
            {
                if (needSep)
                    sb.Append(",");
                // The property text becomes the body between braces, so it must consist of
                // complete statements; it is neither quoted nor encoded.
                sb.Append("beforeShow: function(input) {" + OnClientBeforeShow + "}");
                needSep = true;
            }

            if (OnClientBeforeShowDay != "")
            {
                if (needSep)
                    sb.Append(",");
                // The parameter name date here is the only name the handler body can use for the
                // day being drawn.
                sb.Append("beforeShowDay: function(date) {" + OnClientBeforeShowDay + "}");
                needSep = true;
            }

            if (OnClientOnChangeMonthYear != "")
            {
                if (needSep)
                    sb.Append(",");
                // Only one parameter is declared, even for a callback that may receive more.
                sb.Append("onChangeMonthYear: function(date) {" + OnClientOnChangeMonthYear + "}");
                needSep = true;
            }

            if (OnClientOnClose != "")
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("onClose: function(date) {" + OnClientOnClose + "}");
                needSep = true;
            }

            if (OnClientOnSelect != "")
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("onSelect: function(dateText) {" + OnClientOnSelect + "}");
                needSep = true;
            }

            // The value is appended without quotes, as described for YearRange.
            if (YearRange != "")
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("yearRange: " + YearRange);
                needSep = true;
            }

            // Compared against the getter's default of 1, so setting 1 explicitly still omits the
            // option.
            if (StepMonths != 1)
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("stepMonths: " + StepMonths);
                needSep = true;
            }

            // Each bool block writes the literal true rather than the value, since it runs only
            // when the value is true.
            if (ShowOtherMonths != false)
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("showOtherMonths: true");
                needSep = true;
            }

            if (ShowOptions != "")
            {
                if (needSep)
                    sb.Append(",");
                // ShowOptions, ShowOn, ShowAnim and ShortYearCutoff are placed between single
                // quotes unencoded, so the client always receives them as strings.
                sb.Append("showOptions: '" + ShowOptions + "'");
                needSep = true;
            }

            if (ShowOn != "")
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("showOn: '" + ShowOn + "'");
                needSep = true;
            }

            if (ShowMonthAfterYear != false)
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("showMonthAfterYear: true");
                needSep = true;
            }

            if (ShowCurrentAtPos != 0)
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("showCurrentAtPos: " + ShowCurrentAtPos);
                needSep = true;
            }

            if (ShowButtonPanel != false)
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("showButtonPanel: true");
                needSep = true;
            }

            if (ShowAnim != "")
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("showAnim: '" + ShowAnim + "'");
                needSep = true;
            }

            if (ShortYearCutoff != "")
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("shortYearCutoff: '" + ShortYearCutoff + "'");
                needSep = true;
            }

            if (PrevText != "")
            {
                if (needSep)
                    sb.Append(",");
                // Display labels such as this one pass through JavaScriptStringEncode, so a quote
                // or backslash in the label is escaped and does not end the string early.
                sb.Append("prevText: '" + HttpUtility.JavaScriptStringEncode(PrevText) + "'");
                needSep = true;
            }

            if (NumberOfMonths != "")
            {
                if (needSep)
                    sb.Append(",");
                // Written raw, unlike the label options around it, as described for
                // NumberOfMonths.
                sb.Append("numberOfMonths: " + NumberOfMonths);
                needSep = true;
            }

            if (NextText != "")
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("nextText: '" + HttpUtility.JavaScriptStringEncode(NextText) + "'");
                needSep = true;
            }

            if (NavigationAsDateFormat != false)
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("navigationAsDateFormat: true");
                needSep = true;
            }

            if (IsRTL != false)
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("isRTL: true");
                needSep = true;
            }

            if (HideIfNoPrevNext != false)
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("hideIfNoPrevNext: true");
                needSep = true;
            }

            if (GotoCurrent != false)
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("gotoCurrent: true");
                needSep = true;
            }

            if (FirstDay != 0)
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("firstDay: " + FirstDay);
                needSep = true;
            }

            if (Duration != "")
            {
                if (needSep)
                    sb.Append(",");
                // Written raw, so a named speed must include its own quotes.
                sb.Append("duration: " + Duration);
                needSep = true;
            }

            if (CurrentText != "")
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("currentText: '" + HttpUtility.JavaScriptStringEncode(CurrentText) + "'");
                needSep = true;
            }

            // An inverted test: this block runs only when ConstrainInput is false.
            if (ConstrainInput != true)
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("constrainInput: false");
                needSep = true;
            }

            if (CloseText != "")
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("closeText: '" + HttpUtility.JavaScriptStringEncode(CloseText) + "'");
                needSep = true;
            }

            if (ChangeYear != false)
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("changeYear: true");
                needSep = true;
            }

            if (ChangeMonth != false)
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("changeMonth: true");
                needSep = true;
            }

            if (ButtonText != "")
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("buttonText: '" + HttpUtility.JavaScriptStringEncode(ButtonText) + "'");
                needSep = true;
            }

            if (ButtonImageOnly != false)
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("buttonImageOnly: true");
                needSep = true;
            }

            if (ButtonImage != "")
            {
                if (needSep)
                    sb.Append(",");
                // The URL goes between single quotes without encoding.
                sb.Append("buttonImage: '" + ButtonImage + "'");
                needSep = true;
            }

            if (AppendText != "")
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("appendText: '" + HttpUtility.JavaScriptStringEncode(AppendText) + "'");
                needSep = true;
            }

            if (AltFormat != "")
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("altFormat: '" + AltFormat + "'");
                needSep = true;
            }

            if (AltField != "")
            {
                if (needSep)
                    sb.Append(",");
                // The selector is written quoted and unencoded, like AltFormat above it.
                sb.Append("altField: '" + AltField + "'");
                needSep = true;
            }

            if (MonthNamesShort != "")
            {
                if (needSep)
                    sb.Append(",");
                // The five name lists are inserted as raw array literals, and an empty string
                // skips each one.
                sb.Append("monthNamesShort: " + MonthNamesShort);
                needSep = true;
            }

            if (MonthNames != "")
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("monthNames: " + MonthNames);
                needSep = true;
            }

            if (DayNamesShort != "")
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("dayNamesShort: " + DayNamesShort);
                needSep = true;
            }

            if (DayNamesMin != "")
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("dayNamesMin: " + DayNamesMin);
                needSep = true;
            }

            if (DayNames != "")
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("dayNames: " + DayNames);
                needSep = true;
            }

            // Fallback .NET pattern for the date options when DateFormat is empty. In that case
            // the dates are written in month/day/four-digit-year order and no dateFormat entry is
            // sent.
            string format = "MM/dd/yyyy";

            if (DateFormat != "")
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("dateFormat: '" + DateFormat + "'");
                needSep = true;
                // Maps the jQuery UI pattern to a .NET pattern with two text replacements. For
                // example, mm/dd/yy becomes MM/dd/yy and then MM/dd/yyyy, and dd-mm-yy becomes
                // dd-MM-yyyy. Only lowercase m and yy are changed; every other character passes
                // through unchanged.
                format = DateFormat.Replace("m", "M").Replace("yy", "yyyy"); //always use datepicker format;
            }

            if (MinDate != DateTime.MinValue)
            {
                if (needSep)
                    sb.Append(",");
                // InvariantCulture keeps a / in the pattern as a literal slash whatever the server
                // culture is. The .Date call drops any time of day before formatting.
                sb.Append("minDate: '" + MinDate.Date.ToString(format, CultureInfo.InvariantCulture) + "'");
                needSep = true;
            }

            if (MaxDate != DateTime.MaxValue)
            {
                if (needSep)
                    sb.Append(",");
                // Uses the same derived pattern and invariant formatting as minDate.
                sb.Append("maxDate: '" + MaxDate.Date.ToString(format, CultureInfo.InvariantCulture) + "'");
                needSep = true;
            }

            // Compared by day, so a DefaultDate on today's date is not sent even when set
            // explicitly.
            if (DefaultDate.Date != DateTime.Now.Date)
            {
                if (needSep)
                    sb.Append(",");
                sb.Append("defaultDate: '" + DefaultDate.Date.ToString(format, CultureInfo.InvariantCulture) + "'");
                needSep = true;
            }

            #endregion
            // Closes the options object, the datepicker call and the ready handler. With no
            // options set, the call reads ctl.datepicker( { } ) and the datepicker falls back to
            // its own defaults.
            sb.Append("} ); });");
            sb.Append("</script>");
            // The script is written after the base markup, as raw HTML through the same writer.
            writer.Write(sb.ToString());
        }
    }
}
