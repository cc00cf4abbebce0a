using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using BrivaNor.Code;

namespace BrivaNor
{
    public partial class Admin_Admin_Article : Class1
    {

        DataSet ds = new DataSet();
        string Nextpage = "0";
        int PageSize = 28;
        int PageCount = 0;
        int RecordCount = 0;
        int ToPage = 1;

        public string _top;
        public string _marquee;

        Admin CA = new Admin();

        string session;
        string pruview;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"]["name"]; 
            pruview = Request.Cookies["pruviewCookie"]["value"];
            if (!IsPostBack)
            {
                //-------------------------------绑定与显示-------------------------------
                MyListDDLTree(0, "Article_Class", Add_DDL);//新闻类别

                #region  权限认证..

                if (q("Action") == "Add")
                {
                    if (CA.Exists_Purview(session, "02"))
                    {
                        NoPurview();
                        return;
                    }
                }
                if (q("Action") == "Edit")
                {
                    if (CA.Exists_Purview(session, "03"))
                    {
                        NoPurview();
                        return;
                    }
                }
                if (q("Action") == "Del")
                {
                    if (CA.Exists_Purview(session, "04"))
                    {
                        NoPurview();
                        return;
                    }
                }
                #endregion

                #region  添加开始..

                if (q("Action") == "Add")
                {
                    Add_laiyuan.Text = Application["PageTitle"].ToString();
                    Add_Time.Text = DateTime.Now.ToString();
                    Add_User.Text = session;
                    Add.Visible = true;
                    Manage_Article.Visible = false;
                    Add_DDL.SelectedValue = "2";
                }
                #endregion

                #region  顶部公开开始..
                if (q("cA") == "Top")
                {
                    top_GG.Visible = true;
                    Add.Visible = false;
                    Manage_Article.Visible = false;
                    SqlDataReader dr_GG;
                    dr_GG = MyDataReader("select top 1 [title] from [Fast_AD] where type='top'");
                    if (dr_GG.Read())
                    {
                        editor_GG.Value = dr_GG["title"].ToString();
                    }
                    else
                    {
                        editor_GG.Value = "欢迎您使用 <font color='#FFCC00'>www.jobsite.example （人才招聘系统）</font> <a href='#'></a>";
                    }
                }
                #endregion

                #region  修改开始..
                if (q("Action") == "Edit")
                {
                    Add.Visible = true;
                    Manage_Article.Visible = false;
                    Button1.Text = "修改";
                    string id = Convert.ToInt32(q("id")).ToString();

                    DataRow dr = MyDataSet("select * from [Article_Content] where id=" + id, "bind1").Tables[0].Rows[0];
                    Add_DDL.SelectedValue = dr["pid"].ToString();
                    ArticleFrom.SelectedValue = dr["ArticleFrom"].ToString();
                    TitleColor.Text = dr["TitleColor"].ToString();
                    Add_Title.Text = dr["Title"].ToString();
                    Add_User.Text = dr["UserName"].ToString();
                    Add_laiyuan.Text = dr["ArticleGet"].ToString();
                    _top = dr["orders"].ToString() == "0" ? "" : "checked";
                    _marquee = dr["marquee"].ToString() == "0" ? "" : "checked";
                    Add_Time.Text = dr["AddTime"].ToString();
                    Article_Text.Value = dr["Content"].ToString();
                }
                #endregion

                #region  删除开始..
                if (q("Action") == "Del")
                {
                    string id = Convert.ToInt32(q("id")).ToString();
                    MysqlExecute("delete from Article_Content where id=" + id);
                    Response.Redirect("Admin_Article.aspx");
                }
                #endregion

                #region  生成静态..
                if (q("Action") == "CrHTML")
                {
                    CrHTML("CrHTML", q("id"));
                }
                #endregion

                #region  置顶与取消置顶..
                if (q("Action") == "orders")
                {
                    if (CA.Exists_Purview(session, "03"))
                    {
                        NoPurview();
                        return;
                    }
                    string sqlStr;
                    string ids = Convert.ToInt32(q("id")).ToString();
                    if (q("sure") == "1")
                    {
                        sqlStr = "update [article_content] set [orders]=1 where id=" + ids + "";
                    }
                    else
                    {
                        sqlStr = "update [article_content] set [orders]=0 where id=" + ids + "";
                    }
                    MysqlExecute(sqlStr);
                    JsWindows("操作成功", Session["url"].ToString());
                }
                #endregion

                #region  滚动新闻标题..
                if (q("Action") == "marquee")
                {
                    if (CA.Exists_Purview(session, "03"))
                    {
                        NoPurview();
                        return;
                    }

                    string ids = Convert.ToInt32(q("id")).ToString();
                    if (q("sure") == "1")
                    {
                        MysqlExecute("update [article_content] set [marquee] = '1' where id=" + ids + "");
                    }
                    else
                    {
                        MysqlExecute("update [article_content] set [marquee] = '0' where id=" + ids + "");
                    }
                    JsWindows("操作成功", Session["url"].ToString());
                }
                #endregion


                #region  所有分类共用..

                if (q("Action") == "Add" || q("Action") == "Edit")
                {
                    //返回刷新地址
                    Session["url"] = Request.UrlReferrer.AbsoluteUri;

                    DataRow dr = MyDataSet("select [Purview] from [Admin_Login] where LoginName='" + session.Replace("'", "''") + "'", "dqdrowtb").Tables[0].Rows[0];
                    if (!dr[0].ToString().Contains("-1"))
                    {
                        MyListDDLTree(0, "FromTree", ArticleFrom);
                        ArticleFrom.SelectedValue = dr[0].ToString().Substring(0, dr[0].ToString().IndexOf(','));
                        ArticleFrom.Enabled = false;
                    }
                    else
                    {
                        ArticleFrom.Items.Add(new ListItem("主页", "-1"));
                        MyListDDLTree(0, "FromTree", ArticleFrom);
                    }
                }
                #endregion
                else
                {
                    #region  管理列表..

                    if (CA.Exists_Purview(session, "01"))
                    {
                        NoPurview();
                        return;
                    }

                    DDL_Look.Items.Add(new ListItem("所有文章", "0"));
                    MyListDDLTree(0, "Article_Class", DDL_Look);

                    ToPage = Convert.ToInt32(Request.QueryString["Page"]);//Pageindex
                    if (!IsPostBack)
                    {
                        DDL_Look.SelectedValue = q("pid");
                        if (string.IsNullOrEmpty(q("pid"))) Nextpage = "0";
                        else Nextpage = int.Parse(q("pid")).ToString();
                    }
                    else
                    {
                        Nextpage = int.Parse(DDL_Look.SelectedValue.ToString()).ToString();
                        ToPage = 1;
                    }

                    DataRow dr = MyDataSet("select [Purview] from [Admin_Login] where LoginName='" + session.Replace("'", "''") + "'", "dqdrowtb").Tables[0].Rows[0];
                    DataTable dt;
                    if (Nextpage == "0")
                    {
                        if (pruview == "-1")
                        {
                            dt = ClassLibrary1.Paginator.MyExecutePage("*", "Article_Content", "id", "orders desc, id desc", ToPage, PageSize, out RecordCount, out PageCount);
                        }
                        else
                        {
                            dt = ClassLibrary1.Paginator.MyExecutePage("*", "Article_Content", "ArticleFrom in (" + ToIdList(pruview) + ")", "id", "orders desc, id desc", ToPage, PageSize, out RecordCount, out PageCount);
                        }
                    }
                    else
                    {
                        if (pruview == "-1")
                        {
                            dt = ClassLibrary1.Paginator.MyExecutePage("*", "Article_Content", "Pid='" + Nextpage + "'", "id", "orders desc, id desc", ToPage, PageSize, out RecordCount, out PageCount);
                        }
                        else
                        {
                            dt = ClassLibrary1.Paginator.MyExecutePage("*", "Article_Content", "Pid='" + Nextpage + "' and ArticleFrom in (" + ToIdList(pruview) + ")", "id", "orders desc, id desc", ToPage, PageSize, out RecordCount, out PageCount);
                        }
                    }
                  
                    Manage_News.DataSource = dt.DefaultView;
                    Manage_News.DataBind();
                    paging.InnerHtml = Article_Class.Pagination_ArticleChild(ToPage, PageCount, RecordCount, int.Parse(Nextpage));
                    Session["url"] = Request.Url.ToString();
                    #endregion
                }
            }
        }

