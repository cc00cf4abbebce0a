/*
 * Lets the logged-in user add a message or edit one of their own. Action=Edit with an id selects
 * edit mode: FillData fills the title and content boxes on first load, and the submit handler
 * updates that row. Any other Action adds a new message under the current username. A script alert
 * reports each successful save.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor.School.Account
{
    public partial class AddMessage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on postbacks too, ahead of every read of the current username.
            BLL.School.Account.CheckLogin();
            if (!Page.IsPostBack)
            {
                FillData();
            }
        }
        #region 填充数据
        private void FillData()
        {

            if (Request.QueryString["Action"] == "Edit")
            {
                // Convert.ToInt32 gives 0 for a missing id and throws FormatException on
                // non-numeric text.
                int EditID = Convert.ToInt32(Request.QueryString["id"]);

                //当前用户
                string Username = BLL.School.Account.GetCurrentUserUsername();

                System.Data.DataRow dr = BLL.School.Message.Get(EditID, Username);

                // No row for this id and user leaves both boxes empty.
                if (dr != null)
                {
                    t_title.Text = dr["sl_title"].ToString();
                    t_content.Text = dr["sl_Content"].ToString();
                }
            }
        }
        #endregion
        protected void btn_submit_Click(object sender, EventArgs e)
        {
            string title = t_title.Text;
            string Content = t_content.Text;
            if (Request.QueryString["Action"] == "Edit")
            {
                int editid = Convert.ToInt32(Request.QueryString["id"]);

                //当前用户
                string Username = BLL.School.Account.GetCurrentUserUsername();

                // Update runs only when the id and username fetch a row; otherwise nothing is
                // saved and no alert is shown.
                if (BLL.School.Message.Get(editid, Username) != null)
                {
                    BLL.School.Message.Update(editid, title, Content);

                    //提示信息已经修改
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "校园活动信息已经修改");
                }
            }
            else
            {

                 //当前用户
                string Username = BLL.School.Account.GetCurrentUserUsername();
                BLL.School.Message.Add(Username, title, Content);

                //提示信息已经发布
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "校园活动信息已经发布");
            }
        }
    }
}
