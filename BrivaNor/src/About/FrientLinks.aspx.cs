/*
 * Serves a form that adds or edits one FriendSite row. On the first request Page_Load fills the
 * host-class list and, when an id is supplied, editbody copies that row into the controls.
 * Button1_Click checks the captcha and page validity, then inserts a new row when no id was given
 * or, for administrators only, updates the row with that id. Administrators also see Panel1 and
 * are checked against purview code "26" before saving.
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

namespace BrivaNor.About
{
    public partial class FrientLinks : Class1
    {
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        private string session;
        public string s_style;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Application["PageTitle"] must be set before this page runs, because a missing value
            // makes ToString throw.
            Literal1.Text = Application["PageTitle"].ToString();
            Literal2.Text = "<a href=" + Application["PageUrl"] + " target='_blank'>" + Application["PageUrl"] + "</a>";

            if (BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                Panel1.Visible = true;
            }

            // When the text returned by s_copyright contains this character, the host-class list
            // is disabled, so a save keeps whichever item was selected when the page was rendered.
            if (HHLimit.Command.s_copyright().Contains("未"))
            {
                Host_DDL.Enabled = false;
            }


            // The list is filled only on the first request, since adding the items again on each
            // postback would duplicate them.
            if (!IsPostBack)
            {
                Host_DDL.Items.Add(new ListItem("首页", "-1"));
                MyListDDLTree(0, "FromTree", Host_DDL);

                // editbody runs after the list is filled so that the stored HostClass can be
                // selected in it.
                if (!string.IsNullOrEmpty(q("id")))
                { editbody(); }

            }
        }
        protected void editbody()
        {
            string id = q("id");
            int idValue;
            // A non-numeric id leaves idValue at 0, so the query looks up id 0 and returns early
            // if no such row exists.
            int.TryParse(id, out idValue);
            string str = "select * from [FriendSite] where id=" + idValue;
            DataTable dt = MyDataSet(str, "tb1").Tables[0];
            if (dt.Rows.Count == 0) { return; }
            DataRow r = dt.Rows[0];
            // Columns 1 to 8 are read by position, so the FriendSite column order must match these
            // controls. The stored values for the two radio lists, Host_DDL and TitleColor must
            // each match an existing item, because setting SelectedValue to an unknown value
            // throws.
            SiteName.Text = r[1].ToString();
            SiteUrl.Text = r[2].ToString();
            SiteLogo.Text = r[3].ToString();
            SiteEmail.Text = r[4].ToString();
            SiteAdmin.Text = r[5].ToString();
            SiteIntro.Text = r[6].ToString();
            RadioButtonList1.SelectedValue = r[7].ToString();
            RadioButtonList2.SelectedValue = r[8].ToString();
            order_Text.Value = r["orderID"].ToString();
            Host_DDL.SelectedValue = r["HostClass"].ToString();
            TitleColor.SelectedValue = r["color"].ToString();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            //权限判断
            if (BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                // For administrators only, the name value of the AdminUser cookie is passed with
                // code "26" to Exists_Purview, and a true result ends the click through NoPurview.
                // Non-administrators skip this check.
                session = Request.Cookies["AdminUser"].Values["name"];
                if (CA.Exists_Purview(session, "26"))
                {
                    NoPurview(); return;
                }
            }


            string id = q("id");
            string sitename = MyFormatstr(SiteName.Text);
            string siteurl = MyFormatstr(SiteUrl.Text);
            string sitelogo = MyFormatstr(SiteLogo.Text);
            string siteadmin = MyFormatstr(SiteAdmin.Text);
            string siteintro = MyFormatstr(SiteIntro.Text);
            string siteEmail = MyFormatstr(SiteEmail.Text);
            string pageok = RadioButtonList1.SelectedValue;
            string color;
            // The order value is trimmed and its single quotes are doubled before it goes into the
            // SQL text. The other text fields pass through MyFormatstr instead.
            string order = order_Text.Value.Trim().Replace("'", "''");
            color = TitleColor.SelectedValue;
            string Hostclass = Host_DDL.SelectedValue;
            // A missing yzmCookiestr cookie, or typed text that differs from its ImgCode value,
            // stops the save before anything is written. The comparison is case-sensitive.
            if (Request.Cookies["yzmCookiestr"] == null || yzmText.Text != Request.Cookies["yzmCookiestr"]["ImgCode"])
            {
                JsWindows("验证码错误！", ""); return;
            }
            if (Page.IsValid == true)
            {
                // An empty id means a new entry. The insert lists eleven columns, and its eleven
                // values follow in the same order.
                if (id == "")
                {
                    string str = "insert into FriendSite(PageName,PageUrl,PageLogo,UserEmail,PageUserName,PageBody,PageOk,PageType,orderID,color,HostClass) values('" + sitename + "','" + siteurl + "','" + sitelogo + "','" + siteEmail + "','" + siteadmin + "','" + siteintro + "','" + pageok + "','" + RadioButtonList2.SelectedValue + "','" + order + "','" + color+"','"+Hostclass+"')";
                    MysqlExecute(str);
                    JsWindows("申请成功。", "/admin/FriendManage.aspx?type=");
                }
                else
                {

                    // Editing an existing row is allowed only for administrators, separately from
                    // the purview check above.
                    if (!BrivaNor.BLL.Admin.Account.IsAdmin())
                    {
                        NoPurview(); return;
                    }
                    Button1.Text = "修改";
                    int idValue;
                    // As in editbody, a non-numeric id becomes 0, so the update then targets id 0.
                    int.TryParse(id, out idValue);
                    String str = "update FriendSite set PageName='" + sitename + "',PageUrl='" + siteurl + "',PageLogo='" + sitelogo + "',UserEmail='" + siteEmail + "',PageUserName='" + siteadmin + "',PageBody='" + siteintro + "',PageOk='" + pageok + "',PageType='" + RadioButtonList2.SelectedValue + "',orderID='" + order + "',color='" + color + "',HostClass='" + Hostclass + "' where id=" + idValue;

                    MysqlExecute(str);
                    JsWindows("修改成功。", "/admin/FriendManage.aspx?type=");
                }
            }

        }
    }
}
