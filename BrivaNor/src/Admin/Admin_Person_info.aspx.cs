/*
 * Admin page for WillJob rows that lists them in pages filtered by status and sex, edits one row's
 * job fields, changes status for one or many rows, and deletes them. Page_Load checks the login
 * and purview codes, then branches on q("Action"). Edit fills the form, Del removes one row,
 * status flips one row, and anything else builds the filtered list and saves the URL in
 * Session["url"]. The button handlers repeat the purview checks and go back to that saved URL. Ids
 * reach SQL text only after passing through SafeId or IsIdList.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Text.RegularExpressions;
using ClassLibrary1;

namespace BrivaNor.Admin
{
    public class Admin_Person_info : Class1
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected TextBox searchText;
        protected Button searchButton;
        protected Panel Manage;
        protected Repeater RP1;
        protected Button status_Yes;
        protected Button status_No;
        protected Button del_button;
        protected System.Web.UI.HtmlControls.HtmlGenericControl paging;
        protected Panel Add;
        protected DropDownList DropDownList1;
        protected DropDownList DropDownList2;
        protected DropDownList DropDownList3;
        protected DropDownList DropDownList4;
        protected TextBox TextBox1;
        protected TextBox TextBox2;
        protected Button Button1;
        protected Label Label1;
        private BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        /// <summary>
        /// s_check is the posted checkbox list for the bulk buttons. session is the admin name from
        /// the AdminUser cookie, used for every purview check. Pruview is the region value. c_sql
        /// is the extra JobFrom filter; it is left null when Pruview is "-1", and a null
        /// concatenates as empty text.
        /// </summary>
        private string s_check, session, Pruview, c_sql;
        /// <summary>
        /// Both lists are rebuilt on every load, and the first entry of each has an empty value for
        /// "all". The values "1"/"2" match the q("type") cases and "b"/"g" match the q("sex") cases
        /// below.
        /// </summary>
        public List<ClassLibrary1.strClass.dhClass> dh = new List<ClassLibrary1.strClass.dhClass>(), sex = new List<ClassLibrary1.strClass.dhClass>();

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            dh.Add(new ClassLibrary1.strClass.dhClass("", "所有简历意向"));
            dh.Add(new ClassLibrary1.strClass.dhClass("1", "申请推荐意向"));
            dh.Add(new ClassLibrary1.strClass.dhClass("2", "意向推荐中"));
            sex.Add(new ClassLibrary1.strClass.dhClass("", "所有"));
            sex.Add(new ClassLibrary1.strClass.dhClass("b", "男"));
            sex.Add(new ClassLibrary1.strClass.dhClass("g", "女"));
            s_check = Request["checkbox"];
            Pruview = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"]["name"]);
            session = Request.Cookies["AdminUser"].Values["name"];
            // A true result from Exists_Purview leads to NoPurview and an early return. Code "09"
            // guards the whole page, "10" guards edits and status changes, and "11" guards
            // deletes.
            if (CA.Exists_Purview(session, "09"))
            { NoPurview(); return; }
            if (q("Action") == "Edit")
                if (CA.Exists_Purview(session, "10"))
                { NoPurview(); return; }
            if (q("Action") == "Del")
                if (CA.Exists_Purview(session, "11"))
                { NoPurview(); return; }
            if (q("Action") == "status")
            {
                if (CA.Exists_Purview(session, "10"))
                { NoPurview(); return; }
                // A q("sure") of "1" sets one status text, and any other value sets the other.
                // SafeId turns a bad id into "0", which matches no row.
                if (q("sure") == "1") MysqlExecute("update WillJob set status='意向推荐中' where id='" + SafeId() + "'");
                else MysqlExecute("update WillJob set status='推荐意向' where id='" + SafeId() + "'");
                // Session["url"] is stored by the listing branch, so this returns the admin to the
                // last list view of the session.
                JsWindows("审核完成。", Session["url"].ToString());
            }
            if (q("Action") == "Edit")
            {
                Manage.Visible = false;
                using (SqlDataReader dr = MyDataReader("select * from WillJob where id =" + SafeId()))
                {
                    if (dr.Read())
                    {

                        // Items are added before SelectedValue is set because assigning a value
                        // that no item has throws.
                        DropDownList2.Items.Add(new ListItem("请选择", "-1"));
                        MyListDDLTree(0, "FromTree", DropDownList2);
                        DropDownList3.Items.Add(new ListItem("请选择", "-1"));
                        MyListDDLTree(0, "JobTree", DropDownList3);
                        // The form is filled from the row only on the first request, so on a
                        // postback Button1_Click reads what the admin typed.
                        if (!IsPostBack)
                        {
                            this.DropDownList1.SelectedValue = dr["Jobtype"].ToString();
                            this.DropDownList2.SelectedValue = dr["JobFrom"].ToString();
                            this.DropDownList3.SelectedValue = dr["JobPost"].ToString();
                            this.DropDownList4.SelectedValue = dr["JobMoney"].ToString();
                            this.TextBox1.Text = dr["JobAsk"].ToString();
                            this.TextBox2.Text = dr["Jobelcet"].ToString();
                        }
                    }
                }
                Add.Visible = true;
            }
            else if (q("Action") == "Del")
            {
                string k = SafeId();
                DataRow dr = MyDataSet("select pname from WillJob where id=" + k, "tb11").Tables["tb11"].Rows[0];
                // The pname is read first and its quotes are doubled, so the delete requires both
                // the name and the id to match.
                string srt = dr[0].ToString().Replace("'", "''");
                MysqlExecute("delete from [WillJob] where pname='" + srt + "' and id =" + k);
                Response.Redirect(Session["url"].ToString());
            }
            else
            {
                // For any Pruview other than "-1", a digit list such as "3,5" becomes " and
                // JobFrom in (3,5)", and any other text becomes " and 1=0", which makes the list
                // empty.
                if (Pruview != "-1") { c_sql = IsIdList(Pruview) ? " and JobFrom in (" + Pruview + ")" : " and 1=0"; }
                int pagesize = 30, page_count, recordscount;
                int page = Convert.ToInt32(Request.QueryString["Page"]);
                string select_sql;
                // The filters combine. For example, type=2&sex=g gives "status='意向推荐中' and
                // psex='女'". An unknown type falls back to any non-empty status, and an unknown
                // sex adds nothing.
                switch (q("type"))
                {
                    case "1": select_sql = "status='意向申请中'"; break;
                    case "2": select_sql = "status='意向推荐中'"; break;
                    default: select_sql = "status<>''"; break;
                }
                switch (q("sex"))
                {
                    case "b": select_sql += " and psex='男'"; break;
                    case "g": select_sql += " and psex='女'"; break;
                }
                // Here the out arguments come in the order recordscount then page_count, and
                // wzPagination takes page, page_count, recordscount.
                RP1.DataSource = Paginator.MyExecutePage("*", "willjob", select_sql + c_sql, "id", "id desc", page, pagesize, out recordscount, out page_count).DefaultView;
                RP1.DataBind();
                paging.InnerHtml = Paginator.wzPagination(page, page_count, recordscount);
                // The URL is saved after binding so edits, status changes and deletes can return
                // to this exact filtered page.
                Session["url"] = Request.Url.ToString();
            }
        }
        private string SafeId()
        {
            int id;
            // Returns the parsed integer as text, or "0" when q("id") is missing or not a whole
            // integer; for example, "12abc" gives "0".
            return int.TryParse(q("id"), out id) ? id.ToString() : "0";
        }
        private static bool IsIdList(string value)
        {
            return value != null && Regex.IsMatch(value, @"^\s*\d+(\s*,\s*\d+)*\s*$");
        }
        /// <summary>
        /// Uses Eval, so it works only while the repeater is data binding. One status value gets
        /// brackets, the other gets strong tags, and any other value passes through unchanged.
        /// </summary>
        public string statusBind()
        {
            string s = this.Eval("status").ToString();
            if (s == "意向申请中") return "【意向申请中】";
            else if (s == "意向推荐中") return "<strong>意向推荐中</strong>";
            else return this.Eval("status").ToString();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The row id comes from the query string through SafeId, so the form must post back to
            // the Edit URL that carried the id.
            string sqlstr, _id = SafeId(), ddl1 = DropDownList1.SelectedItem.Value, ddl2 = DropDownList2.SelectedItem.Value, ddl3 = DropDownList3.SelectedItem.Value, ddl4 = DropDownList4.SelectedItem.Value, tb1 = MyFormatstr(TextBox1.Text), tb2 = MyFormatstr(TextBox2.Text);
            sqlstr = "update WillJob set Jobtype='" + ddl1 + "',JobFrom='" + ddl2 + "',JobPost='" + ddl3 + "',JobMoney='" + ddl4 + "',JobAsk='" + tb1 + "',Jobelcet='" + tb2 + "' where id='" + _id + "'";
            MysqlExecute(sqlstr);
            JsWindows("修改成功", Session["url"].ToString());
        }
        protected void searchButton_Click(object sender, EventArgs e)
        {
            // The search text is URL-encoded so spaces and symbols survive in the query string of
            // the other page.
            Response.Redirect("Admin_Person_info2.aspx?search=" + HttpUtility.UrlEncode(searchText.Text));
        }
        /// <summary>
        /// Uses the same code "10" as the single status change. With no valid ids ticked nothing is
        /// updated, but the message still shows.
        /// </summary>
        protected void ungent_Yes_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "10"))
            { NoPurview(); return; }
            if (IsIdList(s_check)) MysqlExecute("update WillJob set status='意向推荐中' where id in (" + s_check + ")");
            JsWindows("操作成功", Session["url"].ToString());
        }
        protected void ungent_No_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "10"))
            { NoPurview(); return; }
            if (IsIdList(s_check)) MysqlExecute("update WillJob set status='推荐意向' where id in (" + s_check + ")");
            JsWindows("操作成功", Session["url"].ToString());
        }
        /// <summary>
        /// Uses code "11" as the single delete does, and only touches ids that IsIdList accepts.
        /// </summary>
        protected void del_button_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "11"))
            { NoPurview(); return; }
            if (IsIdList(s_check)) MysqlExecute("delete from WillJob where id in (" + s_check + ")");
            JsWindows("操作成功", Session["url"].ToString());
        }
    }
}
