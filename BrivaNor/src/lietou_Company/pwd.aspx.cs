/*
 * Changes the logged-in hunter company's password when action=edit. The old password and both new
 * entries from the request pass through MyFormatstr and md5, and the old hash is compared with the
 * stored pwd. The new hash is saved only when the old one matches and both new entries agree.
 * Every outcome is answered with JsonWrite code 0, so callers can tell them apart only by the
 * message text.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ClassLibrary1;
using System.Data.SqlClient;
using BrivaNor.Code;
using BrivaNor.lietou_Company.ascx;

namespace BrivaNor.lietou_Company
{
    public class pwd : System.Web.UI.Page
    {
        protected dh_child dh_child;
        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            Class1 c1 = new Class1();
            c1.Hunter_gs_Login();
            string hunterid = Request.Cookies["hunter_gs"].Value;
            if (c1.q("action") == "edit")
            { 
                string oldpassword = c1.md5(c1.MyFormatstr(Request["user_old_password"]));
                string newpassword = c1.md5(c1.MyFormatstr(Request["user_new_password"]));
                string newpassword_again = c1.md5(c1.MyFormatstr(Request["user_new_password_again"]));
                Hunter_gs_Basemeans modelHunter = new Hunter_gs_Basemeans(int.Parse(hunterid));
                if (oldpassword ==modelHunter.pwd)
                {
                    if(newpassword==newpassword_again)
                    {
                        modelHunter.pwd = newpassword_again;
                        modelHunter.Update();
                        c1.JsonWrite(0, "修改完成");
                    }
                    else
                    {
                        c1.JsonWrite(0, "两次新密码不一致");
                    }
                }
                else
                {
                    c1.JsonWrite(0, "老密码不对");
                }
            }
        }
    }
}
