/*
 * Handles the second step of hunter company password recovery: it validates the code from the
 * mailed link and sets a new password. Page_Load recomputes the md5 code from the site key, the
 * hour and the login. The gostep2 action checks it against loginname and updates pwd by login. Any
 * request whose n and Code do not match for this hour or the previous one stops with an expiry
 * message; otherwise the login goes into the hidden loginname field.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using BrivaNor.BLL.Config;
using BrivaNor.BLL;
using BrivaNor.Code;

namespace BrivaNor.lietou_Company
{
    public class findpwd2 : Class1
    {
        private BrivaNor.Model.Hunter_gs_Basemeans model = new BrivaNor.Model.Hunter_gs_Basemeans();
        private BrivaNor.BLL.Hunter_gs_Basemeans bll = new BLL.Hunter_gs_Basemeans();
        public BLL.Config.UIConfig UI = new BLL.Config.UIConfig();
        public string md5url = "";
        protected System.Web.UI.HtmlControls.HtmlInputHidden loginname;
        protected BrivaNor.ascx.LPFooter LPFooter;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Uses the same recipe as sendMail in findpwd: site key, current hour and login n.
            md5url = md5(Application["sitekey"].ToString() + System.DateTime.Now.Hour + "|" + q("n"));
            string Codestr = q("Code");

            //提交修改密码
            if (q("action") == "gostep2")
            {
                // Accepts a code made in this hour or the previous one. At 00:xx the previous hour
                // is 23.
                if (md5(Application["sitekey"].ToString() + System.DateTime.Now.Hour + "|" + q("loginname")) != Codestr && md5(Application["sitekey"].ToString() + System.DateTime.Now.AddHours(-1).Hour + "|" + q("loginname")) != Codestr)
                {
                    JsonWrite(-1, "非法进入页面请求或页面已过期");
                    return;
                }
                // Stores the md5 helper's result, the same form that the login pages compare
                // against.
                string pwd = md5(F("pwd"));
                string login = q("loginname");
                // The update is parameterised. If no row has this login, nothing changes and
                // "success" is still returned.
                DbHelper.ExecuteNonQuery(CommandType.Text, "update Hunter_gs_Basemeans set pwd=@pwd where login=@login", new DbParameter[] { new SqlParameter("@pwd", pwd), new SqlParameter("@login", login ?? "") });
                JsonWrite(0, "success");
            }

            // Runs on every request, including after gostep2, and is checked against n rather than
            // loginname. A mismatch ends the response through Response.End.
            if (md5url != Codestr && md5(Application["sitekey"].ToString() + System.DateTime.Now.AddHours(-1).Hour + "|" + q("n")) != Codestr)
            {
                Response.Write("非法进入页面请求或页面已过期，请<a href='/'>退出该页面</a>");
                Response.End();
            }
            else
            {
                loginname.Value = q("n");
            }
        }
    }
}
