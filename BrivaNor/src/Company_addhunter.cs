/*
 * Manages a company's headhunter job posts in Hunter_Manage. Every request first checks that
 * Company_Basemeans has a row for the qyUser cookie name. On the first request the Action query
 * value picks the mode: Add or Edit set P1 visible and P2 hidden, Edit also prefills the controls
 * from the chosen row, and Del deletes it. After that, each request counts the company's rows,
 * works out the page number, builds that page's SELECT and the first, previous, next and last
 * links, and binds RP1. Button1_Click requires a child job class and then inserts or updates,
 * depending on the same Action value.
 */
namespace BrivaNor
{
    using System;
    using System.Data;
    using System.Configuration;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    
    
    public class Company_addhunter : Class1
    {
        
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected BrivaNor.ascx_PageTop2 PageTop2;
        
        protected BrivaNor.Company.LeftDH LeftPage;
        
        protected System.Web.UI.WebControls.Panel P1;
        
        protected System.Web.UI.WebControls.DropDownList JobClass;
        
        protected System.Web.UI.WebControls.Label Label1;
        
        protected System.Web.UI.WebControls.TextBox JobFrom;
        
        protected System.Web.UI.WebControls.TextBox JobTitle;
        
        protected System.Web.UI.WebControls.DropDownList JobYear;
        
        protected System.Web.UI.WebControls.DropDownList JobMoney;
        
        protected System.Web.UI.WebControls.TextBox JobMan;
        
        protected System.Web.UI.WebControls.DropDownList Jobxl;
        
        protected System.Web.UI.WebControls.DropDownList jobxz;
        
        protected System.Web.UI.HtmlControls.HtmlTextArea FreeTextBox1;
        
        protected System.Web.UI.HtmlControls.HtmlTextArea FreeTextBox2;
        
        protected System.Web.UI.WebControls.Button Button1;
        
        protected System.Web.UI.WebControls.Panel P2;
        
        protected System.Web.UI.WebControls.Repeater RP1;
        
        protected System.Web.UI.WebControls.Label LbRecord;
        
        protected System.Web.UI.WebControls.Label CurrentPage;
        
        protected System.Web.UI.WebControls.Label TotalPage;
        
        protected System.Web.UI.WebControls.Label LbPageRecord;
        
        protected System.Web.UI.WebControls.HyperLink Linkhead;
        
        protected System.Web.UI.WebControls.HyperLink LinkPrev;
        
        protected System.Web.UI.WebControls.HyperLink LinkNext;
        
        protected System.Web.UI.WebControls.HyperLink LinkFoot;
        
        protected BrivaNor.ascx_PageFooter PageFooter;
        
        /// <summary>
        /// Set in Page_Load on every request, postbacks included, so Button1_Click has the owner
        /// name when it runs.
        /// </summary>
        private string s_qyUser;
        
