/*
 * Lets the logged-in school account publish a new campus activity message or edit an existing one.
 * Page_Load calls CheckLogin on every request. On the first request only, FillData pre-fills the
 * title and content when the query string has Action=Edit. btn_submit_Click reads the same query
 * string again: for Edit it updates the message only if a lookup by id and current username
 * returns a row, and otherwise it adds a new message under the current username.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.School;

namespace BrivaNor.School.Account
{
    public class AddMessage : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav2;
        protected BrivaNor.UC.Common.HotPosts HotPosts1;
        protected LeftMenu LeftMenu1;
        protected System.Web.UI.WebControls.TextBox t_title;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox t_content;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.LinkButton btn_submit;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs before any data is read, on postbacks as well as the first request.
            BrivaNor.BLL.School.Account.CheckLogin();

            // Filling only on the first request keeps the text the user typed from being
            // overwritten before btn_submit_Click reads it.
            if(!this.Page.IsPostBack)
            {
                FillData();
            }
        }

        /// <summary>
        /// 页面数据初始化
        /// </summary>
        private void FillData()
        {
            if (Request.QueryString["Action"] == "Edit")
            {
                // Convert.ToInt32 turns a missing id into 0 and throws FormatException for
                // non-numeric text.
                int id = Convert.ToInt32(Request.QueryString["id"]);
                string schoolFullName = BrivaNor.BLL.School.Account.GetCurrentUserUsername();
                // The lookup is keyed by both the id and the current username; a null row leaves
                // the boxes empty.
                DataRow dr = BrivaNor.BLL.School.Message.Get(id, schoolFullName);
                if (dr == null) return;
                t_title.Text = dr["sl_title"].ToString();
                t_content.Text = dr["sl_Content"].ToString();
            }
        }

        protected void btn_submit_Click(object sender, EventArgs e)
        {
            string t_title_value = t_title.Text;
            string t_content_value = t_content.Text;
            if (Request.QueryString["Action"] == "Edit")
            {

                int id = Convert.ToInt32(Request.QueryString["id"]);
                // The same id-and-username lookup guards the update; when it returns null, nothing
                // is saved and no message is shown.
                if (BrivaNor.BLL.School.Message.Get(id, BrivaNor.BLL.School.Account.GetCurrentUserUsername()) != null)
                {
                    BrivaNor.BLL.School.Message.Update(id, t_title_value, t_content_value);
                    Js.RichJsWindows(this, "校园活动信息已经修改");
                }
            }
            else
            {

                string schoolFullName = BrivaNor.BLL.School.Account.GetCurrentUserUsername();
                BrivaNor.BLL.School.Message.Add(schoolFullName, t_title_value, t_content_value);
                Js.RichJsWindows(this, "校园活动信息已经发布");
            }
        }

    }
}
