/*
 * Lists the logged-in user's messages in a repeater, first deleting one when the query string
 * carries Action=Del with an id.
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
    public partial class Manage_Message : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.School.Account.CheckLogin();

            //当前用户
            string Username = BLL.School.Account.GetCurrentUserUsername();

            //删除信息
            int delID = Convert.ToInt32(Request.QueryString["id"]);
            // The delete happens before binding so that the list built on the same request
            // reflects it.
            if (Request.QueryString["Action"] == "Del")
            {
                BLL.School.Message.Delete(delID, Username);
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "校园活动信息已经删除");
            }

            // On postbacks the repeater is not rebound and keeps its view-state contents.
            if (!Page.IsPostBack)
            {              
                rp_data.DataSource = BLL.School.Message.List(Username);
                rp_data.DataBind();
            }
        }
    }
}