        protected void Page_Load(object sender, System.EventArgs e)
        {
            this.MyqyLogin();
            this.s_qyUser = this.Server.UrlDecode(this.Request.Cookies["qyUser"].Values["name"]);
            SqlDataReader drbase;
            drbase = this.MyDataReader("select * from [Company_Basemeans] where pname=\'" + EscapeSql(this.s_qyUser) + "\'");
            // Without a base record, a script that redirects to reg_Basemeans.aspx is written into
            // the response. The server code still carries on and renders the rest of the page.
            if (drbase.Read() == false)
            {
                this.Response.Write("<script>alert(\'请填写完整您的基本资料！\');window.location=\'reg_Basemeans.aspx\'</script>");
            }
            this.MyCloseConn();
            if (!(this.IsPostBack))
            {
                this.MyListDDLTree(0, "JobTree", this.JobClass);
                // The default FreeTextBox2 text is built from the PageEmail and Pagetitle
                // application values; on Edit it is replaced by the stored body2.
                this.FreeTextBox2.Value = ("简历投递地址：" + Application["PageEmail"] + "</STRONG></LI><LI><STRONG>请注明您所要申请的职位名称。</STRONG></LI><LI><STRONG>请注明您的户口所在地。 </STRONG></LI><LI><STRONG>请您在应聘材料上标明，此职位的信息来源于\"" + Application["Pagetitle"] + "\"");
                // Add and Edit both end with P1 visible; Del and any other value fall to the else
                // branch, which sets P2 visible.
                if ((this.q("Action") == "Add"))
                {
                    this.P1.Visible = true;
                    this.P2.Visible = false;
                }
                else
                {
                    this.P1.Visible = false;
                    this.P2.Visible = true;
                }
                string ID;
                ID = this.q("id");
                if ((this.q("Action") == "Edit"))
                {
                    this.P1.Visible = true;
                    this.P2.Visible = false;
                    this.Button1.Text = "修 改";
                    DataRow MyDs1;
                    // The id is placed in a quoted literal with quotes doubled. An id with no row
                    // makes Rows[0] throw.
                    MyDs1 = this.MyDataSet("select * from Hunter_Manage where id=\'" + EscapeSql(ID) + "\'", "drowJobClassID").Tables[0].Rows[0];
                    this.JobClass.SelectedValue = MyDs1["jobclassid"].ToString();
                    this.JobFrom.Text = MyDs1["jobfrom"].ToString();
                    this.JobTitle.Text = MyDs1["jobtitle"].ToString();
                    this.JobYear.SelectedValue = MyDs1["jobyear"].ToString();
                    this.JobMoney.SelectedValue = MyDs1["jobmoney"].ToString();
                    this.JobMan.Text = MyDs1["jobman"].ToString();
                    this.Jobxl.SelectedValue = MyDs1["jobxl"].ToString();
                    this.jobxz.SelectedValue = MyDs1["jobxz"].ToString();
                    this.FreeTextBox1.Value = MyDs1["body1"].ToString();
                    this.FreeTextBox2.Value = MyDs1["body2"].ToString();
                }
                // Del runs before the listing query below, so the list bound on this request
                // already leaves out the deleted row. The pname condition limits the delete to the
                // company's own posts.
                if ((this.q("Action") == "Del"))
                {
                    string MyDataSql;
                    MyDataSql = "delete from Hunter_Manage where id=\'" + EscapeSql(ID) + "\' and pname=\'" + EscapeSql(this.s_qyUser) + "\'";
                    this.MysqlExecute(MyDataSql);
                }
            }
            DataSet MyData1;
            MyData1 = new DataSet();
            string npage1;
            npage1 = this.s_qyUser;
            int PageSize;
            PageSize = 30;
            int RecordCount;
            int PageCount;
            int ToPage;
            ToPage = Convert.ToInt32(Request.QueryString["ToPage"]);
            string MyCountString;
            MyCountString = "select count(id) from hunter_manage where pname=\'" + EscapeSql(npage1) + "\'";
            string ConnectionString;
            // The count uses its own SqlConnection from the "0745Job" connection string, opened
            // and closed around ExecuteScalar. The adapter below reuses this closed connection.
            ConnectionString = ConfigurationManager.ConnectionStrings["0745Job"].ToString();
            SqlConnection MyConn;
            MyConn = new SqlConnection(ConnectionString);
            SqlCommand MyCommand;
            MyCommand = new SqlCommand(MyCountString, MyConn);
            MyConn.Open();
            RecordCount = Convert.ToInt32(MyCommand.ExecuteScalar());
            MyConn.Close();
            // Ceiling division: 61 records at 30 per page give 61/30 = 2, plus 1 = 3 pages, while
            // 60 records give exactly 2.
            if (((RecordCount % PageSize) != 0))
            {
                PageCount = ((RecordCount / PageSize) + 1);
            }
            else
            {
                PageCount = (RecordCount / PageSize);
            }
            // Convert.ToInt32(null) is 0, so this turns a missing or zero ToPage into page 1.
            if ((ToPage == Convert.ToInt32(((System.Object)(null)))))
            {
                ToPage = 1;
            }
            // With no records PageCount is 0, so ToPage becomes 0 here. The ToPage <= 1 tests
            // below then use the first-page query and disable the first and previous links.
            if ((ToPage > PageCount))
            {
                ToPage = PageCount;
            }
            string MyDataSql2;
            if ((ToPage <= 1))
            {
                // The first page takes the newest 30 rows directly.
                MyDataSql2 = ("select top " 
                            + (PageSize + ((" * from hunter_manage where pname=\'" 
                                + (EscapeSql(npage1) + "\' order by id desc")))));
            }
            else
            {
                // Later pages skip the ids of all earlier pages. For ToPage 3 the inner query
                // picks the top 60 ids in descending order, and the outer query takes the next 30
                // rows not in that set.
                MyDataSql2 = ("select top " 
                            + (PageSize 
                            + (" * from hunter_manage where pname=\'" 
                            + (EscapeSql(npage1) 
                            + ("\' and id not in (select top " 
                            + ((PageSize * (ToPage - 1)) 
                            + (" id from hunter_manage where pname=\'" 
                            + (EscapeSql(npage1) + "\' order by id desc) order by id desc"))))))));
            }
            if ((ToPage <= 1))
            {
                this.LinkPrev.Enabled = false;
                this.Linkhead.Enabled = false;
                this.CurrentPage.Text = "1";
            }
            else
            {
                this.LinkPrev.Enabled = true;
                // The links are bare query strings, so they keep the current page path and drop
                // any Action or id value from the URL.
                this.LinkPrev.NavigateUrl = ("?ToPage=" 
                            + ((ToPage - 1) + ("&npage=" + npage1)));
                this.Linkhead.Enabled = true;
                this.Linkhead.NavigateUrl = ("?ToPage=1&npage=" + npage1);
            }
            // When ToPage is at or past PageCount, including 0 with no records, the next and last
            // links are disabled.
            if ((ToPage >= PageCount))
            {
                this.LinkFoot.Enabled = false;
                this.LinkNext.Enabled = false;
                this.CurrentPage.Text = PageCount.ToString();
            }
            else
            {
                this.LinkFoot.Enabled = true;
                this.LinkFoot.NavigateUrl = ("?ToPage=" + (PageCount + ("&npage=" + npage1)));
                this.LinkNext.Enabled = true;
                this.LinkNext.NavigateUrl = ("?ToPage=" 
                            + ((ToPage + 1) 
                            + ("&npage=" + npage1)));
            }
            this.TotalPage.Text = Convert.ToString(PageCount);
            this.CurrentPage.Text = Convert.ToString(ToPage);
            this.LbRecord.Text = RecordCount.ToString();
            this.LbPageRecord.Text = PageSize.ToString();
            SqlDataAdapter MyData2;
            MyData2 = new SqlDataAdapter(MyDataSql2, MyConn);
            // Fill opens the closed MyConn itself and closes it again when done.
            MyData2.Fill(MyData1, "ShowPage");
            this.RP1.DataSource = MyData1.Tables["ShowPage"].DefaultView;
            this.RP1.DataBind();
        }
        
