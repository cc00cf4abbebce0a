/*
 * Builds the news index: a category tree from Article_Class, the ten newest and ten most-viewed
 * Article_Content rows, and the top-level categories, each listing its 13 newest articles. When
 * the host part is not www and Host.host_class yields a value, every article query is limited to
 * ArticleFrom values in that list. The Host_CnName, Host_key and Host_De columns are then read
 * into fzName, fz_key and fz_de. Otherwise the site-wide queries run. The search button redirects
 * to news_Search.aspx with the chosen field and URL-encoded text.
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
using ClassLibrary1;
using System.Data.SqlClient;
using BrivaNor.Code;
using HHLimit;

namespace BrivaNor
{
    public class newsall : Class1
    {
        protected HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected TreeView TreeView1;
        protected DropDownList DropDownList1;
        protected TextBox TextBox1;
        protected Button SearchArticle_Button;
        protected Repeater lefttop;
        protected Repeater lefttop2;
        protected DataList NewsClass;
        protected ascx_PageFooter PageFooter;

        BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();
        public string s_style;
        public string fzclass;
        public string quest;
        public string fzName, fz_key, fz_de;
        protected void Page_Load(object sender, EventArgs e)
        {
            /*可统计页面加载及运行时间一段Code开始*/
            Model_Time.StartTime = System.DateTime.Now;
            /*可统计页面加载及运行时间一段Code结束*/
            s_style = UI.default_style;
            quest = strClass.HostString();
            if (quest != "www")
            {
                fzclass = Host.host_class(quest);
                // The using block disposes the reader, and only its first row is read.
                using (SqlDataReader rd = Host.host_TitleName(quest))
                {
                    if (rd.Read())
                    {
                        fzName = rd["Host_CnName"].ToString();
                        fz_key = rd["Host_key"].ToString();
                        fz_de = rd["Host_De"].ToString();
                    }
                }
            }
            // If host_class gives null or empty, the page falls back to www, so neither Page_Load
            // nor the item handler builds an empty in () list.
            if (string.IsNullOrEmpty(fzclass)) quest = "www";
            if (!IsPostBack)
            {
                BindFreeViewhs("select * from Article_Class", TreeView1);
                if (quest == "www")
                {
                    this.lefttop.DataSource = MyDataSet("select top 10 * from [Article_Content] order by id desc", "nwes", true).Tables[0].DefaultView;
                    this.lefttop2.DataSource = MyDataSet("select top 10 * from [Article_Content] order by LookCount desc", "nwes2", true).Tables[0].DefaultView;
                    this.NewsClass.DataSource = MyDataSet("select * from [Article_Class] where pid = 0", "NewsClass", true).Tables[0].DefaultView;

                }
                else//二级域名
                {
                    // fzclass is inserted as is inside in (...), so it must already be a
                    // comma-separated list of values valid for ArticleFrom.
                    this.lefttop.DataSource = MyDataSet("select top 10 * from [Article_Content] where ArticleFrom in (" + fzclass + ") order by id desc", "nwes", true).Tables[0].DefaultView;
                    this.lefttop2.DataSource = MyDataSet("select top 10 * from [Article_Content] where ArticleFrom in (" + fzclass + ") order by LookCount desc", "nwes2", true).Tables[0].DefaultView;
                    this.NewsClass.DataSource = MyDataSet("select * from [Article_Class] where pid=0", "NewsClass", true).Tables[0].DefaultView;
                }

                // Page.DataBind binds lefttop, lefttop2 and NewsClass together, which raises
                // NewsClass_ItemDataBound once per category row.
                this.Page.DataBind();
            }
        }

       
        protected void NewsClass_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            // Header, footer and separator items carry no data row, so only item and alternating
            // item are handled.
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                if (e.Item.FindControl("NewsChild") != null)
                {
                    Repeater NewsChild = (Repeater)e.Item.FindControl("NewsChild");//查找列表中的控件。
                    DataRowView drv = (DataRowView)(e.Item.DataItem);//分配变量。
                    // The id of the bound Article_Class row filters articles by their pid column.
                    int class_id = Convert.ToInt32(drv.Row["id"]);//动态一级栏目

                    if (quest == "www")//首页
                    {
                        NewsChild.DataSource = MyDataSet("select top 13 * from [Article_Content] where pid=" + class_id + " order by id desc", "NewsChild").Tables[0].DefaultView;
                    }
                    else//二级域名
                    {
                        // This relies on the quest and fzclass values set earlier in Page_Load,
                        // which runs before DataBind raises this handler.
                        NewsChild.DataSource = MyDataSet("select top 13 * from [Article_Content] where pid=" + class_id + " and ArticleFrom in (" + fzclass + ") order by id desc", "NewsChild").Tables[0].DefaultView;
                    }
                    NewsChild.DataBind();//数据绑定。
                }
            }
        }
        protected void SearchArticle_Button_Click(object sender, EventArgs e)
        {
            // Only the search text is URL-encoded; the drop-down value is appended as is, and
            // Page=1 starts the results at the first page.
            Response.Redirect("news_Search.aspx?Page=1&searchW=" + this.DropDownList1.SelectedValue + "&search=" + Server.UrlEncode(this.TextBox1.Text.Trim()));
        }
    }
}
