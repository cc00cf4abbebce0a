/*
 * Serves a form for applying for, or editing, a FriendSite entry. Page_Load fills two literals
 * from the PageTitle and PageUrl application values and shows Panel1 to admins. On first load it
 * fills Host_DDL and, when the query carries an id, loads that row through editbody. Button1_Click
 * checks rights and the typed image code against the yzmCookiestr cookie. It then inserts a new
 * row when the id is empty, or otherwise updates the row with that id, and reports through
 * JsWindows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ClassLibrary1;
using BrivaNor.Code;
using HHLimit;

    namespace BrivaNor.About
    {
        public partial class FrientLinks : Class1
        {
            private string session;
            private BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
            public  string s_style;
            protected void Page_Load(object sender, EventArgs e)
            {
                this.Literal1.Text = this.Application["PageTitle"].ToString();
                this.Literal2.Text = "<a href=" + Application["PageUrl"] + " target='_blank'>" + Application["PageUrl"] + "</a>";
                if (BrivaNor.BLL.Admin.Account.IsAdmin())
                {
                    this.Panel1.Visible = true;
                }
                if (Command.s_copyright().Contains("未"))
                {
                    this.Host_DDL.Enabled = false;
                }
                if (!IsPostBack)
                {
                    // Filled only on first load, with the -1 entry added first so it heads the
                    // list before MyListDDLTree appends the tree starting at 0.
                    this.Host_DDL.Items.Add(new ListItem("首页", "-1"));
                    MyListDDLTree(0, "FromTree", this.Host_DDL);
                    // editbody must run after Host_DDL is filled, because it assigns
                    // Host_DDL.SelectedValue, and that assignment throws
                    // ArgumentOutOfRangeException when the value is not among the items.
                    if (!string.IsNullOrEmpty(q("id")))
                    {
                        editbody();
                    }
                }
            }
            protected void editbody()//修改
            {
                int id;
                // A missing or non-numeric id leaves id at 0, and the select then runs with id=0;
                // an empty result leaves the form blank.
                int.TryParse(q("id"), out id);
                string sql = "select * from [FriendSite] where id=" + id + "";
                DataTable dt = MyDataSet(sql, "tb1").Tables[0];
                if (dt.Rows.Count == 0)
                {
                    return;
                }
                DataRow rows = dt.Rows[0];
                // Columns 1 to 8 are read by position in the same order the insert lists PageName
                // through PageType, so this relies on id being column 0 and on that column order
                // holding.
                SiteName.Text = rows[1].ToString();
                SiteUrl.Text = rows[2].ToString();
                SiteLogo.Text = rows[3].ToString();
                SiteEmail.Text = rows[4].ToString();
                SiteAdmin.Text = rows[5].ToString();
                SiteIntro.Text = rows[6].ToString();
                // Like Host_DDL below, these SelectedValue assignments throw if the stored value
                // matches no list item.
                RadioButtonList1.SelectedValue = rows[7].ToString();
                RadioButtonList2.SelectedValue = rows[8].ToString();
                this.order_Text.Value = rows["orderID"].ToString();
                this.Host_DDL.SelectedValue = rows["HostClass"].ToString();
                this.TitleColor.SelectedValue = rows["color"].ToString();
            }
            protected void Button1_Click(object sender, EventArgs e)
            {
                // A true Exists_Purview result for code 26 stops an admin; a non-admin is stopped
                // whenever the id query value is non-empty.
                if (BrivaNor.BLL.Admin.Account.IsAdmin())
                {
                    session = Request.Cookies["AdminUser"].Values["name"];
                    if (CA.Exists_Purview(session, "26"))
                    {
                        NoPurview();
                        return;
                    }
                }
                else if (!string.IsNullOrEmpty(q("id")))
                {
                    NoPurview();
                    return;
                }
                
                string id = q("id");
                string SiteName = MyFormatstr(this.SiteName.Text);
                string SiteUrl = MyFormatstr(this.SiteUrl.Text);
                string SiteLogo = MyFormatstr(this.SiteLogo.Text);
                string SiteAdmin = MyFormatstr(this.SiteAdmin.Text);
                string SiteIntro = MyFormatstr(this.SiteIntro.Text);
                string SiteEmail = MyFormatstr(this.SiteEmail.Text);
                string RadioButtonList1 = this.RadioButtonList1.SelectedValue;
                string order = MyFormatstr(this.order_Text.Value.Trim());
                string titlecolor = this.TitleColor.SelectedValue;
                string hostclass = this.Host_DDL.SelectedValue;
                // The typed code is compared case-insensitively with ImgCode in the yzmCookiestr
                // cookie; a missing cookie fails the short-circuit test before the cookie's
                // indexer is read.
                if (Request.Cookies["yzmCookiestr"] == null || this.yzmText.Text.ToLower() != Request.Cookies["yzmCookiestr"]["ImgCode"].ToString().ToLower())
                {
                    JsWindows("验证码错误！");
                    return;
                }
                else 
                {
                    // An empty id means a new application and an insert; any other id value goes
                    // to the update branch.
                    if (id == "")
                    {
                        string sql = "insert into FriendSite(PageName,PageUrl,PageLogo,UserEmail,PageUserName,PageBody,PageOk,PageType,orderID,color,HostClass) values('" + SiteName + "','" + SiteUrl + "','" + SiteLogo + "','" + SiteEmail + "','" + SiteAdmin + "','" + SiteIntro + "','" + RadioButtonList1 + "','" + this.RadioButtonList2.SelectedValue + "','"+order+"','"+titlecolor+"','"+hostclass+"')";
                        MysqlExecute(sql);
                        JsWindows("申请成功。", "/index.aspx");
                    }
                    else
                    {
                        Button1.Text = "修改";
                        int editId;
                        // TryParse yields 0 for a non-numeric id, so the update then targets the
                        // row with id=0.
                        int.TryParse(id, out editId);
                        string sql = "update FriendSite set PageName='" + SiteName + "',PageUrl='" + SiteUrl + "',PageLogo='" + SiteLogo + "',UserEmail='" + SiteEmail + "',PageUserName='" + SiteAdmin + "',PageBody='" + SiteIntro + "',PageOk='" + RadioButtonList1 + "',PageType='" + this.RadioButtonList2.SelectedValue + "',orderID='"+order+"',color='"+titlecolor+"',HostClass='"+hostclass+"' where id=" + editId + "";
                        MysqlExecute(sql);
                        JsWindows("修改成功。", "/admin/FriendManage.aspx?type=");
                    }
                }
            }
        }
    }
