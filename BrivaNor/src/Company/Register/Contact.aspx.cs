/*
 * Edits the logged-in company's contact details. On first load FillData copies the first row from
 * GetCompanyDetails into the form, or redirects to the site root when no row exists. On save the
 * handler trims the inputs, validates the fax and mobile formats, writes everything through
 * UpdateContact and redirects to ~/Company.
 */
using System;
using BrivaNor.BLL.Company;
using System.Data;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.Company.Register
{
    public partial class Contact : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {           
            BLL.Company.Account.CheckLogin();
            if (!this.IsPostBack)
            {
                FillData();              
            }

        }

        

        private void FillData()
        {
            DataTable dt = BLL.Company.Company.GetCompanyDetails(BLL.Company.Account.GetCurrentUserUsername());
            if (dt.Rows.Count > 0)
            {
                DataRow r = dt.Rows[0];

                // The email is shown in a Label rather than a TextBox, so the save handler sends
                // back the value loaded here unchanged.
                l_Contact_Email.Text = r["qyemail"].ToString();
                t_Contact_Person.Text = r["qylxr"].ToString();
                t_Contact_Mobile.Text= r["qylxmobile"].ToString()  ;
                t_Contact_Fax.Text= r["qycz"].ToString();
                t_Contact_QQ.Text = r["qyqq"].ToString();
                t_Contact_Address.Text = r["qydizhi"].ToString();
                t_Contact_WebSite.Text = r["qyhttp"].ToString();
                

            }
            else { Response.Redirect("~/"); }
        }




        protected void btn_save_Click1(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string pname = BLL.Company.Account.GetCurrentUserUsername();
            string lxr = t_Contact_Person.Text.Trim();
            // zw and QQtype are always sent to UpdateContact as empty strings.
            string zw = "";
            string QQtype = "";
            string lxMobile = t_Contact_Mobile.Text.Trim();
            string fax = t_Contact_Fax.Text.Trim();
            string qq = t_Contact_QQ.Text.Trim();
            string email = l_Contact_Email.Text;
            string address = t_Contact_Address.Text.Trim();
            string website = t_Contact_WebSite.Text.Trim();

            // Fax is optional: an empty value passes. Otherwise it needs an optional 3–4 digit
            // prefix with a hyphen followed by 6–8 digits, e.g. "010-12345678" or "1234567".
            if (fax != "" && !System.Text.RegularExpressions.Regex.IsMatch(fax, @"^(\d{3,4}-)?\d{6,8}$"))
            {
                Js.RichJsWindows(this, "固话号码格式不正确！");
                return;
            }


            // Mobile is required: exactly 11 digits, starting with 1 and then 3, 5, 6, 7 or 8,
            // e.g. "13812345678"; an empty value fails.
            if (!System.Text.RegularExpressions.Regex.IsMatch(lxMobile, @"^1[35678]\d{9}$"))
            {
                Js.RichJsWindows(this, "手机号码格式不正确！");
                return;
            }


            //详细信息
            BLL.Company.Company.UpdateContact(pname,  lxr,  zw,  QQtype,  lxMobile,  fax,  qq,  email,  address,  website);
           


            Response.Redirect("~/Company");
        }
    }
}
