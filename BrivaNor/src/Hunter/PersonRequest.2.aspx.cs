/*
 * Collects a structured resume from a visitor and stores it. On the first request BindCtrls fills
 * the dropdowns from dictionary types and sets up the desired-post picker. On submit, CheckInput
 * requires the birthday to parse as a date and each dropdown value to parse as an integer. A
 * short-lived cookie then blocks a second submission, and the trimmed fields and parsed codes go
 * to BLL.Hunter.Resumes.Add. Finally the form is cleared and a confirmation is shown. A failed
 * check shows a script alert and stops before the cookie is written.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.Hunter
{
    public partial class PersonRequest : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Nav.CurrentNavItem = BrivaNor.UC.Common.NavItem.Hunter;
            SubNav.CurrentNavItem = BrivaNor.Hunter.UC.NavItem.PersonRequest;
            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }
        /// <summary>
        /// The dropdowns must be filled before any postback, because CheckInput and the submit
        /// handler read their SelectItem values. The desired-post picker shows the job tree grouped
        /// and allows up to three selections.
        /// </summary>
        private void BindCtrls()
        {
            DDL_MarriageStatus.IntItems(Model.Dictionary.Enums.DictionaryType.MarriageStatus);
            DDL_Edu.IntItems(Model.Dictionary.Enums.DictionaryType.Education);
            DDL_Exp.IntItems(Model.Dictionary.Enums.DictionaryType.WorkExperience);
            DDL_Salary.IntItems(Model.Dictionary.Enums.DictionaryType.HunterSalary);
            DDL_DesirePost.DictionaryType = Model.Dictionary.Enums.DictionaryType.JobTree;
            DDL_DesirePost.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Group;
            DDL_DesirePost.MaxSelectedItemsNum = 3;
        }
        protected void btn_submit_Click(object sender, ImageClickEventArgs e)
        {
            // The confirmation panel is hidden first, so a failed or repeated attempt does not
            // keep showing an earlier success message.
            Panel_message.Visible = false;
            if (CheckInput())
            {
                // The HunterPerson cookie works as a resubmission guard. It is written with a
                // 30-second expiry, so a browser that submits again within that window sends it
                // back and gets the duplicate warning instead of a second insert.
                if (Request.Cookies["HunterPerson"] == null)
                {
                    HttpCookie cookie = new HttpCookie("HunterPerson");
                    cookie.Expires = DateTime.Now.AddSeconds(30);
                    Response.Cookies.Add(cookie);
                }
                else
                {
                    BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请勿重复提交新的简历。");
                    return;
                }
                string Resume = this.TextBox_Resume.Text.Trim();
                string DesireCity = this.TextBox_DesireCity.Text.Trim();
                string DesirePostDescription = this.TextBox_DesirePostDescription.Text.Trim();
                string Email = this.TextBox_Email.Text.Trim();
                string GootAt = this.TextBox_GootAt.Text.Trim();
                string Hometown = this.TextBox_Hometown.Text.Trim();
                string Mobile = this.TextBox_Mobile.Text.Trim();
                string Name = this.TextBox_Name.Text.Trim();
                // This conversion relies on CheckInput having already accepted the birthday text.
                DateTime Birthday = Convert.ToDateTime(this.TextBox_Birthday.Text.Trim());
                string NowCity = this.TextBox_NowCity.Text.Trim();
                string NowPost = this.TextBox_NowPost.Text.Trim();
                string Specialty = this.TextBox_Specialty.Text.Trim();
                string Tel = this.TextBox_Tel.Text.Trim();

                int Education = Convert.ToInt32(DDL_Edu.SelectItem.Value);
                int HunterSalary = Convert.ToInt32(DDL_Salary.SelectItem.Value);

                // Only the picker's SelectItem value is read as the desired post code.
                int DesirePost = Convert.ToInt32(DDL_DesirePost.SelectItem.Value);

                int MarriageStatus = Convert.ToInt32(DDL_MarriageStatus.SelectItem.Value);
                int Sex = Convert.ToInt32(RB_Sex.SelectedValue);
                int WorkExp = Convert.ToInt32(DDL_Exp.SelectItem.Value);
                // The argument order must match the Add signature exactly. Several string or int
                // parameters sit side by side, so two swapped values of the same type would still
                // compile.
                BrivaNor.BLL.Hunter.Resumes.Add(Resume, DesireCity, DesirePostDescription, Email, GootAt, Hometown, Mobile, Name, Birthday, NowCity, NowPost, Specialty, Tel, Education, HunterSalary, DesirePost, MarriageStatus, Sex, WorkExp);
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "简历已经提交！请等待我们的回复！");
                Panel_message.Visible = true;
                Label_message.Text = "简历已经提交！请等待我们的回复！";
                // After saving, the text boxes are emptied so the posted values are not shown
                // again. The birthday box, the dropdowns and the sex choice keep their values.
                this.TextBox_Resume.Text = "";
                this.TextBox_DesireCity.Text = "";
                this.TextBox_DesirePostDescription.Text = "";
                this.TextBox_Email.Text = "";
                this.TextBox_GootAt.Text = "";
                this.TextBox_Hometown.Text = "";
                this.TextBox_Mobile.Text = "";
                this.TextBox_Name.Text = "";
                this.TextBox_NowCity.Text = "";
                this.TextBox_NowPost.Text = "";
                this.TextBox_Specialty.Text = "";
                this.TextBox_Tel.Text = "";
            }
        }
        /// <summary>
        /// CheckInput
        /// </summary>
        private bool CheckInput()
        {

            //验证生日
            try
            {
                // Each block converts one input and discards the result. Any exception shows that
                // input's alert and returns false. The checks therefore run in order, and only the
                // first failure is reported.
                DateTime dt = Convert.ToDateTime(this.TextBox_Birthday.Text);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "出生年月时间格式不正确！");
                return false;
            }
            try
            {
                int MarriageStatus = Convert.ToInt32(DDL_MarriageStatus.SelectItem.Value);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择婚姻状况！");
                return false;
            }
            try
            {
                int Education = Convert.ToInt32(DDL_Edu.SelectItem.Value);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择您的学历！");
                return false;
            }
            try
            {
                int WorkExp = Convert.ToInt32(DDL_Exp.SelectItem.Value);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择工作经验！");
                return false;
            }
            try
            {
                int HunterSalary = Convert.ToInt32(DDL_Salary.SelectItem.Value);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择期望薪水！");
                return false;
            }
            try
            {
                // The post picker is checked last. Passing all six conversions returns true.
                int DesirePost = Convert.ToInt32(DDL_DesirePost.SelectItem.Value);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择期望职位！");
                return false;
            }
            return true;
        }
    }
}
