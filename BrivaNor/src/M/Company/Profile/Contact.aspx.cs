/*
 * Shows and saves a company's contact details on the mobile site. On the first load, FillData
 * reads the current user's company row and copies its columns into the form; the email goes only
 * into a label. Saving checks the mobile number, writes every field back through UpdateContact and
 * then reloads the form from storage.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using System.Data;

namespace BrivaNor.M.Company.Profile
{
    public partial class Contact : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                FillData();
            }
        }

        /// <summary>
        /// 填充数据
        /// </summary>
        private void FillData()
        {
            string username = BLL.Company.Account.GetCurrentUserUsername();
            DataTable dt_company = BLL.Company.Company.GetCompanyDetails(username);
            // When the user has no company row, the user is sent to the mobile home page and the
            // form is not filled.
            if (dt_company.Rows.Count > 0)
            {
                DataRow dr = dt_company.Rows[0];
                l_Contact_Email.Text = dr["qyemail"].ToString();
                t_Contact_Person.Text = dr["qylxr"].ToString();
                t_Contact_Mobile.Text = dr["qylxmobile"].ToString();
                t_Contact_Fax.Text = dr["qycz"].ToString();
                t_Contact_QQ.Text = dr["qyqq"].ToString();
                t_Contact_Address.Text = dr["qydizhi"].ToString();
                t_Contact_WebSite.Text = dr["qyhttp"].ToString();
            }
            else
            {
                Response.Redirect("~/m/");
            }
        }

        #region
        protected void btn_save_Click(object sender, EventArgs e)
        {
            string username = BLL.Company.Account.GetCurrentUserUsername();
            string qylxr = t_Contact_Person.Text.Trim();

            // The mail and phone arguments are passed as empty strings. The email that reaches
            // UpdateContact is the label text that FillData set.
            string qymail = "";
            string qyphone = "";
            string qylxmobile = t_Contact_Mobile.Text.Trim();
            string qycz = t_Contact_Fax.Text.Trim();
            string qyqq = t_Contact_QQ.Text.Trim();
            string qydizhi = t_Contact_Address.Text.Trim();
            string qyhttp = t_Contact_WebSite.Text.Trim();


            // Requires exactly 11 digits: a 1, then a 3, 5, 7 or 8, then nine more digits. So
            // 13900000000 passes, while 12900000000 or a 10-digit number shows the alert and
            // nothing is saved.
            if (!System.Text.RegularExpressions.Regex.IsMatch(qylxmobile, @"^1[3587]\d{9}$"))
            {
                Js.JsWindows4Mobile(this, "手机号码格式不正确！");
                return;
            }

            BLL.Company.Company.UpdateContact(username, qylxr, qymail, qyphone, qylxmobile,qycz, qyqq, l_Contact_Email.Text, qydizhi, qyhttp);
            Js.JsWindows4Mobile(this, "联系方式已经保存！");

            // Reloads from storage so the form shows the stored values rather than the submitted
            // text.
            FillData();
        }
        #endregion
    }
}
