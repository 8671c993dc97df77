/*
 * Rewrites selector strings by swapping each {ServerID} placeholder for the ClientID of the
 * matching server control, found by a depth-first search of a control tree. ResolveSelectors does
 * this work under a shared static lock. The two-collection overload searches a non-empty master
 * page collection in place of the page collection.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace jQueryDotNetLib
{
    public class Utility
    {
        /// <summary>
        /// Matches {ServerID} placeholders in selector strings.
        /// </summary>
        private static Regex selectorRegExp = new Regex(@"\{\w+\}", RegexOptions.Compiled);
        private static object _lock = new object();
     
        public static string ResolveSelectors(string SelectorString, ControlCollection ControlCollectionRoot)
        {
            lock (_lock)
            {
                // Replace all serverid with client id
                MatchCollection mc = selectorRegExp.Matches(SelectorString);

                foreach (Match match in mc)
                {
                    // Strips the surrounding braces, so "{btnSave}" yields "btnSave".
                    string ServerControlID = match.Value.Substring(1, match.Value.Length - 2);
                    Control control = FindControlRecursive( ControlCollectionRoot , ServerControlID);
                    // A placeholder with no matching control stays in the string unchanged.
                    if (control != null)
                    {
                        // Replace swaps every occurrence at once, so a repeated placeholder is
                        // resolved on its first match and later matches find nothing left to
                        // replace.
                        SelectorString = SelectorString.Replace(match.Value, control.ClientID);
                    }
                }
            }

            return SelectorString;
        }
        
        /// <summary>
        /// Finds a serverid for the specified control list.
        /// This recursion searches the master pages when they hold
        /// controls, otherwise the page.
        /// </summary>
        static Control FindControlRecursive(ControlCollection PageList, ControlCollection MasterPageList , string ServerID)
        {
            // The page list is searched only when the master list is null or empty; otherwise the
            // page list is never searched.
            if( MasterPageList != null && MasterPageList.Count > 0)
                return FindControlRecursive(MasterPageList, ServerID); 

            return FindControlRecursive(PageList, ServerID);
        }

        static Control FindControlRecursive(ControlCollection List, string ServerID)
        {
            Control control = null;

            if (List != null && List.Count > 0)
            {
                if (control == null)
                {
                    foreach (Control ctl in List)
                    {
                        // Each control is checked before its children are searched, so the first
                        // match in document order is returned.
                        if (ctl.ID == ServerID)
                        {
                            control = ctl;
                            break;
                        }

                        control = FindControlRecursive(ctl.Controls, ServerID);
                        if (control != null)
                            break;
                    }
                }
            }

            return control;
        }
    }
}
