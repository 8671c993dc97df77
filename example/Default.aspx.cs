/*
 * Code-behind for the example page: a static web method that returns the server's time, and a
 * postback handler that sets a label's text.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.UI;

public partial class Default : Page
{
    [WebMethod]
    public static string ServerTime(HttpContext context)
    {
        return "Server time: " + DateTime.Now.ToString("T");
    }

    protected void PostBack_Click(object sender, EventArgs e)
    {
        posted.Text = "Posted back from the dialog";
    }
}
