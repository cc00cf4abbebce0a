/*
 * Lists the logged-in user's graduate records in a repeater, first deleting one when the query
 * string has Action=Del and an id.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor.School.Account
{
    public partial class Manage_Student : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.School.Account.CheckLogin();

            //当前用户
            string Username = BLL.School.Account.GetCurrentUserUsername();


            // Parsed on every request, even without Action=Del; a missing id gives 0 and
            // non-numeric text throws.
            int delID = Convert.ToInt32(Request.QueryString["id"]);
            if (Request.QueryString["Action"] == "Del")
            {
                //删除毕业生信息
                BLL.School.Student.Delete(delID, Username);

                //提示信息已经删除
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "毕业生信息已经删除！");
            }

            // The delete precedes binding, so the listing on the same request reflects it.
            if (!Page.IsPostBack)
            {
                rp_data.DataSource = BLL.School.Student.List(Username);
                rp_data.DataBind();
            }
        }
    }
}