        private static string ToIdList(string value)
        {
            return string.Join(",", (value ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(part => int.Parse(part.Trim()).ToString()));
        }

        protected void top_GG_Button_Click(object sender, EventArgs e)
        {
            string SqlStr;
            string editor_Title = MyFormatstr(editor_GG.Value);
            SqlDataReader tjDR = MyDataReader("select top 1 [title] from [Fast_AD] where type='top'");
            if (tjDR.Read())
            {
                SqlStr = "update Fast_AD set title='" + editor_Title + "' where type='top'";
            }
            else
            {
                SqlStr = "insert into Fast_AD values ('" + editor_Title + "','','http://www.jobsite.example',getdate(),getdate(),'示例站点','top',getdate(),'0')";
            }
            MysqlExecute(SqlStr);
            JsWindows("顶部公告操作成功", "Admin_Article.aspx");
        }



        protected void Button1_Click(object sender, EventArgs e)
        {
            _top = Request["top_checkbox"] == null ? "0" : "1";
            _marquee = "0";

            string Article_DDL = Add_DDL.SelectedValue;
            string ArticleFrom_t = ArticleFrom.SelectedValue;
            string ArticleFrom_n = ArticleFrom.SelectedItem.Text.Trim();
            string Add_Title_ = MyFormatstr(Add_Title.Text);
            string TitleColor_ = TitleColor.SelectedValue;
            string Add_laiyuan_ = MyFormatstr(Add_laiyuan.Text);
            string Add_User_ = MyFormatstr(Add_User.Text);
            string Add_Time_ = Add_Time.Text.Replace("'", "''");
            string Article_Text_ = MyFormatstr(Article_Text.Value);

            string SqlStr;
            string Summary = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(BrivaNor.BLL.CommonFunction.Str.StrEncode.RemoveHtml(Article_Text_.Trim()).Replace(" ", "").Trim());
            if (Summary.Length > 200)
            {
                Summary = Summary.Substring(0, 200);
            }
            string HTML_Url = Application["PageUrl"].ToString();
            string Add_HTMLUrl = "/HTML/News_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".html";

            if (q("Action") == "Add")
            {
                SqlParameter[] paras = { new SqlParameter("Title", Add_Title_) };
                SqlDataReader dr = (SqlDataReader)DbHelper.ExecuteReader
                    (CommandType.Text, "select top 1 [title] from [Article_Content] where Title=@Title", paras);
                if (dr.Read())
                {
                    JsWindows("该文章已经存在，请勿重复添加或修改标题。", "");
                    dr.Close();
                    return;
                }
                if (q("id") == "1")
                {
                    Article_DDL = "1";
                }
                SqlStr = "insert into [Article_Content] values ('" + Article_DDL + "','" + Add_Title_ + "','" + TitleColor_ + "','" + Article_Text_ + "','" + Add_User_ + "','" + Add_Time_ + "','" + ArticleFrom_t + "','" + ArticleFrom_n + "','" + Add_laiyuan_ + "','0','" + Add_HTMLUrl + "','" + _top + "' ,'" + _marquee + "','" + Summary + "','')";
                MysqlExecute(SqlStr);
                JsWindows("提交新闻成功！", "Admin_Article.aspx");
            }
            if (q("Action") == "Edit")
            {
                string updateid = Convert.ToInt32(q("id")).ToString();
                SqlStr = "update [Article_Content] set [Title]='" + Add_Title_ + "',Pid='" + Article_DDL + "',TitleColor='" + TitleColor_ + "',Content='" + Article_Text_ + "',UserName='" + Add_User_ + "',AddTime=getdate(),ArticleFrom='" + ArticleFrom_t + "',ArticleFromName='" + ArticleFrom_n + "',ArticleGet='" + Add_laiyuan_ + "',AddHTMLUrl='" + Add_HTMLUrl + "',Summary='" + Summary + "',orders='" + _top + "',marquee='" + _marquee + "' where id=" + updateid + "";
                MysqlExecute(SqlStr);
                JsWindows("修改新闻成功！", Session["url"].ToString());

            }
        }

        #region CrHTML-生成静态页面
        public void CrHTML(string qAction, string id)
        {
            string strRead = "";

            try
            {
                strRead = CreateHTML.ReaderTemplate_Article(Server.MapPath("../HTML/HTMLTemplate/NewsTemplate.htm"), qAction, id);
            }
            catch
            {
                JsWindows("读取模板失败，系统将不生成该HTML页面", "");
                return;
            }
            if (qAction == "Add")
            {
                SqlDataReader dr_HTML;
                dr_HTML = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select top 1 * from Article_Content order by id desc", null);
                if (dr_HTML.Read())
                {
                    strRead = strRead.Replace("$title$", dr_HTML["title"].ToString());
                    strRead = strRead.Replace("$PageName$", (string)Application["PageTitle"]);
                    strRead = strRead.Replace("$artilc_user$", dr_HTML["username"].ToString());
                    strRead = strRead.Replace("$article_lookcount$", dr_HTML["LookCount"].ToString());
                    strRead = strRead.Replace("$article_Content$", dr_HTML["content"].ToString());
                    strRead = strRead.Replace("$article_new$", dr_HTML["title"].ToString());
                    strRead = strRead.Replace("$article_time$", dr_HTML["addtime"].ToString());

                    string news = "";
                    string sql_news = "select top 10 * from [Article_Content] order by id desc";
                    DataTable dtb_news = MyDataSet(sql_news, "ECrHTML").Tables[0];
                    for (int i = 0; i < dtb_news.Rows.Count; i++)
                    {
                        news += string.Format("·<a href=\"{0}\">{1}</a><br />", dtb_news.Rows[i]["AddHTMLUrl"].ToString(), FormatLeft(dtb_news.Rows[i]["Title"].ToString(), 15, (14)));
                    }
                    strRead = strRead.Replace("$article_newlist$", news);

                    string hot = "";
                    string sql_hot = "select top 10 * from [Article_Content] order by LookCount desc";
                    DataTable dtb_hot = MyDataSet(sql_hot, "ECrHTML").Tables[0];
                    for (int i = 0; i < dtb_hot.Rows.Count; i++)
                    {
                        hot += string.Format("·<a href=\"{0}\">{1}</a><br />", dtb_hot.Rows[i]["AddHTMLUrl"].ToString(), FormatLeft(dtb_hot.Rows[i]["Title"].ToString(), 15, (14)));
                    }
                    strRead = strRead.Replace("$article_hotlist$", hot);

                    string MapPath = dr_HTML["AddHTMLUrl"].ToString();
                    dr_HTML.Close();

                    try
                    {
                        CreateHTML.WriteTemplate(Server.MapPath(MapPath), strRead);
                    }
                    catch
                    {
                        Response.Write("<script>alert('生成模板失败，系统将不生成该HTML页面！')</script>");
                        return;
                    }
                }
            }

            if (qAction == "Edit" || qAction == "CrHTML")
            {
                string strSql = "select * from [Article_Content] where id=@id";
                SqlParameter[] idParas = { new SqlParameter("id", (object)q("id") ?? DBNull.Value) };
                SqlDataReader dr_HTML1 = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, strSql, idParas);
                if (dr_HTML1.Read())
                {
                    strRead = strRead.Replace("$title$", dr_HTML1["title"].ToString());
                    strRead = strRead.Replace("$PageName$", (string)Application["PageTitle"]);
                    strRead = strRead.Replace("$artilc_user$", dr_HTML1["username"].ToString());
                    strRead = strRead.Replace("$article_lookcount$", dr_HTML1["LookCount"].ToString());
                    strRead = strRead.Replace("$article_Content$", dr_HTML1["content"].ToString());
                    strRead = strRead.Replace("$article_new$", dr_HTML1["title"].ToString());
                    strRead = strRead.Replace("$article_time$", dr_HTML1["addtime"].ToString());

                    string news = "";
                    string sql_news = "select top 10 * from [Article_Content] order by id desc";
                    DataTable dtb_news = MyDataSet(sql_news, "ECrHTML").Tables[0];
                    for (int i = 0; i < dtb_news.Rows.Count; i++)
                    {
                        news += string.Format("·<a href=\"{0}\">{1}</a><br />", dtb_news.Rows[i]["AddHTMLUrl"].ToString(), FormatLeft(dtb_news.Rows[i]["Title"].ToString(), 15, (14)));
                    }
                    strRead = strRead.Replace("$article_newlist$", news);

                    string hot = "";
                    string sql_hot = "select top 10 * from [Article_Content] order by LookCount desc";
                    DataTable dtb_hot = MyDataSet(sql_hot, "ECrHTML").Tables[0];
                    for (int i = 0; i < dtb_hot.Rows.Count; i++)
                    {
                        hot += string.Format("·<a href=\"{0}\">{1}</a><br />", dtb_hot.Rows[i]["AddHTMLUrl"].ToString(), FormatLeft(dtb_hot.Rows[i]["Title"].ToString(), 15, (14)));
                    }
                    strRead = strRead.Replace("$article_hotlist$", hot);

                    string MapPath = dr_HTML1["AddHTMLUrl"].ToString();
                    dr_HTML1.Close();
                    try
                    {
                        CreateHTML.WriteTemplate(Server.MapPath(MapPath), strRead);
                    }
                    catch
                    {
                        Response.Write("<script>alert('生成模板失败，系统将不生成该HTML页面！')</script>");
                        return;
                    }
                }
            }

        }
        #endregion

