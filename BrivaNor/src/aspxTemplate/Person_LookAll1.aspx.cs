/*
 * Shows a person's full résumé for the id value and decides whether the viewer may see the contact
 * details. Page_Load loads the profile by id and binds the basic-info, job-intention and contact
 * repeaters from the profile's pname. It then counts the view and applies the visibility rules. A
 * logged-in person sees contacts only on their own résumé. Without a person login, the viewer must
 * be a logged-in company with finished details.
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
using System.Data.SqlClient;

namespace BrivaNor.aspxTemplate
{
    public partial class Person_LookAll1 : Class1
    {
        public string s_style;
        public string s_username;
        public string nameid;
        public string uid;
        private BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();
     
        protected void Page_Load(object sender, EventArgs e)
        {
            HHLimit.Model_Time.StartTime = System.DateTime.Now;
            s_style = UI.default_style;

            uid = q("id");

            // The columns are read by position below: 0 is pname and 1 is realname.
            DataTable userTable = MyDataSet("select [pname],[realname],[templatenum] from [Person_Basemeans] where id='" + EscapeSql(uid) + "'", "tb1").Tables[0];
          
            if (userTable.Rows.Count > 0)
            {
                nameid = userTable.Rows[0][0].ToString();
                s_username = userTable.Rows[0][1].ToString();

                jbzl.DataSource = MyDataSet("select * from Person_Basemeans where pname='" + EscapeSql(nameid) + "'", "jbzl").Tables[0].DefaultView;
                jbzl.DataBind();
                string sql = "select * from WillJob where pname='" + EscapeSql(nameid) + "'";
                qzyx.DataSource = MyDataSet(sql, "qzyx").Tables[0].DefaultView;
                qzyx.DataBind();

                lxfsRP.DataSource = MyDataSet("select * from Person_Basemeans where pname='" + EscapeSql(nameid) + "'", "lxfsRP").Tables[0].DefaultView;

                lxfsRP.DataBind();

                // Every load that finds the profile, postbacks included, adds one to lookcount.
                string sqlcount = "update [Person_Basemeans] set lookcount=lookcount+1 where pname='" + EscapeSql(nameid) + "'";
                MysqlExecute(sqlcount);
            }
            else {

               

                // When no profile matches, nameid stays null. EscapeSql passes null through and
                // concatenation turns it into '', so the later lookups use pname = ''.
                JsWindows("该会员还未任何资料", "default.aspx");
            }

            string username_person = BLL.Person.Account.GetCurrentUserUsername();
            // The person login is checked first and takes precedence over any company login.
            if (string.IsNullOrEmpty(username_person))
            {
                lxfsRP.Visible = false;
                boollxfs.Text = "您还没有登录本站或您的资料不完整，所以暂时无法查阅人才的联系方式！如果您想了解人才的详细信息，请先登录！如果您还不是本站会员请先免费注册！";
            }
            else
            {
                DataTable willTable = MyDataSet("select [pname] from [willjob] where pname='" + EscapeSql(nameid) + "'", "mytable").Tables[0];
                // Without a WillJob row, an empty string is compared against the username instead.
                string ls_loginname = willTable.Rows.Count > 0 ? willTable.Rows[0]["pname"].ToString() : "";
                string p_sql = MyDataSet("select [username] from [Person_Login] where username='" + EscapeSql(username_person) + "'", "mytable").Tables[0].Rows[0]["username"].ToString();
                // Contacts show only when the résumé's WillJob pname equals the logged-in person's
                // username, so a person sees contact details only on their own résumé.
                if (ls_loginname == p_sql)
                {
                    this.lxfsRP.Visible = true;
                    this.boollxfs.Visible = false;
                }
                else
                {
                    this.lxfsRP.Visible = false;
                    this.boollxfs.Text = "您是个人用户，出于隐私保护，不能查看其他个人的联系方式。";
                    return;
                }
                // Both branches return, so the company rules below run only when no person is
                // logged in.
                return;
            }

            string username = BLL.Company.Account.GetCurrentUserUsername();
            // Without a person login, a company must be logged in and have finished its details.
            // This replaces the visibility set earlier.
            if (string.IsNullOrEmpty(username) || !BLL.Company.Account.IsFinishDetails(username))
            {
                lxfsRP.Visible = false;
                boollxfs.Text = "您还没有登录本站或您的资料不完整，所以暂时无法查阅人才的联系方式！如果您想了解人才的详细信息，请先登录！如果您还不是本站会员请先免费注册！";
            }
            else
            {
                this.lxfsRP.Visible = true;
                this.boollxfs.Visible = false;
            }
        }

        private static string EscapeSql(string value)
        {
            // Doubles single quotes; null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
