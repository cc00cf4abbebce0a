/*
 * Runs a two-step password recovery flow for company, school and personal accounts on a mobile
 * page. In the first step, btn_get_password_click checks the email format and that an account of
 * the chosen type exists, then asks GetPassword.SendEmail4Mobile to mail a recovery link. When the
 * page later opens with a "code" query value, BindLink decodes it through GetPassword.Get. On
 * success it stores the username and the type's description text in Session and shows the
 * new-password panel; on failure it shows the error panel. btn_change_password_click reads those
 * two Session values back, so it works only after a successful link visit in the same session, and
 * sends the update to the business class for that type.
 */
using System;
using BrivaNor.Model.User.Enums;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.User;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.School;

namespace BrivaNor.M
{
public class GetPwd : Class1
{
    protected System.Web.UI.WebControls.Panel p_step1;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.WebControls.RadioButtonList rb_usertype;
    protected System.Web.UI.WebControls.TextBox t_Username;
    protected System.Web.UI.UpdateProgress UpdateProgress1;
    protected System.Web.UI.WebControls.Button btn_get_password;
    protected System.Web.UI.WebControls.Panel p_step2_change_password_oneline;
    protected System.Web.UI.UpdatePanel UpdatePanel2;
    protected System.Web.UI.WebControls.TextBox t_new_password;
    protected System.Web.UI.WebControls.TextBox t_new_password2;
    protected System.Web.UI.UpdateProgress UpdateProgress2;
    protected System.Web.UI.WebControls.Button btn_change_password;
    protected System.Web.UI.WebControls.Panel p_email_link_error;

