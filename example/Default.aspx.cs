using System;
using System.Web;
using System.Web.UI;

public partial class Default : Page
{
    public static string ServerTime(HttpContext context)
    {
        return "Server time: " + DateTime.Now.ToString("T");
    }

    protected void PostBack_Click(object sender, EventArgs e)
    {
        posted.Text = "Posted back from the dialog";
    }
}
