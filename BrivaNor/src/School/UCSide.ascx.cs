/*
 * Renders the school sidebar: a sign-in box for school accounts, a greeting for a signed-in
 * school, the eight newest schools and the twenty newest school messages. On the first request it
 * puts prompt text into the sign-in boxes, picks which panel to show and binds both lists. The
 * contact phone is loaded on every request. The prompt strings are shared by the client-side focus
 * scripts and the server-side sign-in check, so changing one changes both.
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
using BrivaNor.DAL.Basic;
using BrivaNor.BLL.School;
using BrivaNor.BLL.Config;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.School
{
    public partial class UCSide : System.Web.UI.UserControl
    {
        /// <summary>
        /// Contact phone, read from UIConfig on each request; it is public, so the control's markup
        /// can reach it.
        /// </summary>
        public string phone = "";
        /// <summary>
        /// Prompt texts shown inside empty boxes; the sign-in handler treats a box that still holds
        /// its prompt the same as an empty one.
        /// </summary>
        public string default_uid_text = "输入用户名";
        public string default_psw_text = "输入密码";
        public string default_code_text = "输入验证码";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                t_login_p_uid_school.Text = default_uid_text;
                t_login_p_psw_school.Text = default_psw_text;

                // Client-side placeholders: on blur an empty box gets its prompt back, and on
                // focus a box holding exactly the prompt is cleared, so the user types into an
                // empty field.
                t_login_p_uid_school.Attributes.Add("onblur", "if(this.value=='') this.value='" + default_uid_text + "';");
                t_login_p_uid_school.Attributes.Add("onfocus", "if(this.value=='" + default_uid_text + "') this.value='';");

                t_login_p_psw_school.Attributes.Add("onblur", "if(this.value=='') this.value='" + default_psw_text + "';");
                t_login_p_psw_school.Attributes.Add("onfocus", "if(this.value=='" + default_psw_text + "') this.value='';");

             

                // This runs only inside the first-request branch, so the panel choice and greeting
                // are not recomputed on postbacks; a successful sign-in leaves the page through a
                // redirect instead.
                FillLoginData();
                BindNews();
                // 动态绑定8条最新学校信息
                NewSchool.DataSource = DbHelper.ExecuteTable("select top 8 t1.id AS t1id, t1.slname AS t1n, t1.slfromName, t2.regtime,t2.id as school_id from School_Basemeans t1 join School_Login t2 on (t1.sllogname = t2.slname) order by t2.id desc");
                NewSchool.DataBind();
            }

            // This sits outside the postback check, so phone is filled on every request, including
            // the sign-in postback.
            UIConfig ui = new UIConfig();
            phone = ui.Phone;          
        }




    

        #region 登录
        /// <summary>
        /// 填充已登录的数据
        /// </summary>
        private void FillLoginData()
        {
            Class1 dt = new Class1();
            // Both panels start hidden, and exactly one is made visible below, depending on
            // whether a school is signed in.
            Panel_login.Visible = false;
            Panel_logined_school.Visible = false;

            if (BrivaNor.BLL.School.Account.IsLogin())
            {
                string loginname = BrivaNor.BLL.School.Account.GetCurrentUserUsername();
                DataTable dt_login = Basemeans.Details(loginname);
                // Only an exact single-row match sets the greeting; with zero or several rows the
                // label is left untouched, but the signed-in panel is still shown.
                if (dt_login.Rows.Count == 1)
                {
                    DataRow dr_login = dt_login.Rows[0];

                    string slname = dr_login["slname"].ToString();
                    // An empty school name falls back to the login name in the greeting.
                    if (slname == "")
                    {
                        l_school_name.Text = "您好，" + loginname + "！";
                    }
                    else
                    {
                        l_school_name.Text = "您好，" + slname + "！";
                    }
                }
                Panel_logined_school.Visible = true;
            }
            else //匿名用户登录
            {
                Panel_login.Visible = true;
            }
        }

        protected void btn_school_signin_Click(object sender, ImageClickEventArgs e)
        {
            string login_uid = t_login_p_uid_school.Text.Trim();
            string login_psw = t_login_p_psw_school.Text.Trim();
            // A box that still holds its prompt counts as empty, and the prompt itself becomes the
            // alert text; the password is checked only after the user name passes.
            if (login_uid == default_uid_text || login_uid == "")
            {
                Js.RichJsWindows(this, default_uid_text);
                return;
            }
            if (login_psw == default_psw_text || login_psw == "")
            {
                Js.RichJsWindows(this, default_psw_text);
                return;
            }



            string errmsg = "";
            // errmsg comes back by ref and is what the alert shows when Signin returns false; the
            // checkbox is passed as the remember-me flag.
            bool b_login_success = BrivaNor.BLL.School.Account.Signin(login_uid, login_psw, cb_school_remember.Checked, ref errmsg);
            if (b_login_success)
            {
                Response.Redirect("~/school/account");
            }
            else
            {
                Js.RichJsWindows(this, errmsg);
            }
        }
        #endregion
        #region 动态绑定20条最新消息
        private void BindNews()
        {
            // Takes the newest twenty rows of School_Message by descending id, with no school
            // filter; they are bound only on the first request.
            school_message.DataSource = DbHelper.ExecuteTable("select top 20 * from School_Message order by id desc");
            school_message.DataBind();
        }
        #endregion
    }
}
