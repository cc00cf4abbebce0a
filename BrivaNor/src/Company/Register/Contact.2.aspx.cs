/*
 * Lets a logged-in company view and edit its contact details. On the first, non-postback load, the
 * company's stored row is copied into the form. The save button checks the mobile number, writes
 * the fields back with UpdateContact and returns to the company home. Both steps look the company
 * up by the current user's username, so CheckLogin runs first on every request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL;
using BrivaNor.Model;

namespace BrivaNor.Company.Register
{
    public partial class Contact : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin();
            // The form is filled only on the first load, so values the user typed are not
            // overwritten by stored ones when the save button posts back.
            if (!this.Page.IsPostBack)
            {
                FillData();
            }
        }

        private void FillData()
        {
            string username = BLL.Company.Account.GetCurrentUserUsername();
            DataTable dt = BLL.Company.Company.GetCompanyDetails(username);
            // If the current username has no company row, the user is sent to the site root
            // instead of seeing an empty form.
            if (dt.Rows.Count > 0)
            {
                DataRow r = dt.Rows[0];
                // Email goes into a label rather than a text box, so it is shown but never read
                // back by the save handler.
                l_Contact_Email.Text = r["qyemail"].ToString();
                t_Contact_Person.Text = r["qylxr"].ToString();
                t_Contact_Mobile.Text = r["qylxmobile"].ToString();
                t_Contact_Fax.Text = r["qycz"].ToString();
                t_Contact_QQ.Text = r["qyqq"].ToString();
                t_Contact_Address.Text = r["qydizhi"].ToString();
                t_Contact_WebSite.Text = r["qyhttp"].ToString();
            }
            else
            {
                Response.Redirect("~/");
            }

        }

        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            string username = BLL.Company.Account.GetCurrentUserUsername();
            string Contact_Person = t_Contact_Person.Text.Trim();
            // The form has no office telephone inputs, so both office telephone arguments are
            // passed as empty strings.
            string Contact_OfficeTel = "";
            string Contact_OfficeTel2 =  "";
            string Contact_Mobile = t_Contact_Mobile.Text.Trim();
            string Contact_Fax = t_Contact_Fax.Text.Trim();
            string Contact_QQ = t_Contact_QQ.Text.Trim();
            string Contact_Address = t_Contact_Address.Text.Trim();
            string Contact_WebSite = t_Contact_WebSite.Text.Trim();

            // The mobile number must be 11 digits: a 1, then 3, 5, 8 or 7, then nine more digits.
            // For example, 13812345678 passes, while 12812345678 and any 10-digit number fail.
            // Only the mobile number is checked; the other fields are saved as typed, after
            // trimming.
            if (!System.Text.RegularExpressions.Regex.IsMatch(Contact_Mobile, @"^1[3587]\d{9}$"))
            {
                CommonFunction.WebPage.Js.RichJsWindows(this, "手机号码格式不正确！");
                return;
            }

            BLL.Company.Company.UpdateContact(username, Contact_Person, Contact_OfficeTel, Contact_OfficeTel2, Contact_Mobile, Contact_Fax, Contact_QQ, Contact_Address, Contact_WebSite);
            Response.Redirect("~/Company");
        }
    }
}
