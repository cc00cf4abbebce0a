/*
 * Handles the friend-site form for FriendSite rows. A visitor's submit inserts a new row, while an
 * admin who opens the page with an id gets that row loaded for an update. Page_Load fills the
 * title literals and the branch dropdown, shows Panel1 only to admins, and loads the edit data on
 * the first request only. Button1_Click checks the captcha cookie, then the validators, then
 * inserts or updates depending on whether id is present. Text goes through MyFormatstr and the row
 * id through SqlId.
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
 

namespace BrivaNor
{
    public class FriendSiteReg : Class1
    {
        protected HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected Literal Literal1;
        protected Literal Literal2;
        protected TextBox SiteName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox SiteUrl;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RadioButtonList RadioButtonList2;
        protected TextBox SiteLogo;
        protected TextBox SiteAdmin;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox SiteEmail;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected TextBox SiteIntro;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected DropDownList Host_DDL;
        protected TextBox yzmText;
        protected Panel Panel1;
        protected RadioButtonList RadioButtonList1;
        protected DropDownList TitleColor;
        protected HtmlInputText order_Text;
        protected Button Button1;
        protected ascx_PageFooter Footer;

        /// <summary>
        /// Used only for the code-26 permission check in Button1_Click.
        /// </summary>
        Code.Admin CA = new Code.Admin();
        private BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();
        /// <summary>
        /// Holds the admin name from the cookie; it is set only when the caller is an admin.
        /// </summary>
        private string session;
        public string s_style;

        protected void Page_Load(object sender, EventArgs e)
        {
            HHLimit.Model_Time.StartTime = DateTime.Now;
            s_style = UI.default_style;
            //初始化
            Literal1.Text = Application["PageTitle"].ToString();
            Literal2.Text = "<a href=" + Application["PageUrl"] + " target='_blank'>" + Application["PageUrl"] + "</a>";    //网站地址

            //检查是否已经登陆
            if (BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                // Panel1 holds admin-only fields and stays hidden for visitors.
                Panel1.Visible = true;
            }
            if (HHLimit.Command.s_copyright().Contains("未"))
            {
                Host_DDL.Enabled = false;
            }
            if (!IsPostBack)
            {
                // The "-1" home item is added first, and MyListDDLTree appends branch entries
                // after it. This runs only on the first request because the items persist across
                // postbacks, and adding them again would duplicate them.
                Host_DDL.Items.Add(new ListItem("首页", "-1"));
                MyListDDLTree(0, "FromTree", Host_DDL);
                // The stored row is loaded only on the first request, so a postback keeps the
                // user's edits.
                if (!String.IsNullOrEmpty(q("id")))
                {
                    //编辑修改
                    editbody();
                }
            }
        }

        protected void editbody()
        {
            //显示修改前的数据
            string id = q("id");
            // SqlId returns "" for a missing or non-numeric id, so no query runs. When no row
            // matches, the form stays empty.
            if (SqlId(id) == "") return;
            string _strsql = "select * from [FriendSite] where id=" + SqlId(id);
            DataTable dt = MyDataSet(_strsql, "tb1").Tables[0];
            if (dt.Rows.Count == 0) return;
            DataRow myRow = dt.Rows[0];
            // Columns 1 to 8 are read by number, so they depend on the FriendSite column order.
            SiteName.Text = myRow[1].ToString();        //网站名称
            SiteUrl.Text = myRow[2].ToString();      //网站地址
            SiteLogo.Text = myRow[3].ToString();         //LOGO
            SiteEmail.Text = myRow[4].ToString();           //管理员邮箱
            SiteAdmin.Text = myRow[5].ToString();          //管理员
            SiteIntro.Text = myRow[6].ToString();       //网站简介
            // SelectedValue throws ArgumentOutOfRangeException if the stored value is not one of
            // the list's items.
            RadioButtonList1.SelectedValue = myRow[7].ToString();    //是否审核
            RadioButtonList2.SelectedValue = myRow[8].ToString();   //网站类型
            order_Text.Value = myRow["orderID"].ToString();            //排序号
            Host_DDL.SelectedValue = myRow["HostClass"].ToString();          //分站类别
            TitleColor.SelectedValue = myRow["color"].ToString();            //标题醒目
        }
        //修改
        protected void Button1_Click(object sender, EventArgs e)
        {

            // Only admins face the code-26 check. A visitor skips it, and the id check below stops
            // a visitor from updating.
            if (BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                session = Request.Cookies["AdminUser"].Values["name"];
                if (CA.Exists_Purview(session, "26"))
                {
                    NoPurview();
                    return;
                }
            }
            string id = q("id");
            string name = MyFormatstr(SiteName.Text);
            string url = MyFormatstr(SiteUrl.Text);
            string logo = MyFormatstr(SiteLogo.Text);
            string admin = MyFormatstr(SiteAdmin.Text);
            string intro = MyFormatstr(SiteIntro.Text);
            string email = MyFormatstr(SiteEmail.Text);
            string ok = RadioButtonList1.SelectedValue;
            string color;
            // The order number comes from a plain HTML input, and its single quotes are doubled
            // here.
            string order_ID = order_Text.Value.Trim().Replace("'", "''");
            color = TitleColor.SelectedValue;
            string HostClass = Host_DDL.SelectedValue;

            // A missing captcha cookie, or text that differs even in letter case, stops the submit
            // before validation.
            if (Request.Cookies["yzmCookiestr"] == null || yzmText.Text != Request.Cookies["yzmCookiestr"]["ImgCode"])
            {
                JsWindows("验证码错误！", "");
                return;
            }
            if (this.Page.IsValid)
            {
                string sql;        //SQL语句
                // An empty id means a new row. PageType comes straight from RadioButtonList2.
                if (string.IsNullOrEmpty(id))
                {
                    sql = "insert into FriendSite(PageName,PageUrl,PageLogo,UserEmail,PageUserName,PageBody,PageOk,PageType,orderID,color,HostClass) values('" + name + "','" + url + "','" + logo + "','" + email + "','" + admin + "','" + intro + "','" + ok + "','" + RadioButtonList2.SelectedValue + "','" + order_ID + "','" + color + "','" + HostClass + "')";
                    MysqlExecute(sql);
                    JsWindows("申请成功。", "default.aspx");
                }
                else
                {
                    // Updating always needs an admin, whatever the permission check above did.
                    if (!BrivaNor.BLL.Admin.Account.IsAdmin())
                    {
                        NoPurview();
                        return;
                    }
                    Button1.Text = "修改";
                    // The row is chosen through SqlId, which keeps only an integer id.
                    sql = "update FriendSite set PageName='" + name + "',PageUrl='" + url + "',PageLogo='" + logo + "',UserEmail='" + email + "',PageUserName='" + admin + "',PageBody='" + intro + "',PageOk='" + ok + "',PageType='" + RadioButtonList2.SelectedValue + "',orderID='" + order_ID + "',color='" + color + "',HostClass='" + HostClass + "' where id=" + SqlId(id);
                    MysqlExecute(sql);
                    JsWindows("修改成功。", "default.aspx");
                }

            }
        }

        //只保留整数编号
        private static string SqlId(string value)
        {
            // " 42 " becomes "42". Null, "4,5" or "abc" become "".
            int n;
            if (value != null && int.TryParse(value.Trim(), out n))
            {
                return n.ToString();
            }
            return "";
        }
    }
}
