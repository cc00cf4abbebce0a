/*
 * Runs the two-step mobile password recovery for company, school and personal accounts. In step
 * one the user gives an email and an account type; the page checks that the account exists and
 * asks GetPassword.SendEmail4Mobile to mail a recovery link. That link brings a code in the query
 * string, which BindLink checks with GetPassword.Get. On success it stores the user name and the
 * account type's description in session and shows the change-password panel. The change handler
 * reads those two session values back, so it works only after a valid link was opened in the same
 * session.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.BLL.CommonFunction.Pulbic;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.User.Enums;

namespace BrivaNor.M
{
    public class GetPwd : Class1
    {
        protected Panel p_step1;
        protected UpdatePanel UpdatePanel1;
        protected RadioButtonList rb_usertype;
        protected TextBox t_Username;
        protected UpdateProgress UpdateProgress1;
        protected Button btn_get_password;
        protected Panel p_step2_change_password_oneline;
        protected UpdatePanel UpdatePanel2;
        protected TextBox t_new_password;
        protected TextBox t_new_password2;
        protected UpdateProgress UpdateProgress2;
        protected Button btn_change_password;
        protected Panel p_email_link_error;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindLink();

            }


        }

        private void BindLink()
        {
            // Without a code nothing changes, and the panels keep their initial visibility.
            if (!string.IsNullOrEmpty(Request.QueryString["code"]))
            {
                var link = Server.UrlDecode(Request.QueryString["code"]);
                var username = "";
                var usertype = UserType.不限;

                if (BrivaNor.BLL.User.GetPassword.Get(link, ref username, ref usertype))
                {
                    // The description text goes into session, not the enum value.
                    // btn_change_password_click switches on that text, so it must read 企业用户, 院校用户
                    // or 个人用户 for a change to be attempted.
                    var usertype_name = EnumHelper.GetEnumDescription(usertype);
                    p_step1.Visible = false;
                    p_step2_change_password_oneline.Visible = true;
                    Session["getpassword-username"] = username;
                   
                    
                    Session["getpassword-usertype"] = usertype_name;
                    return;
                }
                else
                {
                    // A code that GetPassword.Get rejects hides both steps and shows only the
                    // error panel.
                    p_email_link_error.Visible = true;
                    p_step1.Visible = false;
                    p_step2_change_password_oneline.Visible = false;
                    return;
                }
            }

        }

        /// <summary>
        /// Sends the user back to step one when either session value is missing, for example after
        /// the session expires or when this posts without a valid link having been opened first.
        /// </summary>
        protected void btn_change_password_click(object sender, EventArgs e)
        {
            if (Session["getpassword-username"] == null || Session["getpassword-usertype"] == null)
            {
                p_step1.Visible = true;
                p_step2_change_password_oneline.Visible = false;
                return;
            }

            var usertype = Session["getpassword-usertype"].ToString();

            var username = Session["getpassword-username"].ToString();

            // Both entries are trimmed and passed through StrEncode.FormatStr before they are
            // compared, so the check is made on the formatted values.
            var new_pass = StrEncode.FormatStr(t_new_password.Text.Trim());
            var new_pass2 = StrEncode.FormatStr(t_new_password2.Text.Trim());

            if (new_pass == "")
            {
                Js.AjaxJsWindows4Mobile(UpdatePanel2, "请填写新密码！");
                return;
            }
            else if (new_pass != new_pass2)
            {
                Js.AjaxJsWindows4Mobile(UpdatePanel2, "两次填写密码不一致！");
                return;
            }

            if (new_pass == new_pass2)
            {

                bool r = false;

                #region 匹配

                // Picks the account store that matches the session type; an unmatched type leaves
                // r false and reports failure.
                switch (usertype)
                {
                    case "企业用户":
                        r = BrivaNor.BLL.Company.Account.ChangePassword(username, new_pass);
                        break;

                    case "院校用户":
                        r = BrivaNor.BLL.School.Account.UpdatePassword(username, new_pass);
                        break;

                    case "个人用户":
                        r = BrivaNor.BLL.Person.Account.ChangePassword(username, new_pass);
                        break;
                }

                #endregion

                if (r)
                {

                    Js.AjaxJsWindows4Mobile(UpdatePanel2, "您的密码已经修改！<br>请重新登陆");
                }
                else
                    Js.AjaxJsWindows4Mobile(UpdatePanel2, "密码修改失败！");

            }
            else
                Js.AjaxJsWindows4Mobile(UpdatePanel2, "密码两次填写不正确，请重新填写！");

        }

        /// <summary>
        /// 根据Email地址，用户的找回密码
        /// </summary>
        protected void btn_get_password_click(object sender, EventArgs e)
        {
            // The username box must hold an email address; this check runs before any lookup.
            if (!RegexUtil.IsEmail(t_Username.Text.Trim()))
            {
                Js.AjaxJsWindows4Mobile(UpdatePanel1, "Email格式不正确！");
                return;
            }

            #region 查询Email是否存在

            if (isUserExists())
            {
                //获取用户名 民类型
                var username = StrEncode.FormatStr(t_Username.Text.Trim());

                // The radio values 企业, 院校 and 个人 map to the three UserType members; any other
                // value leaves UserType.不限.
                var usertype_1 = rb_usertype.SelectedValue.Trim();
                UserType usertype = UserType.不限;

                #region 匹配

                switch (usertype_1)
                {
                    case "企业":
                        usertype = UserType.企业用户;
                        break;

                    case "院校":
                        usertype = UserType.院校用户;
                        break;

                    case "个人":
                        usertype = UserType.个人用户;
                        break;

                }
                #endregion

                var msg = "";
                // On failure, msg holds the reason, which is shown through Js.JsWindows.
                var rr = BrivaNor.BLL.User.GetPassword.SendEmail4Mobile(username, usertype, ref msg);
                if (rr)
                {
                    var txt = "<h4>找回密码邮件已发送</h4><p>找回密码邮件已经发送到您的邮箱，请使用邮件中的找回密码链接修改您的密码，找回密码链接3天内有效</p>";
                    Js.AjaxJsWindows4Mobile(UpdatePanel1, txt);
                    return;
                }
                else
                {
                    Js.JsWindows(msg);
                    return;
                }
            }
            else
            {
                Js.AjaxJsWindows4Mobile(UpdatePanel1, "用户不存在！");
                return;
            }
            #endregion
        }

        /// <summary>
        /// Looks up the typed email in the store for the selected type: companies and schools by
        /// user name, persons by email. An unmatched type returns false, so the caller reports that
        /// the user does not exist.
        /// </summary>
        private bool isUserExists()
        {
            var username = StrEncode.FormatStr(t_Username.Text.Trim());

            var usertype_1 = rb_usertype.SelectedValue.Trim();

            bool r = false;

            #region 匹配

            switch (usertype_1)
            {
                case "企业":
                    r = BrivaNor.BLL.Company.Account.IsUserExist(username);
                    break;

                case "院校":
                    r = BrivaNor.BLL.School.Account.IsUsernameExists(username);
                    break;

                case "个人":
                    r = BrivaNor.BLL.Person.Account.IsEmailExist(username);
                    break;
            }

            #endregion

            return r;
        }


    }
}
