/*
 * Lists school messages 20 per page with a login-name filter, edits one message's title, content
 * and colour, and deletes single or checked messages. Action handling runs only on first load: Del
 * removes one row, Edit fills the edit panel, and any other value shows the list, which left-joins
 * base info so messages from accounts without it still appear. Button2_Click saves the edit form
 * and del_button_Click deletes the checked ids; both return to the URL stored in Session["url"] by
 * the last list view.
 */
using System;
using System.Collections.Generic;

namespace BrivaNor.Admin
{
    public partial class Admin_School_Message : Class1
    {
        Code.Admin CA = new Code.Admin();
        private string session, s_check;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"]["name"];
            // Read on every request, outside the postback test, because del_button_Click runs on a
            // postback and needs the checked ids.
            s_check = Request["checkbox"];
            // Nothing in this block runs on postback, so the list is not rebuilt and the cookie is
            // not refreshed then.
            if (!IsPostBack)
            {
                if (CA.Exists_Purview(session, "LookSchool") == true) { NoPurview(); return; }
                if (q("Action") == "Del")
                {
                    if (CA.Exists_Purview(session, "DelSchool") == true) { NoPurview(); return; }
                    int idd = ToId(q("id"));
                    MysqlExecute("delete from [School_Message] where id='" + idd + "'");
                    JsWindows("删除成功", Session["url"].ToString());
                }
                if (q("Action") == "Edit")
                {
                    EditMessage.Visible = true;
                    System.Data.DataTable editRows = MyDataSet("select * from School_Message where id='" + ToId(q("id")) + "'", "editTB").Tables[0];
                    // A missing row hides the panel and returns, so neither the form nor the list
                    // is shown.
                    if (editRows.Rows.Count == 0) { EditMessage.Visible = false; return; }
                    System.Data.DataRow editTB = editRows.Rows[0];
                    message_title.Text = editTB["sl_title"].ToString();
                    message_Content.Text = editTB["sl_Content"].ToString();
                    TitleColor.SelectedValue = editTB["sl_color"].ToString();
                }
                else
                {
                    int PageSize = 20, CurrentPage = Convert.ToInt32(Request.QueryString["Page"]), PageCount, RecordCount;
                    if (Request.Cookies["schoolRegkey"] != null)
                    {
                        // Always true here, since the enclosing block runs only on first load.
                        if (IsPostBack == false)
                        {
                            searchText.Text = Request.Cookies["schoolRegkey"]["keyText"];
                        }
                    }
                    if (Request.Cookies["schoolRegkey"] == null || Request.Cookies["schoolRegkey"]["keyText"] != searchText.Text)
                    {
                        System.Web.HttpCookie myKey = new System.Web.HttpCookie("schoolRegkey");
                        myKey["keyText"] = searchText.Text;
                        searchText.Text = myKey["keyText"];
                        myKey.Expires = System.DateTime.Now.AddMinutes(10);
                        Response.Cookies.Add(myKey);
                    }
                    Manage.Visible = true;
                    // The aliases t1id and t2id keep both ids apart; t2id is null when the account
                    // has no base-info row.
                    RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("t1.id t1id, t2.id t2id, t1.slname t1slname, sl_title, t2.slname t2slname, sl_time, sl_color",
                        "School_Message t1 left join School_Basemeans t2 on (t1.slname=t2.sllogname)", "t1.slname like '%" + searchText.Text.Replace("'", "''") + "%'", "t1.id", "t1.id desc", CurrentPage, PageSize, out RecordCount, out PageCount);
                    RP1.DataBind();
                    this.paging.InnerHtml = ClassLibrary1.Paginator.Pagination(CurrentPage, PageCount, RecordCount);
                    Session["url"] = (Request.Url).ToString();
                }
            }
        }
        protected void del_button_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "DelSchool") == true) { NoPurview(); return; }
            MysqlExecute("delete from School_Message where id in (" + ToIdList(s_check) + ")");
            // Redirects straight back without the message box the other handlers show.
            Response.Redirect(Session["url"].ToString());
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Saving is gated by the LookSchool code, the same one that gates viewing.
            if (CA.Exists_Purview(session, "LookSchool") == true) { NoPurview(); return; }
            int id = ToId(q("id"));
            // Title and content go through MyFormatstr, and the colour has quotes doubled, before
            // they are joined into the update.
            string title, content; title = MyFormatstr(message_title.Text.Trim()); content = MyFormatstr(message_Content.Text.Trim());
            string titleColor = TitleColor.SelectedValue.Replace("'", "''");
            MysqlExecute("update School_Message set sl_title='" + title + "',sl_Content='" + content + "',sl_color='" + titleColor + "' where id='" + id + "'");
            JsWindows("修改成功", Session["url"].ToString());
        }
        /// <summary>
        /// Bad or missing input becomes id 0 instead of an exception.
        /// </summary>
        private static int ToId(string value)
        {
            int id;
            int.TryParse(value, out id);
            return id;
        }
        /// <summary>
        /// Keeps only the parts that parse as int, e.g. "5,a,8" gives "5,8"; empty or all-invalid
        /// input gives "0" so the IN clause stays valid.
        /// </summary>
        private static string ToIdList(string value)
        {
            List<string> ids = new List<string>();
            if (!string.IsNullOrEmpty(value))
            {
                foreach (string part in value.Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim(), out id)) ids.Add(id.ToString());
                }
            }
            return ids.Count > 0 ? string.Join(",", ids) : "0";
        }
    }
}
