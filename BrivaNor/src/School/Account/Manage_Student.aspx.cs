/*
 * Lists the current account's graduate records in rp_data. With Action=Del in the query string, it
 * deletes the record with the given id for the current username before binding.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.School;

using BrivaNor.BLL.CommonFunction.WebPage;


namespace BrivaNor.School.Account
{
    public class Manage_Student : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav2;
        protected BrivaNor.UC.Common.HotPosts HotPosts1;
        protected LeftMenu LeftMenu1;
        protected System.Web.UI.WebControls.Repeater rp_data;

        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.School.Account.CheckLogin();
            string slname = BrivaNor.BLL.School.Account.GetCurrentUserUsername();
            // Converted on every request; a missing id becomes 0 and non-numeric text throws.
            int id = Convert.ToInt32(Request.QueryString["id"]);

            // The delete precedes the bind, so on the first request the list no longer shows the
            // deleted row.
            if (Request.QueryString["Action"] == "Del")
            {
                BrivaNor.BLL.School.Student.Delete(id, slname);
                Js.RichJsWindows(this, "毕业生信息已经删除！");
            }

            if (!this.Page.IsPostBack)
            {
                rp_data.DataSource = BrivaNor.BLL.School.Student.List(slname);
                rp_data.DataBind();
            }
        }
    }
}
