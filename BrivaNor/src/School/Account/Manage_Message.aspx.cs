/*
 * Lists the current account's campus messages in rp_data. With Action=Del in the query string, it
 * deletes the message with the given id for the current username before the list is bound.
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
    public class Manage_Message : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav2;
        protected BrivaNor.UC.Common.HotPosts HotPosts1;
        protected LeftMenu LeftMenu1;
        protected System.Web.UI.WebControls.Repeater rp_data;

        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.School.Account.CheckLogin();
            string schoolFullName = BrivaNor.BLL.School.Account.GetCurrentUserUsername();
            // Converted on every request even when not deleting; a missing id becomes 0.
            int id = Convert.ToInt32(Request.QueryString["id"]);

            // The delete runs on postbacks too whenever the query string still says Del. On the
            // first request, the list is bound after the delete.
            if (Request.QueryString["Action"] == "Del")
            {
                BrivaNor.BLL.School.Message.Delete(id, schoolFullName);
                Js.RichJsWindows(this, "校园活动信息已经删除");
            }
       
            if(!this.Page.IsPostBack)
            {
                rp_data.DataSource = BrivaNor.BLL.School.Message.List(schoolFullName);
                rp_data.DataBind();
            }
        }
    }
}