        #region CRHTML_Button-批量生成..
        protected void CRHTML_Button_Click(object sender, EventArgs e)
        {
       

            foreach (RepeaterItem rpt in Manage_News.Items)
            {
                string filedir = Server.MapPath("~/HTML/HTMLTemplate/NewsTemplate.html");

                string iString = "";
                Encoding ecd = Encoding.Default;     //读取模板时使用的编码.
                StreamReader sr = null;        				//读取模板HTML
                StreamWriter sw = null;       				//重新生成模板HTML

                try
                {
                    sr = new StreamReader(filedir, ecd);
                    iString = sr.ReadToEnd();
                    sr.Close();
                }
                catch
                {
                    Response.Write("<script>alert('读取模板失败，系统将不生成该HTML页面！')</script>");
                    return;
                }
                CheckBox Cbox = (CheckBox)rpt.FindControl("CheckBox1");
                if (Cbox.Checked)
                {
                    string sql = "select top 10 * from [Article_Content] where id = " + Cbox.ToolTip + "";         //搜寻当前记录的内容
                    DataRow drow_HTML = MyDataSet(sql, "ECrHTML").Tables[0].Rows[0];            //查询TABLE ROW信息 
                 
                    iString = iString.Replace("$Title$", drow_HTML["Title"].ToString());
                    iString = iString.Replace("$From$", drow_HTML["ArticleGet"].ToString());
                    iString = iString.Replace("$Man$", drow_HTML["UserName"].ToString());
                    iString = iString.Replace("$ATime$", drow_HTML["AddTime"].ToString());
                    iString = iString.Replace("$Body$", drow_HTML["Content"].ToString());

                    string list = "";
                    string sql_list = "select top 10 * from [Article_Content] order by id desc";
                    DataTable dtable = MyDataSet(sql_list, "ECrHTML").Tables[0];
                    for (int i = 0; i < dtable.Rows.Count; i++)
                    {
                        list += string.Format("<a href=\"{0}\">{1}</a><br />", dtable.Rows[i]["AddHTMLUrl"].ToString(), FormatLeft(dtable.Rows[i]["Title"].ToString(), 15, (14)));
                    }
                    iString = iString.Replace("$NewsBody$", list);

                    string hotlist = "";
                    string sql_hotlist = "select top 10 * from [Article_Content] order by LookCount desc";
                    DataTable dtable_hot = MyDataSet(sql_hotlist, "ECrHTML").Tables[0];
                    for (int i = 0; i < dtable_hot.Rows.Count; i++)
                    {
                        hotlist += string.Format("<a href=\"{0}\">{1}</a><br />", dtable_hot.Rows[i]["AddHTMLUrl"].ToString(), FormatLeft(dtable_hot.Rows[i]["Title"].ToString(), 15, (14)));
                    }
                    iString = iString.Replace("$News2Body$", hotlist);

                    try
                    {
                        sw = new StreamWriter(Server.MapPath(drow_HTML["AddHTMLUrl"].ToString()), false, ecd);
                        sw.Write(iString);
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
        #endregion

        #region DelNews_Button-批量删除
        protected void DelNews_Button_Click(object sender, EventArgs e)
        {
            string Get_ID = "";
            string ID = "";
            foreach (RepeaterItem rpt in Manage_News.Items)
            {
                CheckBox Cbox = (CheckBox)rpt.FindControl("CheckBox1");
                if (Cbox.Checked)
                {
                    Get_ID = Get_ID + Cbox.ToolTip + ",";
                }
            }

            if (Get_ID.Length <= 0)
            {
                ID = "0";
            }
            else
            {
                ID = Get_ID.Remove(Get_ID.Length - 1);
                string strSql = "delete from [Article_Content] where id in (" + ID + ")";
                MysqlExecute(strSql);
                Server.Transfer("Admin_Article.aspx?ToPage=1" + "&pid=" + DDL_Look.SelectedValue + "", false);
            }
        }
        #endregion

        #region 搜索文章..
        protected void Look_NewsType_Click(object sender, EventArgs e)
        {
            Server.Transfer("Admin_Article.aspx?Page=1" + "&pid=" + DDL_Look.SelectedValue + "", false);
        }
        protected void Search_Button_Click(object sender, EventArgs e)
        {
            Response.Redirect("Admin_SearchArticle.aspx?search=" + SearchText.Text + "");
        }
        #endregion

    }
}
