/*
 * Backs an admin page for WillJob rows shown as resumes. Page_Load checks purview codes and runs
 * any single-row Action from the query string (status change, edit form or delete). Without an
 * early return it builds a paged list filtered by status type, sex and the admin's region. The
 * list URL is stored in Session["url"], and the status action, delete, save and batch buttons
 * return there. The batch handlers act on ticked rows whose ids Page_Load has already read into
 * s_check, since the page lifecycle runs Page_Load before any click handler. ToSafeId and
 * ToSafeIdList reduce ids to integers for the SQL built on this page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BrivaNor.Code;
using ClassLibrary1;

namespace BrivaNor.Admin.Person
{
    public partial class Resume : ClassLibrary1.ActionPage
    {
        /// <summary>
        /// Raw value of the checkbox form field; several ticked boxes of that name post as one
        /// comma-joined string such as "4,9", which ToSafeIdList filters.
        /// </summary>
        private string s_check;
        private string session;
        /// <summary>
        /// Region value from AdminLoginBll.Region; "-1" leaves the list unfiltered, and any other
        /// value is read as a comma-separated list of city ids.
        /// </summary>
        private string Pruview;
        /// <summary>
        /// Extra WHERE fragment for the region; it stays null when Pruview is "-1", and
        /// concatenating null adds nothing to the condition.
        /// </summary>
        private string c_sql;
        private BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        /// <summary>
        /// Filter options as value/label pairs, rebuilt on every Page_Load; the values line up with
        /// the cases of the type and sex switches below, where an empty value falls to the default.
        /// </summary>
        public List<ClassLibrary1.strClass.dhClass> dh = new List<ClassLibrary1.strClass.dhClass>();
        public List<ClassLibrary1.strClass.dhClass> sex = new List<ClassLibrary1.strClass.dhClass>();

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            dh.Add(new ClassLibrary1.strClass.dhClass("", "所有简历"));
            dh.Add(new ClassLibrary1.strClass.dhClass("1", "申请推荐"));
            dh.Add(new ClassLibrary1.strClass.dhClass("2", "推荐中"));
            dh.Add(new ClassLibrary1.strClass.dhClass("0", "未申请推荐"));

            sex.Add(new ClassLibrary1.strClass.dhClass("", "所有"));
            sex.Add(new ClassLibrary1.strClass.dhClass("b", "男"));
            sex.Add(new ClassLibrary1.strClass.dhClass("g", "女"));

            s_check = Request["checkbox"];
            Pruview = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"]["name"]);

            session = Request.Cookies["AdminUser"].Values["name"];
            // Three purview gates in order: the page code, then the edit/status code, then the
            // delete code. Each true result ends the request through NoPurview before any data
            // changes.
            if (CA.Exists_Purview(session, "09"))
            {
                NoPurview();
                return;
            }

            if ((q("Action") == "Edit" || q("Action") == "status") && CA.Exists_Purview(session, "10"))
            {
                NoPurview();
                return;
            }

            if (q("Action") == "Del" && CA.Exists_Purview(session, "11"))
            {
                NoPurview();
                return;
            }
            //申请推荐
            if (q("Action") == "status")
            {
                // sure=1 sets the resume to Recommend; any other value, including none, sets it
                // back to None. Convert.ToInt32 throws on a non-numeric id.
                if (q("sure") == "1")
                {
                    BrivaNor.BLL.Person.Resumes.ChangeStatus(Convert.ToInt32(q("id")),BrivaNor.Model.Person.Resume.Enums.ResumeStatus.Recommend);
                }
                else
                {
                    BrivaNor.BLL.Person.Resumes.ChangeStatus(Convert.ToInt32(q("id")), BrivaNor.Model.Person.Resume.Enums.ResumeStatus.None);
                }
                
                // Session["url"] is set only at the end of a list render; if no list was shown in
                // this session it is null and ToString throws.
                JsWindows("审核完成。", Session["url"].ToString());
            }
            if (q("Action") == "Edit")
            {
                Manage.Visible = false;
                // ToSafeId turns a bad id into 0, so Read finds nothing; the finally block closes
                // the reader even if a SelectedValue assignment throws.
                System.Data.SqlClient.SqlDataReader dr = MyDataReader("select * from WillJob where id =" + ToSafeId(q("id")));
                try
                {
                if (dr.Read())
                {
                    // Placeholder items and tree options are added on every request, while saved
                    // values are selected only on first load, so a postback keeps the admin's
                    // choices.
                    DropDownList2.Items.Add(new System.Web.UI.WebControls.ListItem("请选择", "-1"));
                    MyListDDLTree(0, "FromTree", DropDownList2);
                    DropDownList3.Items.Add(new System.Web.UI.WebControls.ListItem("请选择", "-1"));
                    MyListDDLTree(0, "JobTree", DropDownList3);
                    if (!IsPostBack)
                    {
                        DropDownList1.SelectedValue = dr["Jobtype"].ToString();
                        DropDownList2.SelectedValue = dr["JobFrom"].ToString();
                        DropDownList3.SelectedValue = dr["JobPost"].ToString();
                        DropDownList4.SelectedValue = dr["JobMoney"].ToString();
                        TextBox1.Text = dr["JobAsk"].ToString();
                        TextBox2.Text = dr["Jobelcet"].ToString();
                    }
                }
                }
                finally
                {
                    dr.Close();
                    dr.Dispose();
                }
                Add.Visible = true;
                // Returning here skips the list, so the page shows only the edit form and
                // Session["url"] still points at the previous list.
                return;
            }
            if (q("Action") == "Del")
            {
                // Deletion goes through the business layer; Convert.ToInt32 throws on a
                // non-numeric id rather than mapping it to 0.
                BrivaNor.BLL.Person.Resumes.Delete(Convert.ToInt32(q("id")));
                Response.Redirect(Session["url"].ToString());
            }
            if (Pruview != "-1")
            {
                // Example: a Pruview of "3, 7,x" becomes " and r.WorkCityID in (3,7)".
                c_sql = " and r.WorkCityID in (" + ToSafeIdList(Pruview) + ")";
            }

            int PageSize = 30;
            int currentPage = Convert.ToInt32(Request.QueryString["Page"]);
            int totalItems;
            int totalPages;
            string condition;
            string type = q("type");

            // type 1 or 2 filters on that status; anything else, including the 0 and empty
            // options, only requires status to be non-null.
            switch (type)
            {
                case "1":
                    condition = "r.status=" + 1;
                    break;
                case "2":
                    condition = "r.status=" + 2;
                    break;
                default:
                    condition = "r.status is not null";
                    break;
            }
            string sexType = q("sex");
            // sex b or g adds a match on the stored sex text, and other values leave the condition
            // unchanged. Example: type=1, sex=g and Pruview "3,7" give "r.status=1 and p.sex='女'
            // and r.WorkCityID in (3,7)".
            switch (sexType)
            {
                case "b":
                    condition += " and p.sex='男'";
                    break;
                case "g":
                    condition += " and p.sex='女'";
                    break;
                default:
                    condition = condition + "";
                    break;
            }
            // Left joins keep resumes whose person or job row is missing, with isnull turning the
            // gaps into empty strings; rows come newest id first, 30 per page.
            System.Data.DataView myDataView = Paginator.MyExecutePage(
                                    "r.*,isnull(p.sex,'') as Sex,isnull(p.realname,'') as realname,isnull(jt.name,'') as Postname",
                                    "WillJob r left join Person_Basemeans p on p.pname=r.pname left join JobTree jt on jt.id=r.JobID",
                                    condition + c_sql, "r.id", "r.id desc", currentPage, PageSize, out totalItems, out totalPages).DefaultView;

            RP1.DataSource = myDataView;
            RP1.DataBind();

            paging.InnerHtml = Paginator.wzPagination(currentPage, totalPages, totalItems);
            // Stores the full list URL, including filters and page, so later actions and saves
            // return to the same view.
            Session["url"] = Request.Url.ToString();
        }
        /// <summary>
        /// Called from data-binding expressions for the current row: Eval reads the integer status,
        /// which is cast to ResumeStatus and turned into its description by EnumHelper.
        /// </summary>
        public string statusBind() {
            BrivaNor.Model.Person.Resume.Enums.ResumeStatus status = (BrivaNor.Model.Person.Resume.Enums.ResumeStatus)Convert.ToInt32(Eval("status"));
            return BrivaNor.BLL.CommonFunction.Data.EnumHelper.GetEnumDescription(status);
        }

        /// <summary>
        /// Same pattern for the jobtype column, cast to the JobType enum.
        /// </summary>
        public string JobTypeBind() {
            BrivaNor.Model.Dictionary.Enums.JobType status = (BrivaNor.Model.Dictionary.Enums.JobType)Convert.ToInt32(Eval("jobtype"));
            return BrivaNor.BLL.CommonFunction.Data.EnumHelper.GetEnumDescription(status);
        }

        #region  事件
        protected void Button1_Click(object sender, EventArgs e)
        {
            string id = q("id");
            // If no other item is chosen, SelectedItem.Value keeps the -1 placeholder, and that
            // value is written as is.
            string jobtype = DropDownList1.SelectedItem.Value;
            string jobfrom = DropDownList2.SelectedItem.Value;
            string jobpost = DropDownList3.SelectedItem.Value;
            string jobmoney = DropDownList4.SelectedItem.Value;
            string jobask = MyFormatstr(TextBox1.Text);
            string jobelcet = MyFormatstr(TextBox2.Text);
            string sql = "update WillJob set Jobtype='" + jobtype + "',JobFrom='" + jobfrom + "',JobPost='" + jobpost + "',JobMoney='" + jobmoney + "',JobAsk='" + jobask + "',Jobelcet='" + jobelcet + "' where id='" + ToSafeId(id) + "'";
            MysqlExecute(sql);
            JsWindows("修改成功", Session["url"].ToString());
        }

        protected void searchButton_Click(object sender, EventArgs e)
        {
            // URL-encodes the text so spaces and ampersands survive the query string to
            // ResumeSearch.aspx.
            Response.Redirect("ResumeSearch.aspx?search=" + Server.UrlEncode(searchText.Text));
        }

        protected void ungent_Yes_Click(object sender, EventArgs e)
        {
            // Page_Load checks this code only for the Edit and status actions, so the handler
            // checks it again; session was filled in Page_Load, which runs first.
            if (CA.Exists_Purview(session, "10"))
            {
                NoPurview();
                return;
            }

            // An empty or all-invalid selection returns without touching the database; otherwise a
            // selection such as "4,9" sets the status of rows 4 and 9 in one statement.
            if (ToSafeIdList(s_check) == "") return;
            MysqlExecute("update WillJob set status=" + (int)BrivaNor.Model.Person.Resume.Enums.ResumeStatus.Recommend + " where id in (" + ToSafeIdList(s_check) + ")");
            JsWindows("操作成功", Session["url"].ToString());
        }

        protected void ungent_No_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "10"))
            {
                NoPurview();
                return;
            }
            if (ToSafeIdList(s_check) == "") return;
            // Same batch path as ungent_Yes_Click, but the status is set to the None value.
            MysqlExecute("update WillJob set status=" + (int)BrivaNor.Model.Person.Resume.Enums.ResumeStatus.None + " where id in (" + ToSafeIdList(s_check) + ")");
            JsWindows("操作成功", Session["url"].ToString());
        }

        protected void del_button_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "11"))
            {
                NoPurview();
                return;
            }
            if (ToSafeIdList(s_check) == "") return;
            // Deletes the ticked rows directly in SQL, unlike the single-row Del action, which
            // goes through Resumes.Delete.
            MysqlExecute("delete from WillJob where id in (" + ToSafeIdList(s_check) + ")");
            JsWindows("操作成功", Session["url"].ToString());
        }
        #endregion

        private static int ToSafeId(string value)
        {
            int id;
            int.TryParse(value, out id);
            return id;
        }

        /// <summary>
        /// Keeps only parts that parse as integers and rewrites them: "5, x,012" becomes "5,12".
        /// Null or empty input gives "", which callers use to skip the statement.
        /// </summary>
        private static string ToSafeIdList(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            List<string> ids = new List<string>();
            foreach (string part in value.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            return string.Join(",", ids.ToArray());
        }
    }
}
