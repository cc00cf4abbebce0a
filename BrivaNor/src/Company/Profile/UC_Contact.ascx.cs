/*
 * Edits a company's contact details as a user control keyed by the host-set CompanyPname. First
 * load copies the company row into the text boxes. Save normalises the website, checks the fax and
 * mobile formats and writes through Company.UpdateContact, then either confirms and reloads the
 * boxes or redirects to FinishedGoURL.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using BrivaNor.BLL;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.Company.Profile
{
    public partial class UC_Contact : System.Web.UI.UserControl
    {
        public string AlertType
        {
            get
            {
                if (ViewState["AlertType"] == null)
                {
                    return "1";
                }
                else
                {
                    return ViewState["AlertType"].ToString();
                }
            }
            set { ViewState["AlertType"] = value; }
        }
        /// <summary>
        /// The getter has no null check, so the host must set this before the control loads or
        /// saves.
        /// </summary>
        public string CompanyPname
        {
            get
            {
                return ViewState["CompanyPname"].ToString();
            }
            set
            {
                ViewState["CompanyPname"] = value;
            }
        }
        /// <summary>
        /// When this is empty, a save shows a confirmation and reloads the boxes; otherwise the
        /// browser is redirected here.
        /// </summary>
        public string FinishedGoURL
        {
            get
            {
                if (ViewState["FinishedGoURL"] == null)
                {
                    return "";
                }
                return ViewState["FinishedGoURL"].ToString();
            }
            set { ViewState["FinishedGoURL"] = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                FillData();
            }
        }
        private void FillData()
        {
            DataTable dt = BrivaNor.BLL.Company.Company.GetCompanyDetails(CompanyPname);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                t_Contact_Person.Text = dr["qylxr"].ToString();
                t_Contact_Mobile.Text = dr["qylxmobile"].ToString();
                t_Contact_Fax.Text = dr["qycz"].ToString();
                t_Contact_QQ.Text = dr["qyqq"].ToString();
                t_Contact_Email.Text = dr["qyemail"].ToString();
                t_Contact_Address.Text = dr["qydizhi"].ToString();
                t_Contact_WebSite.Text = dr["qyhttp"].ToString();
            }
            else
            {
                Response.Redirect("~/");
            }
        }
        public void Set_Register_model()
        {
            btn_next_step.Visible = true;
            btn_save.Visible = false;
        }
        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            string person = t_Contact_Person.Text.Trim();
            // mobile and telephone are always passed to UpdateContact as empty strings; the value
            // from the mobile box travels as movetel instead.
            string mobile = "";
            string telephone = "";
            string movetel = t_Contact_Mobile.Text.Trim();
            string fax = t_Contact_Fax.Text.Trim();
            string qq = t_Contact_QQ.Text.Trim();
            string email = t_Contact_Email.Text.Trim();
            string address = t_Contact_Address.Text.Trim();
            string website = t_Contact_WebSite.Text.Trim().ToLower();
            if (website!=""&&!website.StartsWith("http://")&&!website.StartsWith("https://"))
            {
                website = "http://" + website; 
            }

            // The fax is optional, but a non-empty value needs 6 to 8 digits, optionally preceded
            // by a 3- or 4-digit area code and a hyphen, so "010-1234567" and "12345678" pass.
            if (fax != "" && !Regex.IsMatch(fax, @"^(\d{3,4}-)?\d{6,8}$"))
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "固话号码格式不正确！");
                return;
            }
            // The mobile number is required: 11 digits starting with 1 and then 3, 5, 6, 7 or 8,
            // e.g. "13812345678", while an empty box fails. These two format errors always use
            // RichJsWindows, whatever AlertType holds.
            if (!Regex.IsMatch(movetel, @"^1[35687]\d{9}$"))
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "手机号码格式不正确！");
                return;
            }
            BrivaNor.BLL.Company.Company.UpdateContact(CompanyPname, person, mobile, telephone, movetel, fax, qq, email, address, website);
            if (string.IsNullOrEmpty(FinishedGoURL))
            {
                if (AlertType == "1")
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "联系方式已经保存！");
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("联系方式已经保存！");
                }
                // Reloads the boxes from the saved row, so the user sees what was stored,
                // including the prefixed website.
                FillData();
            }
            else
            {
                Response.Redirect(FinishedGoURL);
            }
        }
    }
}
