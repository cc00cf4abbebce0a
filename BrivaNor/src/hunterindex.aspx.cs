/*
 * Shows the Hunter_Manage rows whose ispast equals the status literal, 30 per page, newest id
 * first. First, previous, next and last links carry the target page in the ToPage query value. The
 * page counts the matching rows, derives the page count, clamps the requested page, selects that
 * page with a top/not-in query and binds it to R1. When q("Action") is "gif", only the gif panel
 * is shown and no query runs. A host part other than www sets fzclass from Host.host_class.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BrivaNor.Code;
using ClassLibrary1;
using HHLimit;

namespace BrivaNor
{
    public class hunterindex : Class1
    {
        protected HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected Panel gifpanel;
        protected Panel show;
        protected Repeater R1;
        protected Label LbRecord;
        protected Label CurrentPage;
        protected Label TotalPage;
        protected Label LbPageRecord;
        protected HyperLink Linkhead;
        protected HyperLink LinkPrev;
        protected HyperLink LinkNext;
        protected HyperLink LinkFoot;
        protected ascx_PageFooter PageFooter;

        BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();
        public string s_style;
        public string fzclass;
        protected void Page_Load(object sender, EventArgs e)
        {
            /*可统计页面加载及运行时间一段Code开始*/
            Model_Time.StartTime = System.DateTime.Now;
            /*可统计页面加载及运行时间一段Code结束*/
            s_style = UI.default_style;
            string quest = ClassLibrary1.strClass.HostString();
            if (quest != "www")
            {
                fzclass = BrivaNor.Code.Host.host_class(quest);
            }
            if (q("Action") == "gif")
            {
                gifpanel.Visible = true;
                show.Visible = false;
            }
            else
            {
                gifpanel.Visible = false;
                show.Visible = true;
                DataSet Ds = new DataSet();
                int ps = 30; // 每页显示记录个数
                int ac;  // 总记录数 
                int pc;  // 页数
                int topage = Convert.ToInt32(Request.QueryString["ToPage"]);
                string mystr = "select count(id) from [Hunter_Manage] where ispast='猎头中..'";
                string connectionString = ConfigurationManager.ConnectionStrings["jaldeRex"].ToString();
                SqlConnection mycon = new SqlConnection(connectionString);
                SqlCommand mysql = new SqlCommand(mystr, mycon);
                mycon.Open();
                ac = Convert.ToInt32(mysql.ExecuteScalar());
                mycon.Close();
                // This is ceiling division: 61 rows give 61/30+1 = 3 pages, 60 rows give exactly
                // 2, and 0 rows give 0.
                if (ac % ps != 0)
                {
                    pc = ac / ps + 1;
                }
                else
                {
                    pc = ac / ps;
                }
                // Convert.ToInt32(null) is 0, so a missing or zero ToPage means page 1.
                if (topage == Convert.ToInt32(null)) { topage = 1; }
                // With 0 rows pc is 0, so topage becomes 0. It then takes the first-page query and
                // also disables the next and last links.
                if (topage > pc) { topage = pc; }
                string sqlstr;
                SqlDataAdapter sda;
                if (topage <= 1)
                {
                    sqlstr = "select top " + ps + " * from [Hunter_Manage] where ispast='猎头中..' order by id desc";
                }
                else
                {
                    // Page 3 skips the newest 60 ids (30 * 2) through the not-in subquery and
                    // takes the next 30 in the same order.
                    sqlstr = "select top " + ps + " * from [Hunter_Manage] where ispast='猎头中..' and id not in (select top " + ps * (topage - 1) + " id from [Hunter_Manage] where  ispast='猎头中..' order by id desc) order by id desc";
                }

                if (topage <= 1)
                {
                    this.LinkPrev.Enabled = false;
                    this.Linkhead.Enabled = false;
                    this.CurrentPage.Text = "1";
                }
                else
                {
                    this.LinkPrev.Enabled = true;
                    this.LinkPrev.NavigateUrl = "?ToPage=" + (topage - 1);
                    this.Linkhead.Enabled = true;
                    this.Linkhead.NavigateUrl = "?ToPage=1";
                }
                if (topage >= pc) //如果是尾页
                {
                    this.LinkFoot.Enabled = false;
                    this.LinkNext.Enabled = false;
                    this.CurrentPage.Text = pc.ToString();
                }
                else
                {
                    this.LinkFoot.Enabled = true;
                    this.LinkFoot.NavigateUrl = "?ToPage=" + pc;
                    this.LinkNext.Enabled = true;
                    this.LinkNext.NavigateUrl = "?ToPage=" + (topage + 1);
                }
                TotalPage.Text = System.Convert.ToString(pc); //page count
                // This runs after both branches above, so it replaces the CurrentPage text they
                // set.
                CurrentPage.Text = System.Convert.ToString(topage); //cur
                LbRecord.Text = ac.ToString(); //article count
                LbPageRecord.Text = ps.ToString();//page per record
                // The adapter reuses the connection closed above; Fill opens and closes it itself.
                sda = new SqlDataAdapter(sqlstr, mycon);
                sda.Fill(Ds, "ShowPage");
                R1.DataSource = Ds.Tables["ShowPage"].DefaultView;
                R1.DataBind();
            }
        }
    }
}
