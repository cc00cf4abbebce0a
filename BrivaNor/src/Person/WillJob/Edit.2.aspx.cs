/*
 * Edit page: after the login check, the first request passes the "id" query value to the UC_Edit
 * control as ResumeID, and a failed conversion shows an alert pointing to "/person".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.Person.WillJob
{
    public partial class Edit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Person.Account.CheckLogin();
            if (!Page.IsPostBack)
            {
                try
                {
                    // Convert.ToInt32 returns 0 for a missing (null) id, so only non-numeric text
                    // reaches the catch.
                    UC_Edit1.ResumeID = Convert.ToInt32(Request.QueryString["id"]);
                }
                catch (Exception)
                {
                    Js.JsWindows("简历不存在！", "/person");
                    // Stops the rest of the page from running once the alert script is queued.
                    Response.End();
                }

            }

        }
    }
}
