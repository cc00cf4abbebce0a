/*
 * Loads one job-collection record for editing or deletes it, driven by the id and Action query
 * values. On first load it fills two dropdowns with a placeholder and tree items, then either
 * preselects the record's category (edit) or deletes the row (del). Button1_Click only rejects the
 * placeholder choice, runs the matching permission check and shows a completion message; it writes
 * nothing to the database.
 */
using System;

namespace BrivaNor.Admin
{
    public partial class Admin_Collection_JL : Class1
    {
        Code.Admin CA = new Code.Admin();
        public string _JobClass;
        public string session,pid;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            // Page_Load runs before Button1_Click on a postback, so this field is already set when
            // the click handler checks permissions.
            session = Request.Cookies["AdminUser"]["name"];
            if (!IsPostBack)
            {
                // The "-1" placeholder is the value Button1_Click rejects as no category chosen.
                coll_ddl.Items.Add(new System.Web.UI.WebControls.ListItem("请选择", "-1"));
                MyListDDLTree(0, "JobTree", coll_ddl);
                coll_from.Items.Add(new System.Web.UI.WebControls.ListItem("请选择", "-1"));
                MyListDDLTree(0, "FromTree", coll_from);

                if (!string.IsNullOrEmpty(q("id")))
                {
                    pid = q("id").ToString();
                    if (q("Action") == "edit")
                    {
                        // A true result from Exists_Purview is treated as denial, so the page
                        // stops after NoPurview.
                        if (CA.Exists_Purview(session, "07"))
                        {
                            NoPurview();
                            return;
                        }

                        // Takes Rows[0] directly, so an id with no matching row throws instead of
                        // leaving the dropdown unselected.
                        System.Data.DataRow dr = MyDataSet("select * from collection where id=" + ToId(pid), "collection").Tables[0].Rows[0];
                        coll_ddl.SelectedValue = dr["article_class"].ToString();
                    }
                    if (q("Action") == "del")
                    {
                        if (CA.Exists_Purview(session, "08"))
                        {
                            NoPurview();
                            return;
                        }
                        // The delete shows no message and sets no redirect; the page then renders
                        // as usual.
                        MysqlExecute("delete from collection where id='" + ToId(pid) + "'");
                    }
                }
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (coll_ddl.SelectedValue == "-1")
            {
                JsWindows("请选择职位采集归属分类", "");
                return;
            }
            if (q("Action") == "edit")
            {
                if (CA.Exists_Purview(session, "07"))
                {
                    NoPurview();
                    return;
                }
                JsWindows("修改完成", "Admin_Collection.aspx");
            }
            else
            {
                if (CA.Exists_Purview(session, "06"))
                {
                    NoPurview();
                    return;
                }
                JsWindows("添加完成", "Admin_Collection.aspx");
            }
        }
        /// <summary>
        /// Yields 0 for missing or non-numeric text, e.g. "12a" gives 0, so bad input becomes id 0
        /// rather than an exception.
        /// </summary>
        private static int ToId(string value)
        {
            int id;
            int.TryParse(value, out id);
            return id;
        }
    }
}