    /// <summary>
    /// The link is parsed only on the initial request; the later button postbacks depend on the
    /// Session values that BindLink set then.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindLink();
        }
    }

    /// <summary>
    /// 邮箱连接
    /// </summary>
    private void BindLink()
    {
        //页面初始化
        if (!string.IsNullOrEmpty(Request.QueryString["code"]))
        {
            //解码
            string  postback= Server.UrlDecode(Request.QueryString["code"]);
            string username = "";
            // A new UserType holds the enum's zero value, and it has meaning only after
            // GetPassword.Get fills it through ref and returns true.
            UserType getpasstype=new UserType();
            //解析MD5 和 Session
            if (BrivaNor.BLL.User.GetPassword.Get(postback, ref username, ref getpasstype))
            {
                // The description text, not the enum, is stored in Session, and the switch in
                // btn_change_password_click matches it literally against "企业用户", "院校用户" and
                // "个人用户".
                string usertype = BrivaNor.BLL.CommonFunction.Data.EnumHelper.GetEnumDescription(getpasstype);
                p_step1.Visible = false;
                p_step2_change_password_oneline.Visible = true;
                // These two keys are the only link between a verified email code and the
                // change-password postback.
                Session["getpassword-username"] = username;
                Session["getpassword-usertype"] = usertype;
            }
            else
            {
                // Both step panels are hidden so that only the error is shown; without a "code"
                // value none of these panels is touched.
                p_email_link_error.Visible = true;
                p_step1.Visible = false;
                p_step2_change_password_oneline.Visible = false;
            }
        }
    }
    /// <summary>
    /// 改变密码
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_change_password_click(object sender, EventArgs e)
    {
        // If the session expired or the user never passed a valid link, the page falls back to
        // step one instead of changing anything.
        if (Session["getpassword-username"] == null || Session["getpassword-usertype"] == null)
        {
            p_step1.Visible = true;
            p_step2_change_password_oneline.Visible = false;
            return;
        }
        string usertype = Session["getpassword-usertype"].ToString();
        string username = Session["getpassword-username"].ToString();
        // Both entries are trimmed and passed through StrEncode.FormatStr before the checks, so
        // the empty and equality tests see the formatted text.
        string newpass = StrEncode.FormatStr(t_new_password.Text.Trim());
        string newpass2 = StrEncode.FormatStr(t_new_password2.Text.Trim());
        //验证字段是否合法
        if (newpass == "")
        {
            Js.AjaxJsWindows4Mobile(UpdatePanel2, "请填写新密码！");
            return;
        }
        if (newpass != newpass2)
        {
            Js.AjaxJsWindows4Mobile(UpdatePanel2, "两次填写密码不一致！");
            return;
        }
        //修改密
        if (newpass == newpass2)
        {
            bool rst = false;
            // Company and personal accounts are updated under the name that UsernameOfEmail finds
            // for the email, while school accounts use the username directly. A description
            // outside the three cases leaves rst false, so the failure message is shown.
            switch (usertype)
            {

                case "企业用户":
                    rst = BrivaNor.BLL.Company.Account.ChangePassword(UsernameOfEmail(username, usertype), newpass);
                    break;
                case "院校用户":
                    rst = BrivaNor.BLL.School.Account.UpdatePassword(username, newpass);
                    break;
                case "个人用户":
                    rst = BrivaNor.BLL.Person.Account.ChangePassword(UsernameOfEmail(username, usertype), newpass);
                    break;
            }
            if (rst)
            {
                Js.AjaxJsWindows4Mobile(UpdatePanel2, "您的密码已经修改！<br>请重新登陆");
            }
            else
            {
                Js.AjaxJsWindows4Mobile(UpdatePanel2, "密码修改失败！");
            }
        }
        else
        {
            Js.AjaxJsWindows4Mobile(UpdatePanel2, "密码两次填写不正确，请重新填写！");
            return;
        }
    }
    /// <summary>
    /// 找回密码
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_get_password_click(object sender, EventArgs e)
    {
        // The format check runs on the raw trimmed text, while the lookups below use the FormatStr
        // result.
        if (!RegexUtil.IsEmail(t_Username.Text.Trim()))
        {
            Js.AjaxJsWindows4Mobile(UpdatePanel1, "Email格式不正确！");
            return;
        }
        //是否存在用户
        if (isUserExists())
        {
            //找回密码操作
            string username = StrEncode.FormatStr(t_Username.Text.Trim());
            string usertype = rb_usertype.SelectedValue.Trim();
            // 管理员 is only a starting value. isUserExists returns false for any radio value outside
            // the three cases, so inside this branch one case always replaces it.
            UserType um = UserType.管理员;
            switch (usertype)
            {
                case "企业":
                    um = UserType.企业;
                    break;
                case "院校":
                    um = UserType.院校;
                    break;
                case "个人":
                    um = UserType.个人;
                    break;
            }
            string msg = "";
            // On failure SendEmail4Mobile fills msg through ref, and it is shown with Js.JsWindows
            // rather than in the UpdatePanel.
            if (BrivaNor.BLL.User.GetPassword.SendEmail4Mobile(username, um, ref msg))
            {
                string html = "<h4>找回密码邮件已发送</h4>"
                + "<p>找回密码邮件已经发送到您的邮箱，请使用邮件中的找回密码链接修改您的密码，找回密码链接3天内有效</p>";
                Js.AjaxJsWindows4Mobile(UpdatePanel1, html);
            }
            //邮件发送异常，可能有垃圾邮件
            else
            {
                Js.JsWindows(msg);
            }
        }
        else
        {
            Js.AjaxJsWindows4Mobile(UpdatePanel1, "用户不存在！");
        }
    }
    /// <summary>
    /// 账户是否存在
    /// </summary>
    /// <returns></returns>
    private bool isUserExists()
    {
        // Reads the same controls with the same trimming and formatting as btn_get_password_click,
        // so both see the same username and type.
        string username = StrEncode.FormatStr(t_Username.Text.Trim());
        string usertype = rb_usertype.SelectedValue.Trim();
        bool isExists = false;
        // The three types check different things: company checks the profile name found for the
        // email, school the username as typed, and person the email itself. Any other value leaves
        // the result false.
        switch (usertype)
        {
            case "企业":
                isExists = BrivaNor.BLL.Company.Account.IsUserExist(UsernameOfEmail(username, usertype));
                break;
            case "院校":
                isExists = BrivaNor.BLL.School.Account.IsUsernameExists(username);
                break;
            case "个人":
                isExists = BrivaNor.BLL.Person.Account.IsEmailExist(username);
                break;
        }
        return isExists;
    }
    /// <summary>
    /// 邮箱所属账户的用户名（个人/企业资料里的邮箱），没有则是邮箱本身
    /// </summary>
    private static string UsernameOfEmail(string email, string usertype)
    {
        // StartsWith("个人") covers both callers' texts, "个人" and "个人用户". Every other type,
        // including school, queries Company_Basemeans.qyemail. The email travels as a SqlParameter
        // rather than being joined into the SQL.
        string sql = usertype.StartsWith("个人") ? "select top 1 pname from Person_Basemeans where email=@email" : "select top 1 pname from Company_Basemeans where qyemail=@email";
        object name = BrivaNor.Code.DbHelper.ExecuteScalar(System.Data.CommandType.Text, sql, new System.Data.SqlClient.SqlParameter("@email", email));
        return name == null || name is DBNull ? email : name.ToString();
    }

}
}
