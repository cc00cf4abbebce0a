/*
 * Renders one job fair in one of two modes, chosen by the l query value on first load. l=l reads
 * the fair's title, images, content and yqh into public fields and shows the content area. l=c
 * lists the companies registered for that fair in pages of 20. Any other value changes no
 * visibility. Repeater rows call _yn to add a profile link when a listed company name matches a
 * member company.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BrivaNor.Code;
using ClassLibrary1;
using System.Data.SqlClient;

namespace BrivaNor.JobFair
{
    public class FairList : Class1
    {

        public string s_style = "";
        public string _title = "";
        public string _zhPic = "";
        public string _qyh = "";
        public string _topPic = "";
        public string _content = "";
        /// <summary>
        /// Reader field used by the l=l branch; the using block disposes it after the single read.
        /// </summary>
        SqlDataReader dr;

        BrivaNor.BLL.Config.UIConfig ui = new BrivaNor.BLL.Config.UIConfig();

        protected HtmlForm form1;
        protected global::BrivaNor.ascx.JobFair PageTop;
        protected HtmlGenericControl pic;
        protected HtmlGenericControl div_content;
        protected HtmlGenericControl div_table;
        protected Repeater RPList;
        protected HtmlGenericControl paging;
        protected ascx_PageFooter PageFooter;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                HHLimit.Model_Time.StartTime = DateTime.Now;

                //模板样式调用
                s_style = ui.default_style;

                if (q("l") == "l")
                {
                    div_content.Visible = true;
                    pic.Visible = true;
                    int fairId;
                    // A missing or non-numeric id leaves fairId at 0. If that query returns no
                    // row, the public fields stay empty.
                    int.TryParse(q("id"), out fairId);
                    string sql = "select * from JobFair where id=" + fairId;
                    using (dr = MyDataReader(sql))
                    {
                        if (dr.Read())
                        {
                            _title = dr["title"].ToString();
                            _zhPic = dr["zhpic"].ToString();
                            _content = dr["content"].ToString();
                            _qyh = dr["yqh"].ToString();
                            _topPic = dr["topPic"].ToString();
                        }
                    }
                }
                else if (q("l") == "c")
                {
                    div_table.Visible = true;
                    int z = 20;
                    int z1;
                    // Page defaults to 1 when it is absent or not a number.
                    if (!int.TryParse(q("Page"), out z1)) z1 = 1;
                    int zz; int zz1;
                    int fairId;
                    int.TryParse(q("id"), out fairId);
                    // Here zz1 receives the record count and zz the page count, so wzPagination is
                    // called as page, page count, record count.
                    RPList.DataSource = Paginator.MyExecutePage("*", "JobFair_Company", "ccid = " + fairId, "id", "id desc", z1, z, out zz1, out zz);
                    RPList.DataBind();
                    paging.InnerHtml = Paginator.wzPagination(z1, zz, zz1);
                }
            }
        }

        /// <summary>
        /// Looks up Company_Basemeans by the row's qyname with single quotes doubled. On a match it
        /// returns a red link to that member's Company_Lookzl page built from pname; otherwise it
        /// returns an empty string. Each rendered row runs one query.
        /// </summary>
        public string _yn()
        {
            string zz = "";
            string z = Eval("qyname").ToString();
            using (SqlDataReader dr = MyDataReader("select pname,qyname from Company_Basemeans where qyname='" + z.Replace("'", "''") + "'"))
            {
                if (dr.Read())
                {
                    zz = "<br /><a style='color:red' href='/Company_Lookzl/pn-" + dr["pname"] + ".html' target='_blank'>(该站会员，点击查看资料)</a>";
                }
            }
            return zz;
        }
    }
}
