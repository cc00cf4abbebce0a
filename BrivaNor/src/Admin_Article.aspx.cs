/*
 * Back-office page for news articles. Page_Load reads the admin cookie and picks a mode from the
 * Action and cA query values: the add or edit form, delete, static HTML generation, pinning, the
 * scroll flag, or the top notice editor. For any action other than Add or Edit it then fills the
 * paged article list, filtered by class and by the sources the admin may see. Button1_Click saves
 * the add or edit form, and the other handlers regenerate HTML files, delete checked rows, or move
 * to the list or search page. Session["url"] carries the page to return to between requests, and
 * SqlId, SqlText and SqlIdList shape input before it is joined into SQL text.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace BrivaNor
{
public partial class Admin_Admin_Article : ClassLibrary1.Class1
{
    DataSet ds = new DataSet();
    /// <summary>
    /// Class id used to filter the list; "0" means all classes and matches the "0" item added to
    /// DDL_Look.
    /// </summary>
    string Nextpage = "0";
    /// <summary>
    /// Rows shown per list page, passed to the paginator.
    /// </summary>
    int PageSize = 28;
    /// <summary>
    /// ToPage comes from the Page query value; RecordCount and PageCount are filled by the
    /// paginator and passed on to the pager HTML.
    /// </summary>
    int PageCount, RecordCount, ToPage = 1;
    Code.Admin CA = new Code.Admin();
    /// <summary>
    /// Holds "checked" or "" when the edit form loads so the markup can tick its checkboxes, and is
    /// reused in Button1_Click as the "1" or "0" written to the orders column.
    /// </summary>
    public string _top;
    public string _marquee;
    /// <summary>
    /// session is the login name from the AdminUser cookie; pruview is the region value for that
    /// login, where "-1" lifts the ArticleFrom filter in the list.
    /// </summary>
    string session, pruview;
    protected void Page_Load(object sender, EventArgs e)
    {
        // AdminLogin runs before the cookie is read so the later code can rely on the AdminUser
        // cookie.
        AdminLogin();
        session = Request.Cookies["AdminUser"]["name"];
        pruview = BrivaNor.BLL.System.AdminLoginBll.Region(session);
        // All modes run on the first GET only; postbacks go to the button handlers, which read the
        // state these branches left in the controls.
        if (!IsPostBack)
        {
            // Add_DDL is filled before any SelectedValue assignment below, so the values set for
            // Add and Edit have items to match.
            MyListDDLTree(0, "Article_Class", Add_DDL);
            #region 权限管理
            // When Exists_Purview returns true for the code tied to an action, NoPurview is shown
            // and loading stops before anything is read or changed.
            if (q("Action") == "Add")
            {
                if (CA.Exists_Purview(session, "02"))
                {
                    this.NoPurview();
                    return;
                }
            }        
            if (q("Action") == "Edit")
            {
                if (CA.Exists_Purview(session, "03"))
                {
                    this.NoPurview();
                    return;
                }
            }
            if (q("Action") == "Del")
            {
                if (CA.Exists_Purview(session, "04"))
                {
                    this.NoPurview();
                    return;
                }
            }
            #endregion
            // Add mode prefills the source with the site title, the time with now and the author
            // with the login name, and shows the form with class "2" selected.
            if (q("Action") == "Add")
            {
                Add_laiyuan.Text = Application["PageTitle"].ToString();
                Add_Time.Text = DateTime.Now.ToString();
                Add_User.Text = session;
                Add.Visible = true;
                Manage_Article.Visible = false;
                Add_DDL.SelectedValue = "2";

            }
            // Top notice mode shows the text of the first Fast_AD row of type 'top', or a default
            // line built from the host name. It does not return, so the list code below still runs
            // unless Action is Add or Edit.
            if (q("cA") == "Top")
            {
                top_GG.Visible = true;
                Add.Visible = false;
                Manage_Article.Visible = false;
                SqlDataReader sdr = MyDataReader("select top 1 [title] from [Fast_AD] where type='top'");
                if (sdr.Read())
                {
                    editor_GG.Value = sdr["title"].ToString();//读取编辑器中的文字
                }
                else
                {
                    editor_GG.Value = "欢迎您使用 <font color='#FFCC00'>" + Request.Url.Authority + " （人才招聘系统）</font> <a href='#'></a>";
                }
            }

            #region 修改
            // Edit mode loads the row into the form; SqlId turns a non-numeric id into "0", and
            // Rows[0] expects a row with that id to exist.
            if (q("Action") == "Edit")
            {
                Add.Visible = true;
                Manage_Article.Visible = false;
                Button1.Text = "修改";
                string id = SqlId(q("id"));
                DataRow dr = MyDataSet("select * from [Article_Content] where id=" + id, "bind1").Tables[0].Rows[0];
                Add_DDL.SelectedValue = dr["pid"].ToString();
                ArticleFrom.SelectedValue = dr["ArticleFrom"].ToString();
                TitleColor.Text = dr["TitleColor"].ToString();
                Add_Title.Text = dr["Title"].ToString();
                Add_User.Text = dr["UserName"].ToString();
                Add_laiyuan.Text = dr["ArticleGet"].ToString();
                // A stored value of "0" leaves the box unticked; any other value ticks it.
                _top = dr["orders"].ToString() == "0" ? "" : "checked";
                _marquee = dr["marquee"].ToString() == "0" ? "" : "checked";
                Add_Time.Text = dr["AddTime"].ToString();
                Article_Text.Value = dr["Content"].ToString();

            }
            #endregion

            #region 删除
            // Deletes the row and redirects to the plain list, so no later branch runs for this
            // request.
            if (q("Action") == "Del")
            {
                string id = SqlId(q("id"));
                MysqlExecute("delete from Article_Content where id=" + id);
                Response.Redirect("Admin_Article.aspx");
            }
            #endregion

            #region 生成HTML
            // Rebuilds the static page of one article through the Edit/CrHTML branch of CrHTML,
            // then falls through to the list.
            if (q("Action") == "CrHTML")
            {

                CrHTML("CrHTML", q("id"));
            }
            #endregion

            #region 置顶
            // Pins or unpins one article; the list sorts by orders desc, so a row with orders=1
            // appears above the others. The return URL depends on Session["url"] having been set
            // by an earlier list or form view.
            if (q("Action") == "orders")
            {
                if (CA.Exists_Purview(session, "03"))
                {
                    this.NoPurview();
                    return;
                }
                string id = SqlId(q("id"));
                string sql;
                if (q("sure") == "1")
                {

                    sql = "update [article_content] set [orders]=1 where id=" + id;

                }
                else
                {
                    sql = "update [article_content] set [orders]=0 where id=" + id;
                }
                MysqlExecute(sql);

                JsWindows("操作成功", Session["url"].ToString());
            }
            #endregion

            #region 设置滚动
            // Sets or clears the marquee flag the same way, storing the text '1' or '0'.
            if (q("Action") == "marquee")
            {
                if (CA.Exists_Purview(session, "03"))
                {
                    this.NoPurview();
                    return;
                }

                string id = SqlId(q("id"));
                if (q("sure") == "1")
                {
                    MysqlExecute("update [article_content] set [marquee] = '1' where id=" + id);
                }
                else
                {
                    MysqlExecute("update [article_content] set [marquee] = '0' where id=" + id);
                }
                JsWindows("操作成功", Session["url"].ToString());
            }
            #endregion

            #region 新闻类别
            // Remembers the referring page so a successful edit can return to it. The admin's
            // Purview string decides the source list. Without "-1" the list is locked to the text
            // before the first comma: "5,7," gives "5". This needs at least one comma in Purview.
            if (q("Action") == "Add" || q("Action") == "Edit")//如果是添加新闻和编辑新闻
            {
                Session["url"] = Convert.ToString(Request.UrlReferrer);
                DataRow dr = MyDataSet("select [Purview] from [Admin_Login] where LoginName='" + SqlText(session) + "'", "dqdrowtb").Tables[0].Rows[0];
                if (!dr[0].ToString().Contains("-1"))
                {
                    MyListDDLTree(0, "FromTree", ArticleFrom);
                    ArticleFrom.SelectedValue = dr[0].ToString().Substring(0, dr[0].ToString().IndexOf(','));
                    ArticleFrom.Enabled = false;
                }
                else
                {
                    // The "-1" home item is added first, so it heads the list above the source
                    // tree.
                    ArticleFrom.Items.Add(new ListItem("主页", "-1"));//添加主页端的新闻类别
                    MyListDDLTree(0, "FromTree", ArticleFrom);//读取所有前台新闻类别
                }
                // Stops here so the list code and its permission check do not run for the form
                // views.
                return;
            }
            #endregion
            #region 文章管理
            // Listing requires its own permission code even when no action is given.
            if (CA.Exists_Purview(session, "01"))
            {
                this.NoPurview();
                return;
            }
            DDL_Look.Items.Add(new ListItem("所有文章", "0"));
            MyListDDLTree(0, "Article_Class", DDL_Look);
            // A missing Page value converts to 0.
            ToPage = System.Convert.ToInt32(Request.QueryString["Page"]);//接收上级页面传递过来的值
            DDL_Look.SelectedValue = q("pid");
            if (string.IsNullOrEmpty(q("pid")))
            {
                Nextpage = "0";
            }
            else
            {
                Nextpage = q("pid");
            }
            DataRow dr1 = MyDataSet("select [Purview] from [Admin_Login] where LoginName='" + SqlText(session) + "'", "dqdrowtb").Tables[0].Rows[0];

            DataTable dt;
            // Four queries cover the two filters: class when Nextpage is not "0", and ArticleFrom
            // when pruview is not "-1". For example, pid=3 and pruview "4,9" give the filter
            // "Pid='3' and ArticleFrom in (4,9)". Every case sorts pinned rows first, then by
            // newest id.
            if (Nextpage == "0")
            {
                if (pruview == "-1")
                {
                    dt = ClassLibrary1.Paginator.MyExecutePage("*", "Article_Content", "id", "orders desc, id desc", ToPage, PageSize, out RecordCount, out PageCount);
                }
                else
                {
                    dt = ClassLibrary1.Paginator.MyExecutePage("*", "Article_Content", "ArticleFrom in (" + SqlIdList(pruview) + ")", "id", "orders desc, id desc", ToPage, PageSize, out RecordCount, out PageCount);
                }
            }
            else {
                if (pruview == "-1")
                {
                    dt = ClassLibrary1.Paginator.MyExecutePage("*", "Article_Content", "Pid='" + SqlText(Nextpage) + "'", "id", "orders desc, id desc", ToPage, PageSize, out RecordCount, out PageCount);
                }
                else
                {
                    dt = ClassLibrary1.Paginator.MyExecutePage("*", "Article_Content", "Pid='" + SqlText(Nextpage) + "' and ArticleFrom in (" + SqlIdList(pruview) + ")", "id", "orders desc, id desc", ToPage, PageSize, out RecordCount, out PageCount);
                }
            }
            Manage_News.DataSource = dt.DefaultView;
            Manage_News.DataBind();
            // int.Parse needs Nextpage to be numeric, so a non-numeric pid fails here.
            paging.InnerHtml = Code.Article_Class.Pagination_ArticleChild(ToPage, PageCount, RecordCount, int.Parse(Nextpage));
            #endregion
            // Saved so the pin, scroll and edit actions can send the admin back to this exact list
            // page.
            Session["url"] = Request.Url.ToString();
        }
    }
    /// <summary>
    /// 将编号转换为可安全用于SQL的数值
    /// </summary>
    private static string SqlId(string value)
    {
        // Anything int.TryParse rejects becomes "0": "42" stays "42", while "42;x" becomes "0".
        // Surrounding spaces are allowed, so " 7" gives "7".
        int number;
        return int.TryParse(value, out number) ? number.ToString() : "0";
    }
    /// <summary>
    /// 转义SQL字符串中的单引号
    /// </summary>
    private static string SqlText(string value)
    {
        // Doubles each quote, so O'Neil becomes O''Neil; null becomes an empty string.
        return value == null ? "" : value.Replace("'", "''");
    }
    /// <summary>
    /// 将逗号分隔的编号列表转换为可安全用于SQL的数值列表
    /// </summary>
    private static string SqlIdList(string value)
    {
        // Keeps only the parts that parse as integers: "3, x,12" gives "3,12". When nothing parses
        // it returns "0", so the IN list is never empty.
        List<string> ids = new List<string>();
        foreach (string part in (value ?? "").Split(','))
        {
            int number;
            if (int.TryParse(part.Trim(), out number))
            {
                ids.Add(number.ToString());
            }
        }
        return ids.Count == 0 ? "0" : string.Join(",", ids.ToArray());
    }
    /// <summary>
    /// Saves the top notice: it updates the existing type 'top' row in Fast_AD, or inserts one with
    /// positional values when none exists, then returns to the list.
    /// </summary>
    protected void top_GG_Button_Click(object sender, EventArgs e)
    {
        string sql;
        string content = MyFormatstr(editor_GG.Value);
        SqlDataReader sdr = MyDataReader("select top 1 [title] from [Fast_AD] where type='top'");
        if (sdr.Read())
        {
            sql = "update Fast_AD set title='" + content + "' where type='top'";
        }
        else
        {
            sql = "insert into Fast_AD values ('" + content + "','','" + SqlText(Request.Url.Authority) + "',getdate(),getdate(),'solrerex','top',getdate(),'0')";
        }
        MysqlExecute(sql);
        JsWindows("顶部公告操作成功", "Admin_Article.aspx");
    }
    /// <summary>
    /// Saves the add or edit form; which path runs is decided by the Action query value still on
    /// the posted URL.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        //置顶
        _top = Request["top_checkbox"] == null ? "0" : "1";
        // The scroll flag is reset to "0" on every save, including edits, so saving an article
        // clears it.
        _marquee = "0";
        
        #region 实行获取
        string pid = SqlText(Add_DDL.SelectedValue);
        string ArticleFrombasemeans = SqlText(ArticleFrom.SelectedValue);
        string ArticleFromName = SqlText(ArticleFrom.SelectedItem.Text.Trim());
        string title = MyFormatstr(Add_Title.Text);
        string titlecolor = SqlText(TitleColor.SelectedValue);
        string articlefrom = MyFormatstr(Add_laiyuan.Text);
        string author = MyFormatstr(Add_User.Text);
        string addtime = SqlText(Add_Time.Text);
        string content = MyFormatstr(Article_Text.Value);
        //文章简介
        string Summary = BLL.CommonFunction.Str.StrEncode.FormatStr(BLL.CommonFunction.Str.StrEncode.RemoveHtml(content.Trim()).Replace(" ", "").Trim());
        if(Summary.Length>200)
        {
            Summary = Summary.Substring(0,200);
        }
        //给文章添加一个页面路径
        string pageurlbase = Application["PageUrl"].ToString();
        // The static page name is taken from the current time to the second, for example
        // /HTML/News_20240101093015.html. An edit also gets a new name, and two saves in the same
        // second get the same one.
        string pageurl = "/HTML/News_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".html";



        #endregion

        #region 添加
        // Add refuses a title that already exists, using an exact match in a parameterised query.
        if (q("Action") == "Add")
        {
            System.Data.SqlClient.SqlParameter sql = new System.Data.SqlClient.SqlParameter("Title", title);
            System.Data.SqlClient.SqlDataReader dr = Code.DbHelper.ExecuteReader(System.Data.CommandType.Text, "select top 1 [title] from [Article_Content] where Title=@Title", sql);
            if (dr.Read())
            {
                JsWindows("该文章已经存在，请勿重复添加或修改标题。", "");
                dr.Close();
                return;
            }
            // An id of "1" on the add URL forces the article into class "1", whatever the dropdown
            // shows.
            if (q("id") == "1")
            {
                pid = "1";
            }

            // Values are positional, so their order must follow the column order of
            // Article_Content.
            string sql1 = "insert into [Article_Content] values ('" + pid + "','" + title + "','" + titlecolor + "','" + content + "','" + author + "','" + addtime + "','" + ArticleFrombasemeans + "','" + ArticleFromName + "','" + articlefrom + "','0','" + pageurl + "','" + _top + "' ,'" + _marquee + "','" + Summary + "','')";
           
            MysqlExecute(sql1);
            JsWindows("提交新闻成功！", "Admin_Article.aspx");
        }
        #endregion

        #region 修改
        if (q("Action") == "Edit")
        {
            string id = SqlId(q("id"));
            // An edit stamps AddTime with getdate() and ignores the time typed in Add_Time.
            string sql = "update [Article_Content] set [Title]='" + title + "',Pid='" + pid + "',TitleColor='" + titlecolor + "',Content='" + content + "',UserName='" + author + "',AddTime=getdate(),ArticleFrom='" + ArticleFrombasemeans + "',ArticleFromName='" + ArticleFromName + "',ArticleGet='" + articlefrom + "',AddHTMLUrl='" + pageurl + "',Summary='" + Summary + "',orders='"+_top+"'" + ",marquee='" + _marquee + "' where id=" + id;
            
            MysqlExecute(sql);

            JsWindows("修改新闻成功！", Session["url"].ToString());
        }
        #endregion
    }

    /// <summary>
    /// Builds a static HTML page for an article from NewsTemplate.htm. The $...$ placeholders are
    /// filled with the article's fields, a list of the 10 newest titles and a list of the 10 most
    /// viewed, and the result is written to the path stored in AddHTMLUrl. If the template cannot
    /// be read, nothing is written.
    /// </summary>
    public void CrHTML(string qAction, string id)
    {
        string TemplateContent = ""; //文章模板中的内容，主要传递给写HTML写方法用
        try
        {
                TemplateContent = Code.CreateHTML.ReaderTemplate_Article(Server.MapPath("../HTML/HTMLTemplate/NewsTemplate.htm"), qAction, id);
        }
        catch
        {
            JsWindows("读取模板失败，系统将不生成该HTML页面","");
            return;
        }
        // Add mode uses the row with the highest id, that is, the most recently inserted article.
        if (qAction == "Add")//添加
        {
            SqlDataReader sdrHTML = Code.DbHelper.ExecuteReader(System.Data.CommandType.Text, "select top 1 * from Article_Content order by id desc", null);
            if (sdrHTML.Read())
            {
                //替换各内容
                TemplateContent = TemplateContent.Replace("$title$", sdrHTML["title"].ToString());
                TemplateContent = TemplateContent.Replace("$PageName$", (string)Application["PageTitle"]);
                TemplateContent = TemplateContent.Replace("$artilc_user$", sdrHTML["username"].ToString());
                TemplateContent = TemplateContent.Replace("$article_lookcount$", sdrHTML["LookCount"].ToString());
                TemplateContent = TemplateContent.Replace("$article_Content$", sdrHTML["content"].ToString());

                TemplateContent = TemplateContent.Replace("$article_new$", sdrHTML["title"].ToString());
                TemplateContent = TemplateContent.Replace("$article_time$", sdrHTML["addtime"].ToString());

                //新闻动态列表
                string News = "";
                string strSql1 = "select top 10 * from [Article_Content] order by id desc";

                DataTable dt = MyDataSet(strSql1, "ECrHTML").Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    News += string.Format("·<a href=\"{0}\">{1}</a><br />", dt.Rows[i]["AddHTMLUrl"].ToString(), FormatLeft(dt.Rows[i]["Title"].ToString(), 15, 14));
                }
                TemplateContent = TemplateContent.Replace("$article_newlist$", News);
                //热点文章列表
                string News2 = "";
                string strSql2 = "select top 10 * from [Article_Content] order by LookCount desc";

                DataTable dt2 = MyDataSet(strSql2, "ECrHTML").Tables[0];
                for (int i = 0; i < dt2.Rows.Count; i++)
                {
                    News2 += string.Format("·<a href=\"{0}\">{1}</a><br />", dt2.Rows[i]["AddHTMLUrl"].ToString(), FormatLeft(dt2.Rows[i]["Title"].ToString(), 15, 14));
                }
                TemplateContent = TemplateContent.Replace("$article_hotlist$", News2);

                // The target path is read before the reader is closed, because the row fields are
                // not available afterwards.
                string str = sdrHTML["AddHTMLUrl"].ToString();
                sdrHTML.Close();
                //写HTML页面
                try
                {
                    Code.CreateHTML.WriteTemplate(Server.MapPath(str), TemplateContent);
                }
                catch
                {
                    Response.Write("<script>alert('生成模板失败，系统将不生成该HTML页面！')</script>");
                    return;
                }
            }

        }
        //修改
        if (qAction == "Edit" || qAction == "CrHTML")
        {
            string str3 = "select * from [Article_Content] where id='" + SqlId(q("id")) + "'";
            SqlDataReader sdrHTML = Code.DbHelper.ExecuteReader(System.Data.CommandType.Text, str3, null);
            if (sdrHTML.Read())
            {
                //替换内容
                TemplateContent = TemplateContent.Replace("$title$", sdrHTML["title"].ToString());
                TemplateContent = TemplateContent.Replace("$PageName$", (string)Application["PageTitle"]);
                TemplateContent = TemplateContent.Replace("$artilc_user$", sdrHTML["username"].ToString());
                TemplateContent = TemplateContent.Replace("$article_lookcount$", sdrHTML["LookCount"].ToString());
                TemplateContent = TemplateContent.Replace("$article_Content$", sdrHTML["content"].ToString());

                TemplateContent = TemplateContent.Replace("$article_new$", sdrHTML["title"].ToString());
                TemplateContent = TemplateContent.Replace("$article_time$", sdrHTML["addtime"].ToString());

                //新闻动态列表
                string News = "";
                string strSql1 = "select top 10 * from [Article_Content] order by id desc";
                DataTable dt = MyDataSet(strSql1, "ECrHTML").Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    News += string.Format("·<a href=\"{0}\">{1}</a><br />", dt.Rows[i]["AddHTMLUrl"].ToString(), FormatLeft(dt.Rows[i]["Title"].ToString(), 15, 14));
                }
                TemplateContent = TemplateContent.Replace("$article_newlist$", News);

                //热点文章列表
                string News2 = "";
                string strSql2 = "select top 10 * from [Article_Content] order by LookCount desc";
                DataTable dt2 = MyDataSet(strSql2, "ECrHTML").Tables[0];
                for (int i = 0; i < dt2.Rows.Count; i++)
                {
                    News2 += string.Format("·<a href=\"{0}\">{1}</a><br />", dt2.Rows[i]["AddHTMLUrl"].ToString(), FormatLeft(dt2.Rows[i]["Title"].ToString(), 15, 14));
                }
                TemplateContent = TemplateContent.Replace("$article_hotlist$", News2);

                string str4 = sdrHTML["AddHTMLUrl"].ToString();
                sdrHTML.Close();
                //写HTML页面
                try
                {
                    Code.CreateHTML.WriteTemplate(Server.MapPath(str4), TemplateContent);
                }
                catch
                {
                    Response.Write("<script>alert('生成模板失败，系统将不生成该HTML页面！')</script>");
                }
            }
        }
    }
    /// <summary>
    /// 选择生成所选HTML
    /// </summary>
    protected void CRHTML_Button_Click(object sender, EventArgs e)
    {
        // Regenerates the static page for each checked repeater row; the checkbox ToolTip holds
        // the article id.
        foreach (RepeaterItem ri in Manage_News.Items)
        {
            // The template is reread for every row because strHTML is overwritten with one
            // article's values. A fresh copy keeps the placeholders for the next row.
            string str1 = Server.MapPath("~/HTML/HTMLTemplate/NewsTemplate.html");
            string strHTML = "";
            System.Text.Encoding f = System.Text.Encoding.Default;
            try
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(str1, f);
                strHTML = sr.ReadToEnd();
                sr.Close();
            }
            catch
            {
                Response.Write("<script>alert('读取模板失败，系统将不生成该HTML页面！')</script>");
                return;
            }

            CheckBox MyChb = (CheckBox)ri.FindControl("CheckBox1");
            if (MyChb.Checked)
            {
                string str2 = "select top 10 * from [Article_Content] where id = " + SqlId(MyChb.ToolTip);
                DataRow dr = MyDataSet(str2, "ECrHTML").Tables[0].Rows[0];
                strHTML = strHTML.Replace("$Title$", dr["Title"].ToString());
                strHTML = strHTML.Replace("$From$", dr["ArticleGet"].ToString());
                strHTML = strHTML.Replace("$Man$", dr["UserName"].ToString());
                strHTML = strHTML.Replace("$ATime$", dr["AddTime"].ToString());
                strHTML = strHTML.Replace("$Body$", dr["Content"].ToString());
                //新闻动态列表
                string News = "";
                string strSql1 = "select top 10 * from [Article_Content] order by id desc";
                DataTable dt = MyDataSet(strSql1, "ECrHTML").Tables[0];
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    News += string.Format("<a href=\"{0}\">{1}</a><br />", dt.Rows[j]["AddHTMLUrl"].ToString(), FormatLeft(dt.Rows[j]["Title"].ToString(), 15, 14));
                }
                strHTML = strHTML.Replace("$NewsBody$", News);

                //热点文章列表
                string News2 = "";
                string strSql2 = "select top 10 * from [Article_Content] order by LookCount desc";
                DataTable dt2 = MyDataSet(strSql2, "ECrHTML").Tables[0];
                for (int i = 0; i < dt2.Rows.Count; i++)
                {
                    News2 += string.Format("<a href=\"{0}\">{1}</a><br />", dt2.Rows[i]["AddHTMLUrl"].ToString(), FormatLeft(dt2.Rows[i]["Title"].ToString(), 15, 14));
                }
                strHTML = strHTML.Replace("$News2Body$", News2);

                // The file at AddHTMLUrl is overwritten, not appended to. A read or write failure
                // ends the whole loop, so later checked rows are skipped.
                try
                {
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(Server.MapPath(dr["AddHTMLUrl"].ToString()), false, f);
                    sw.Write(strHTML);
                    sw.Flush();
                    sw.Close();
                }
                catch
                {
                    Response.Write("<script>alert('生成模板失败，系统将不生成该HTML页面！')</script>");
                    return;
                }
            }
        }
    }
    /// <summary>
    /// 删除所选新闻
    /// </summary>
    protected void DelNews_Button_Click(object sender, EventArgs e)
    {
        // Collects the ids of the checked rows through SqlId: ticking ids 12 and 15 gives
        // "12,15,", which becomes "12,15".
        string DEL_News = "";
        string Staffs = "";
        foreach (RepeaterItem ri in Manage_News.Items)
        {
            CheckBox MyChb = (CheckBox)ri.FindControl("CheckBox1");
            if (MyChb.Checked)//如果选中
            {
                DEL_News += SqlId(MyChb.ToolTip) + ",";
            }
        }
        // With nothing checked, the handler returns before running any SQL.
        if (DEL_News.Length == 0)//如果没有选中任何项
        {
            Staffs = "0";
            return;
        }
        else//删除所选换份
        {
            Staffs = DEL_News.Remove(DEL_News.Length - 1);//去除最后一个逗号
        }
        string s = "delete from [Article_Content] where id in (" + Staffs + ")";
        MysqlExecute(s);
        // Transfers back to the list for the class chosen in DDL_Look, so the remaining rows show
        // at once.
        Server.Transfer("Admin_Article.aspx?ToPage=1&pid=" + DDL_Look.SelectedValue, false);
    }
    /// <summary>
    /// 查看新闻列表
    /// </summary>
    protected void Look_NewsType_Click(object sender, EventArgs e)
    {
        // Reloads the list at page 1 for the class chosen in the dropdown.
        Server.Transfer("Admin_Article.aspx?Page=1&pid=" + DDL_Look.SelectedValue, false);
    }
    protected void Search_Button_Click(object sender, EventArgs e)
    {
        // The search text is URL-encoded so spaces and symbols survive in the query string.
        Response.Redirect("Admin_SearchArticle.aspx?search=" + HttpUtility.UrlEncode(SearchText.Text));
    }
}
}
