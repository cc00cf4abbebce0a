/*
 * Drives the admin form for creating, editing and deleting job-scraping rules stored as rows of
 * the collection table. On first load, Page_Load fills the category, source and trade drop-downs.
 * When the query string carries an id it either copies that row into the text boxes (Action=edit)
 * or deletes the row (Action=del). On postback, Button1_Click reads the same boxes back and writes
 * them with an UPDATE or an INSERT. Every text value goes through SqlText before it is placed
 * inside a quoted SQL literal. Each action first checks a permission code through CA.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace BrivaNor.Admin
{
    ///<summary>
    /// -创建职位采集
    /// -修改职位采集
    ///<summary>
    public class Admin_Collection_Job : Class1
    {
        /// <summary>
        /// Code.Admin instance; its Exists_Purview is consulted with codes 06, 07 and 08 before
        /// inserting, editing and deleting.
        /// </summary>
        Code.Admin CA = new Code.Admin();
        public string _JobClass;
        /// <summary>
        /// Admin name from the AdminUser cookie, set in Page_Load so the click handler can pass it
        /// to Exists_Purview.
        /// </summary>
        public string session;
        /// <summary>
        /// Row id parsed in Page_Load; a new page instance is created per request, so on postback
        /// this is 0 and Button1_Click reads the id from the query string again.
        /// </summary>
        int pid;

        protected HtmlForm form1;
        protected TextBox PageName;
        protected DropDownList coll_ddl;
        protected DropDownList coll_from;
        protected DropDownList Trade_ddl;
        protected TextBox PageUrlAll;
        protected RadioButtonList Coding;
        protected TextBox TitleStart;
        protected TextBox TitleEnd;
        protected TextBox guolv;
        protected TextBox ContentS;
        protected TextBox ContentE;
        protected TextBox zeListHost;
        protected TextBox zwListS;
        protected TextBox zwListE;
        protected TextBox gzS;
        protected TextBox gzE;
        protected TextBox gzrsS;
        protected TextBox gzrsE;
        protected TextBox sexS;
        protected TextBox sexE;
        protected TextBox zyS;
        protected TextBox zyE;
        protected TextBox xlS;
        protected TextBox xlE;
        protected TextBox gzyearS;
        protected TextBox gzyearE;
        protected TextBox moneyS;
        protected TextBox moneyE;
        protected TextBox zwS;
        protected TextBox zwE;
        protected TextBox lxrS;
        protected TextBox lxrE;
        protected TextBox sjS;
        protected TextBox sjE;
        protected TextBox emailS;
        protected TextBox emailE;
        protected TextBox dizhiS;
        protected TextBox dizhiE;
        protected Button Button1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Runs on every request, postbacks included, so session is already filled when
            // Button1_Click runs after Page_Load.
            AdminLogin();
            session = Request.Cookies["AdminUser"].Values["name"];
            if (!IsPostBack) //第一次进入页面
            {
                // The "-1" placeholder goes in before MyListDDLTree appends the tree entries;
                // Button1_Click refuses to save while this value is selected.
                coll_ddl.Items.Add(new ListItem("请选择", "-1"));
                MyListDDLTree(0,"JobTree", coll_ddl);
                coll_from.Items.Add(new ListItem("请选择", "-1"));
                MyListDDLTree(0,"FromTree", coll_from);
                // Trade names serve as both text and value, so the saved article_name holds the
                // trade's name rather than an id.
                Trade_ddl.DataSource = MyDataSet("select * from TradeTree", "TradeTreeTable").Tables[0].DefaultView;
                Trade_ddl.DataTextField = "name";
                Trade_ddl.DataValueField = "name";
                Trade_ddl.DataBind(); //会员行业分类

                // Edit and delete are two separate checks on Action, so only a matching value does
                // anything; with no id the form stays empty for a new rule.
                if (!string.IsNullOrEmpty(q("id")))
                {
                    pid = int.Parse(q("id"));
                    if (q("Action") == "edit")
                    {
                        // When Exists_Purview returns true for code 07, NoPurview is shown and
                        // loading stops before any row is read.
                        if (CA.Exists_Purview(this.session, "07"))
                        {
                            this.NoPurview();
                            return;
                        }
                        // If no collection row has this id, Rows[0] throws, because the table
                        // comes back empty.
                        DataRow demo = MyDataSet("select * from collection where id=" + pid, "collection").Tables[0].Rows[0];
                        coll_ddl.SelectedValue = demo["article_class"].ToString();
                        // article_name is saved as "category text,trade name". Index [1] is the
                        // trade part, so a value with no comma throws, and the catch falls back to
                        // an empty selection.
                        try
                        {
                            if (demo["article_name"].ToString().Split(',')[1] != "")
                            {
                                Trade_ddl.SelectedValue = demo["article_name"].ToString().Split(',')[1];
                            }
                        }
                        catch
                        {
                            Trade_ddl.SelectedValue = "";
                        }
                        // The stored page name is "name- 采集职位归属：category", so only the text before
                        // the first '-' is put back. A name that itself holds a hyphen, such as
                        // "A-B", comes back as "A".
                        PageName.Text = demo["PageName"].ToString().Split('-')[0];

                        TitleStart.Text = demo["TitleStart"].ToString();
                        TitleEnd.Text = demo["TitleEnd"].ToString();
                        ContentS.Text = demo["bodyStart"].ToString();
                        ContentE.Text = demo["bodyEnd"].ToString();
                        guolv.Text = demo["replace"].ToString();

                        // Coding, coll_ddl and coll_from are restored by value, so the stored
                        // values must match items present in those lists.
                        Coding.SelectedValue = demo["Coding"].ToString();
                        PageUrlAll.Text = demo["PageUrl"].ToString();
                        coll_from.SelectedValue = demo["from_class"].ToString();

                        zeListHost.Text = demo["zwListHost"].ToString();
                        zwListS.Text = demo["zwListStart"].ToString();
                        zwListE.Text = demo["zwListEnd"].ToString();

                        gzS.Text = demo["zwStart"].ToString();
                        gzE.Text = demo["zwEnd"].ToString();
                        gzrsS.Text = demo["rsStart"].ToString();
                        gzrsE.Text = demo["rsEnd"].ToString();
                        sexS.Text = demo["sexStart"].ToString();
                        sexE.Text = demo["sexEnd"].ToString();
                        zyS.Text = demo["zyStart"].ToString();
                        zyE.Text = demo["zyEnd"].ToString();
                        xlS.Text = demo["xlStart"].ToString();
                        xlE.Text = demo["xlEnd"].ToString();
                        gzyearS.Text = demo["gzYearStart"].ToString();
                        gzyearE.Text = demo["gzYearEnd"].ToString();
                        moneyS.Text = demo["moneyStart"].ToString();
                        moneyE.Text = demo["moneyEnd"].ToString();
                        zwS.Text = demo["zwsmStart"].ToString();
                        zwE.Text = demo["zwsmEnd"].ToString();
                        lxrS.Text = demo["lxrStart"].ToString();
                        lxrE.Text = demo["lxrEnd"].ToString();
                        sjS.Text = demo["mobileStart"].ToString();
                        sjE.Text = demo["mobileEnd"].ToString();
                        emailS.Text = demo["emailStart"].ToString();
                        emailE.Text = demo["emailEnd"].ToString();
                        dizhiS.Text = demo["dizhiStart"].ToString();
                        dizhiE.Text = demo["dizhiEnd"].ToString();
                    }
                    // Delete happens during the GET itself, after the same drop-downs were filled;
                    // the page then renders the empty form.
                    if (q("Action") == "del")
                    {
                        // Code 08 guards deletion; a true result stops before the DELETE runs.
                        if (CA.Exists_Purview(this.session, "08"))
                        {
                            this.NoPurview();
                            return;
                        }
                        MysqlExecute("delete from collection where id='" + pid + "'");
                    }
                }
            }
        }
        protected void Button1_Click(object sender, System.EventArgs e)
        {
            // Rejects the placeholder added in Page_Load, so every saved rule has a real category.
            if (coll_ddl.SelectedValue == "-1")
            {
                JsWindows("请选择职位采集归属分类", "");
                return;
            }
            // Example: name "IT jobs" under category "Sales" becomes "IT jobs- 采集职位归属：Sales",
            // which Page_Load splits on '-' when editing.
            var fullname = this.PageName.Text + "- 采集职位归属：" + this.coll_ddl.SelectedItem.Text;
            // Edit or insert is decided from the query string of the postback URL, which still
            // carries the Action and id the form was opened with.
            if (q("Action") == "edit")
            {
                if (CA.Exists_Purview(this.session, "07"))
                {
                    this.NoPurview();
                    return;
                }
                // NumCount is the count of ';'-separated URLs: "a;b;c" gives 3, an empty box gives
                // 1, and "a;b;" gives 3 because the trailing empty piece counts. from_class is
                // written without quotes, so it is taken as the selected value's number. The id in
                // the WHERE clause has its quotes doubled like the other values.
                MysqlExecute("update collection set pagename='" + SqlText(fullname)
                    + "',pageurl='" + SqlText(PageUrlAll.Text)
                    + "',NumCount='" + PageUrlAll.Text.Split(';').Length
                    + "',TitleStart='" + SqlText(TitleStart.Text)
                    + "',TitleEnd='" + SqlText(TitleEnd.Text)
                    + "',BodyStart='" + SqlText(ContentS.Text)
                    + "',BodyEnd='" + SqlText(ContentE.Text)
                    + "',replace='" + SqlText(guolv.Text)
                    + "',Coding='" + SqlText(Coding.SelectedValue)
                    + "',article_class='" + SqlText(coll_ddl.SelectedValue) + "',article_name='" + SqlText(coll_ddl.SelectedItem.Text.Trim() + "," + Trade_ddl.SelectedValue) + "', from_class=" + coll_from.SelectedValue + ",from_name='" + SqlText(coll_from.SelectedItem.Text.Trim()) + "', zwListHost='" + SqlText(zeListHost.Text) + "',zwListStart='" + SqlText(zwListS.Text) + "',zwListEnd='" + SqlText(zwListE.Text)
                    + "',zwStart='" + SqlText(gzS.Text)
                    + "',zwEnd='" + SqlText(gzE.Text)
                    + "',rsStart='" + SqlText(gzrsS.Text)
                    + "',rsEnd='" + SqlText(gzrsE.Text)
                    + "',sexStart='" + SqlText(sexS.Text)
                    + "',sexEnd='" + SqlText(sexE.Text)
                    + "',zyStart='" + SqlText(zyS.Text)
                    + "',zyEnd='" + SqlText(zyE.Text)
                    + "',xlStart='" + SqlText(xlS.Text)
                    + "',xlEnd='" + SqlText(xlE.Text)
                    + "',gzYearStart='" + SqlText(gzyearS.Text)
                    + "',gzYearEnd='" + SqlText(gzyearE.Text)
                    + "',moneyStart='" + SqlText(moneyS.Text)
                    + "',moneyEnd='" + SqlText(moneyE.Text)
                    + "',zwsmStart='" + SqlText(zwS.Text)
                    + "',zwsmEnd='" + SqlText(zwE.Text)
                    + "',lxrStart='" + SqlText(lxrS.Text)
                    + "',lxrEnd='" + SqlText(lxrE.Text)
                    + "',mobileStart='" + SqlText(sjS.Text)
                    + "',mobileEnd='" + SqlText(sjE.Text)
                    + "',emailStart='" + SqlText(emailS.Text)
                    + "',emailEnd='" + SqlText(emailE.Text)
                    + "',dizhiStart='" + SqlText(dizhiS.Text)
                    + "',dizhiEnd='" + SqlText(dizhiE.Text) + "' where id='" + (q("id") ?? "").Replace("'", "''") + "'");
                // JsWindows shows the message and sends the browser back to the list page.
                JsWindows("修改完成", "Admin_Collection.aspx");

            }
            else
            {
                // Code 06 guards creation; a true result stops before the INSERT.
                if (CA.Exists_Purview(this.session, "06"))
                {
                    this.NoPurview();
                    return;
                }
                // Values are positional with no column list, so their order must match the
                // collection table's column order exactly. The second and fourth values are the
                // fixed literals 'company' and '0', and NumCount is worked out as in the update.
                MysqlExecute("insert into [collection] values ('" + SqlText(fullname) +
                      "','company','" + SqlText(PageUrlAll.Text) +
                      "','0','" + PageUrlAll.Text.Split(';').Length +
                      "','" + SqlText(TitleStart.Text) +
                      "','" + SqlText(TitleEnd.Text) +
                      "','" + SqlText(ContentS.Text) +
                      "','" + SqlText(ContentE.Text) +
                      "','" + SqlText(guolv.Text) +
                      "','" + SqlText(Coding.SelectedValue) +
                       "','" + SqlText(coll_ddl.SelectedValue) + "','" + SqlText(coll_ddl.SelectedItem.Text.Trim() + "," + Trade_ddl.SelectedValue) + "'," + coll_from.SelectedValue + ",'" + SqlText(coll_from.SelectedItem.Text.Trim()) + "','" + SqlText(zeListHost.Text) +
                      "','" + SqlText(zwListS.Text) +
                      "','" + SqlText(zwListE.Text) +
                      "','" + SqlText(gzS.Text) +
                      "','" + SqlText(gzE.Text) +
                      "','" + SqlText(gzrsS.Text) +
                      "','" + SqlText(gzrsE.Text) +
                      "','" + SqlText(sexS.Text) +
                      "','" + SqlText(sexE.Text) +
                      "','" + SqlText(zyS.Text) +
                      "','" + SqlText(zyE.Text) +
                      "','" + SqlText(xlS.Text) +
                      "','" + SqlText(xlE.Text) +
                      "','" + SqlText(gzyearS.Text) +
                      "','" + SqlText(gzyearE.Text) +
                      "','" + SqlText(moneyS.Text) +
                      "','" + SqlText(moneyE.Text) +
                      "','" + SqlText(zwS.Text) +
                      "','" + SqlText(zwE.Text) +
                      "','" + SqlText(lxrS.Text) +
                      "','" + SqlText(lxrE.Text) +
                      "','" + SqlText(sjS.Text) +
                      "','" + SqlText(sjE.Text) +
                      "','" + SqlText(emailS.Text) +
                      "','" + SqlText(emailE.Text) +
                      "','" + SqlText(dizhiS.Text) +
                      "','" + SqlText(dizhiE.Text) + "')");
                JsWindows("添加完成", "Admin_Collection.aspx");
            }
        }

        /// <summary>
        /// Makes text usable inside a single-quoted SQL literal: null becomes "", and O'Neil
        /// becomes O''Neil.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
    }
}
