/*
 * Shows a company its qygoldmanage records with hand-built paging, along with its latest balance.
 * Page_Load counts the company's rows, derives the page count and clamps the requested page. It
 * then builds a TOP/NOT IN query for that page, sets the navigation links and labels, binds the
 * rows, and finally reads qygold from the newest row.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using HHLimit;
using ClassLibrary1;



namespace BrivaNor
{
    public class Company_goldManage :Class1
    {
        protected HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected BrivaNor.Company.LeftDH LeftPage;
        protected Label GoldCount;
        protected Repeater RP1;
        protected Label LbRecord;
        protected Label CurrentPage;
        protected Label TotalPage;
        protected Label LbPageRecord;
        protected HyperLink Linkhead;
        protected HyperLink LinkPrev;
        protected HyperLink LinkNext;
        protected HyperLink LinkFoot;
        protected ascx_PageFooter PageFooter;

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyqyLogin();

            DataSet ds = new DataSet();
            // The decoded name is used in every query and also as the npage parameter of the
            // navigation links.
            string qy_User = Server.UrlDecode(Request.Cookies["qyUser"].Values["name"]);
            int pageSize=30;//每页显示的记录数
            int recordCount;//返回记录总数
            int pageCount;//总页数
            int toPage=Convert.ToInt32(Request.QueryString["ToPage"]);//读取传来的页数
            //select语句
            string strSelect;	



            //连接数据库以显示要的数据
            //sql 语句计算出总的记录数

    	    string strSql="select count(id) from qygoldmanage where qyname='"+ SqlText(qy_User)+"'";

            // The same connection object is reused later by the data adapter, which opens and
            // closes it itself.
            string strConnect= System.Configuration.ConfigurationManager.ConnectionStrings["0745Job"].ToString();
            SqlConnection objConn = new SqlConnection(strConnect);
            SqlCommand objCommand = new SqlCommand(strSql, objConn);
            objConn.Open();
            recordCount=Convert.ToInt32(objCommand.ExecuteScalar());
            objConn.Close();


            // Rounds up: 61 records at 30 per page give 3 pages, 60 give 2, and 0 give 0.
            if(recordCount % pageSize!=0)
            {
                pageCount=recordCount/ pageSize+1;
            }
            else
            {
                pageCount=recordCount/pageSize;
            }
            //页码控制
            if(toPage==Convert.ToInt32(null))
            {
                // Convert.ToInt32(null) is 0, so a missing or zero ToPage becomes page 1.
                toPage = 1;
            }
            if(toPage>pageCount)
            {
                // With no records pageCount is 0, so page 1 is pulled back to 0. The query below
                // treats any page of 1 or less as the first page.
                toPage = pageCount;
            }

            //select语句控制
            if(toPage<=1)
            {
                strSelect="select top " + pageSize+ " * from qygoldmanage where qyname='"+ SqlText(qy_User)+"' order by id desc";//从第一页过来
            }
            else
            {
                // Skips the ids of all earlier pages: for page 3 it drops the newest 60 ids and
                // takes the next 30, newest first.
                strSelect="select top " + pageSize + " * from qygoldmanage where qyname='"+ SqlText(qy_User)+"' and id not in" + " (select top " + pageSize * (toPage -1) + " id from qygoldmanage where qyname='"+ SqlText(qy_User)+"' order by id desc) order by id desc";
            }


	        //前一页按键控制

            if (toPage <= 1)
            {
                LinkPrev.Enabled = false;//没有上一页，按键不可用
                Linkhead.Enabled = false;//没有上一页，按键不可用
                CurrentPage.Text="1";

            }
            else
            {
                LinkPrev.Enabled = true;//有上一页，按键可用
                LinkPrev.NavigateUrl = "?ToPage=" + (toPage - 1) + "&npage=" + qy_User;
                Linkhead.Enabled=true;
                Linkhead.NavigateUrl="?ToPage=1&npage=" + qy_User;
            }

            if (toPage >= pageCount)
            {

                LinkFoot.Enabled = false;   //不能到下一页
                LinkNext.Enabled = false;   //不能到下一页
                CurrentPage.Text=pageCount.ToString();
            }
            else
            {
                LinkFoot.Enabled = true;   //能到下一页
                LinkFoot.NavigateUrl = "?ToPage=" + pageCount + "&npage=" + qy_User;
                LinkNext.Enabled = true;   //能到下一页
                LinkNext.NavigateUrl = "?ToPage=" + (toPage + 1) + "&npage=" + qy_User;
            }


	        //页数息控制
            //显示信息
            TotalPage.Text = System.Convert.ToString(pageCount);
            // This overwrites the CurrentPage text set in the branches above, so the label shows
            // toPage, which is 0 when there are no records.
            CurrentPage.Text= System.Convert.ToString(toPage);
            LbRecord.Text=recordCount.ToString();
            LbPageRecord.Text=pageSize.ToString();




            //绑定数据

            System.Data.SqlClient.SqlDataAdapter mycommand=new System.Data.SqlClient.SqlDataAdapter(strSelect,objConn);
            mycommand.Fill(ds,"ShowPage");
            RP1.DataSource=ds.Tables["ShowPage"].DefaultView;
            RP1.DataBind();

            // The balance is the qygold of this company's highest id; with no rows, 0 is shown.
            DataTable goldTable=MyDataSet("select top 1 [qygold] from [qygoldmanage] where qyname='" +SqlText(qy_User) + "' order by id desc","qygold").Tables["qygold"];

            GoldCount.Text = goldTable.Rows.Count > 0 ? goldTable.Rows[0][0].ToString() : "0";

        }

    }
}
