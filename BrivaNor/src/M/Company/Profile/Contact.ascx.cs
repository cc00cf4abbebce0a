/*
 * Shows and saves the contact details of the logged-in company on the mobile site. FillData loads
 * the company row for the current username into the form, or redirects to the mobile home when no
 * row exists. btn_save_Click checks the fax and mobile formats, writes all fields through
 * UpdateContact and reloads the form from storage.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.M.Company.Profile
{
    public partial class Contact :BLL.WebPage.Mobile.MasterPage.Company.LogedIn 
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                FillData();
            }
        }
        private void FillData()
        {
            System.Data.DataTable dt = BLL.Company.Company.GetCompanyDetails(BLL.Company.Account.GetCurrentUserUsername());
            if (dt.Rows.Count > 0)
            {
                System.Data.DataRow drow = dt.Rows[0];
                // The email is only displayed in a label; on save the username is sent as the
                // email instead.
                l_Contact_Email.Text = drow["qyemail"].ToString();
                t_Contact_Person.Text = drow["qylxr"].ToString();
                t_Contact_Mobile.Text = drow["qylxmobile"].ToString();
                t_Contact_Fax.Text = drow["qycz"].ToString();
                t_Contact_QQ.Text = drow["qyqq"].ToString();
                t_Contact_Address.Text = drow["qydizhi"].ToString();
                t_Contact_WebSite.Text = drow["qyhttp"].ToString();
            }
            else
            {
                Response.Redirect("~/m/");
            }
        }

        protected void btn_save_Click(object sender, EventArgs e)
        {
            string username = BLL.Company.Account.GetCurrentUserUsername();
            string qylxr = t_Contact_Person.Text.Trim();
            // Gender and post are not edited here and are always sent as empty strings.
            string gender = "";
            string qylxrPost = "";
            string qylxmobile = t_Contact_Mobile.Text.Trim();
            string qycz = t_Contact_Fax.Text.Trim();
            string qyqq = t_Contact_QQ.Text.Trim();

            string qyemail = username;
            string qydizhi = t_Contact_Address.Text.Trim();
            string qyhttp = t_Contact_WebSite.Text.Trim();
            //检测
            if (!System.Text.RegularExpressions.Regex.IsMatch(qycz, "^(\\d{3,4}-)?\\d{6,8}$"))
            {
                // Reached when the fax text does not match an optional 3–4 digit area code with
                // hyphen followed by 6–8 digits. "010-12345678" and "12345678" pass, while an
                // empty field or "12345" stops the save.
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "固话号码格式不正确！");
                return;
            }
            //手机
            if (!System.Text.RegularExpressions.Regex.IsMatch(qylxmobile, "^1[3587]\\d{9}$"))
            {
                // Reached unless the text is 11 digits starting with 1 and then 3, 5, 8 or 7, e.g.
                // 13812345678.
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "手机号码格式不正确！");
                return;
            }


            BLL.Company.Company.UpdateContact(username, qylxr, gender, qylxrPost, qylxmobile, qycz, qyqq, qyemail, qydizhi, qyhttp);
            BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "联系方式已经保存！");
            FillData();
        }

    }
}
