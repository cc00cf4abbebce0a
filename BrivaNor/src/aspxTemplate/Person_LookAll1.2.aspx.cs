/*
 * Shows a member's resume chosen by the "id" query value. It finds the member's pname, binds basic
 * details, job intentions and contact info, and increments the view counter. It then decides
 * whether contacts are shown. A visitor who is not a logged-in person must be a company user with
 * finished details. A logged-in person sees contacts only when the resume is their own.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using HHLimit;
using System.Data.SqlClient;
using BrivaNor.BLL.Config;

namespace BrivaNor.aspxTemplate
{
    public partial class Person_LookAll1 : Class1
    {
        private UIConfig UI = new UIConfig();
        public string s_style;
        public string s_username;
        public string nameid;
        public string uid;

        protected void Page_Load(object sender, EventArgs e)
        {
            Model_Time.StartTime = System.DateTime.Now;
            s_style = UI.default_style;

            uid = q("id");
            DataTable dt4 = MyDataSet("select [pname],[realname],[templatenum] from [Person_Basemeans] where id='" + (uid ?? "").Replace("'", "''") + "'", "tb1").Tables[0];
            if (dt4.Rows.Count > 0)
            {
                // Positions follow the select list, so index 0 is pname and index 1 is realname.
                nameid = dt4.Rows[0][0].ToString();
                s_username = dt4.Rows[0][1].ToString();
                jbzl.DataSource = MyDataSet("select * from Person_Basemeans where pname='" + nameid.Replace("'", "''") + "'", "jbzl").Tables[0].DefaultView;
                jbzl.DataBind();

                string sql4 = "select * from WillJob where pname='" + nameid.Replace("'", "''") + "'";

                qzyx.DataSource = MyDataSet(sql4, "qzyx").Tables[0].DefaultView;
                qzyx.DataBind();

                lxfsRP.DataSource = MyDataSet("select * from Person_Basemeans where pname='" + nameid.Replace("'", "''") + "'", "lxfsRP").Tables[0].DefaultView;
                lxfsRP.DataBind();

                // Every load of an existing resume, postbacks included, adds one to lookcount.
                string cmd = "update [Person_Basemeans] set lookcount=lookcount+1 where pname='" + nameid.Replace("'", "''") + "'";
                MysqlExecute(cmd);
            }
            else
            {
                // With no matching id nothing is bound and nameid stays null, yet the visibility
                // check below still runs.
                JsWindows("该会员还未任何资料", "default.aspx");
            }

            string myusername = BLL.Person.Account.GetCurrentUserUsername();
            if (string.IsNullOrEmpty(myusername))
            {
                string comusername = BLL.Company.Account.GetCurrentUserUsername();
                // A company viewer needs both a username and completed details. Failing either
                // hides the contacts and shows the login prompt in boollxfs.
                if (string.IsNullOrEmpty(comusername) || !BLL.Company.Account.IsFinishDetails(comusername))
                {
                    lxfsRP.Visible = false;
                    boollxfs.Text = "您还没有登录本站或您的资料不完整，所以暂时无法查阅人才的联系方式！如果您想了解人才的详细信息，请先登录！如果您还不是本站会员请先免费注册！";
                }
                else
                {
                    lxfsRP.Visible = true;
                    boollxfs.Visible = false;
                }
            }
            else
            {
                string cmdStr1 = "select [pname] from [willjob] where pname='" + (nameid ?? "").Replace("'", "''") + "'";
                DataTable dtAd1 = MyDataSet(cmdStr1, "mytable").Tables[0];
                // Holds the resume owner's pname if they have a job-intention row, otherwise null.
                string WillJobPN = dtAd1.Rows.Count > 0 ? (string)dtAd1.Rows[0]["pname"] : null;

                string cmdStr2 = "select [username] from [Person_Login] where username='" + myusername.Replace("'", "''") + "'";
                DataRow RowAd2 = MyDataSet(cmdStr2, "mytable").Tables[0].Rows[0];
                string PersonalPN = (string)RowAd2["username"];

                // Contacts show only when the logged-in username equals the owner's pname from
                // WillJob. For example, user "abc" viewing the resume of "abc" sees them, while
                // any other person gets the privacy notice.
                if (WillJobPN != PersonalPN)
                {
                    lxfsRP.Visible = false;
                    boollxfs.Text = "您是个人用户，出于隐私保护，不能查看其他个人的联系方式。";
                }
                else
                {
                    lxfsRP.Visible = true;
                    boollxfs.Visible = false;
                }
            }

        }
    }
}