        protected void Button1_Click(object sender, System.EventArgs e)
        {
            string qy_Name;
            qy_Name = this.s_qyUser;
            string JobClassID;
            JobClassID = this.JobClass.SelectedValue;
            DataRow m_drJobClassID;
            // JobTree rows with pid 0 are top-level classes. Choosing one stops the save with the
            // message in Label1; an id with no row makes Rows[0] throw.
            m_drJobClassID = this.MyDataSet("select pid from JobTree where id=\'" + EscapeSql(JobClassID) + "\'", "drowJobClassID").Tables[0].Rows[0];
            if ((m_drJobClassID[0].ToString() == "0"))
            {
                this.Label1.Text = "请在职位类别中选择职位子类！";
                return;
            }
            string JobClass;
            // The drop-down values stored as text come from the item text, while typed fields and
            // both bodies go through MyFormatstr.
            JobClass = this.JobClass.SelectedItem.Text.Trim();
            string JobFrom;
            JobFrom = this.MyFormatstr(this.JobFrom.Text.Trim());
            string JobTitle;
            JobTitle = this.MyFormatstr(this.JobTitle.Text.Trim());
            string JobYear;
            JobYear = this.JobYear.SelectedItem.Text.Trim();
            string JobMoney;
            JobMoney = this.JobMoney.SelectedItem.Text.Trim();
            string JobMan;
            JobMan = this.MyFormatstr(this.JobMan.Text.Trim());
            string JobXL;
            JobXL = this.Jobxl.SelectedItem.Text.Trim();
            string JobXZ;
            JobXZ = this.jobxz.SelectedItem.Text.Trim();
            string JobMsg1;
            JobMsg1 = this.MyFormatstr(this.FreeTextBox1.Value);
            string JobMsg2;
            JobMsg2 = this.MyFormatstr(this.FreeTextBox2.Value);
            string m_Now;
            // ToShortDateString follows the server's current culture, so the stored addtime text
            // format depends on it.
            m_Now = DateTime.Now.ToShortDateString();
            // Add and Edit are separate checks on q("Action") from the posted URL. Any other value
            // saves nothing on click.
            if ((this.q("Action") == "Add"))
            {
                string MyAdd;
                // The values follow the column list in order, and ispast always gets the fixed
                // text at the end.
                MyAdd = (
                            "INSERT INTO Hunter_Manage (pname,jobclassid ,jobclass, jobfrom, jobtitle, " +
                            "jobyear, jobmoney, jobman, jobxl, jobxz, body1, body2, addtime,ispast) VALUES ('" +
                            (EscapeSql(qy_Name) + ("\',\'" +
                            (EscapeSql(JobClassID) + ("\',\'" +
                            (JobClass + ("\',\'" +
                            (JobFrom + ("\',\'" +
                            (JobTitle + ("\',\'" +
                            (JobYear + ("\',\'" +
                            (JobMoney + ("\',\'" +
                            (JobMan + ("\',\'" +
                            (JobXL + ("\',\'" +
                            (JobXZ + ("\',\'" +
                            (JobMsg1 + ("\',\'" +
                            (JobMsg2 + ("\',\'" +
                            (m_Now + "\',\'申请猎头\')"))))))))))))))))))))))))));
                this.MysqlExecute(MyAdd);
                this.Response.Write("<script>alert(\'猎头职位修改成功！\');window.location=\'addhunter.aspx\'</script>");
            }
            string MyID;
            MyID = this.q("id");
            if ((this.q("Action") == "Edit"))
            {
                string MyModify;
                // The update also refreshes addtime and resets ispast. The id and pname conditions
                // limit the change to a row owned by the cookie name.
                MyModify = (
                            "update Hunter_Manage set JobClassID=\'" +
                            (EscapeSql(JobClassID) + ("\',jobclass=\'" +
                            (JobClass + ("\',jobfrom=\'" +
                            (JobFrom + ("\',jobtitle=\'" +
                            (JobTitle + ("\',jobyear=\'" +
                            (JobYear + ("\',jobmoney=\'" +
                            (JobMoney + ("\',jobman=\'" +
                            (JobMan + ("\',jobxl=\'" +
                            (JobXL + ("\',jobxz=\'" +
                            (JobXZ + ("\',body1=\'" +
                            (JobMsg1 + ("\',body2=\'" +
                            (JobMsg2 + ("\',addtime=\'" +
                            (m_Now + ("\',ispast=\'申请猎头\' where id=\'" 
                                + (EscapeSql(MyID) + "\' and pname=\'" + EscapeSql(qy_Name) + "\'"))))))))))))))))))))))))));
                this.MysqlExecute(MyModify);
                this.Response.Write("<script>alert(\'猎头职位修改成功！\');window.location=\'addhunter.aspx\'</script>");
            }
        }
        
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("\'", "\'\'");
        }
    }
}
