/*
 * Collects a detailed CV form and saves it through BLL.Hunter.Resumes.Add. On the first load,
 * Page_Load fills the dictionary-backed drop-downs through BindCtrls. On submit, btn_submit_Click
 * runs CheckInput, then uses a short-lived cookie to refuse a repeat submission from the same
 * browser. It then reads and trims every field, converts the selections to integers and saves
 * them. Finally it shows a confirmation both as a script alert and in Panel_message, and clears
 * the text boxes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.UC.Ctrls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Hunter.UC;

namespace BrivaNor.Hunter
{
    public partial class PersonRequest : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both menus are set outside the postback check, so they are assigned on submit
            // postbacks as well as on the first load.
            Nav.CurrentNavItem = BrivaNor.UC.Common.NavItem.Hunter;
            SubNav.CurrentNavItem = UC.NavItem.PersonRequest;
            if (!Page.IsPostBack)
            {
                // Lists are filled only on the first request, so on a submit postback
                // btn_submit_Click reads the selections the user made rather than freshly rebound
                // lists.
                BindCtrls();
            }
        }

        /// <summary>
        /// 绑定控件数据
        /// </summary>
        private void BindCtrls()
        {
            // Each selected value is later parsed with Convert.ToInt32 in CheckInput and in
            // btn_submit_Click, so the item values these dictionaries supply must be integer
            // strings for a submit to pass.
            DDL_MarriageStatus.IntItems(DictionaryType.Marriage);
            DDL_Edu.IntItems(DictionaryType.DegreeOfEducation);
            DDL_Exp.IntItems(DictionaryType.Experiences);
            DDL_Salary.IntItems(DictionaryType.NowCompanySalary);
            // The desired-post picker allows up to three choices, but submit reads only
            // SelectItem.Value and converts it to a single int.
            DDL_DesirePost.DictionaryType = DictionaryType.Position;
            DDL_DesirePost.ViewType = PopDivSelecterViewType.Group;
            DDL_DesirePost.MaxSelectedItemsNum = 3;
        }

        protected void btn_submit_Click(object sender, ImageClickEventArgs e)
        {
            // Hidden first, so an earlier success message does not stay on screen when CheckInput
            // or the cookie check rejects this attempt.
            Panel_message.Visible = false;
            if (CheckInput())
            {
                // The first valid submit sets "HunterPerson" with a 30-second expiry, and any
                // submit that arrives while the browser still sends it back is refused with
                // nothing saved. For example, a submit at 10:00:00 followed by one at 10:00:20 is
                // refused, while one at 10:00:31 goes through. The cookie is added before Add
                // runs, so the window starts even if saving fails.
                if (Request.Cookies["HunterPerson"] == null)
                {
                    // 新建
                    var c = new System.Web.HttpCookie("HunterPerson");
                    c.Expires = DateTime.Now.AddSeconds(30);
                    Response.Cookies.Add(c);
                }
                else
                {
                    Js.RichJsWindows(this, "请勿重复提交新的简历。");
                    return;
                }
                string Resume = TextBox_Resume.Text.Trim();
                string DesireCity = TextBox_DesireCity.Text.Trim();
                string DesirePostDescription = TextBox_DesirePostDescription.Text.Trim();
                string Email = TextBox_Email.Text.Trim();
                string GootAt = TextBox_GootAt.Text.Trim();
                string Hometown = TextBox_Hometown.Text.Trim();
                string Mobile = TextBox_Mobile.Text.Trim();
                string Name = TextBox_Name.Text.Trim();
                // CheckInput has already parsed this same text, so the conversion is expected to
                // succeed here, using the current culture's date format.
                DateTime Birthday = Convert.ToDateTime(TextBox_Birthday.Text.Trim());
                string NowCity = TextBox_NowCity.Text.Trim();
                string NowPost = TextBox_NowPost.Text.Trim();
                string Specialty = TextBox_Specialty.Text.Trim();
                string Tel = TextBox_Tel.Text.Trim();
                int DegreeOfEducation = Convert.ToInt32(DDL_Edu.SelectItem.Value);
                int CurrentSalary = Convert.ToInt32(DDL_Salary.SelectItem.Value);
                int DesirePost = Convert.ToInt32(DDL_DesirePost.SelectItem.Value);
                int MarriageStatus = Convert.ToInt32(DDL_MarriageStatus.SelectItem.Value);
                int Sex = Convert.ToInt32(RB_Sex.SelectedValue);
                int WorkingLife = Convert.ToInt32(DDL_Exp.SelectItem.Value);
                // All nineteen values are passed by position, and many share the type string, so
                // reordering arguments or parameters still compiles but stores values in the wrong
                // columns.
                BLL.Hunter.Resumes.Add(Resume, DesireCity, DesirePostDescription, Email, GootAt, Hometown, Mobile, Name, Birthday, NowCity, NowPost, Specialty, Tel, DegreeOfEducation, CurrentSalary, DesirePost, MarriageStatus, Sex, WorkingLife);
                // The alert and the panel carry the same text, so success is visible even where
                // the script alert does not appear.
                Js.RichJsWindows(this, "简历已经提交！请等待我们的回复！");
                Panel_message.Visible = true;
                Label_message.Text = "简历已经提交！请等待我们的回复！";

                // Only the text boxes are reset; the birthday box, the radio list and the
                // drop-down selections keep their values after a successful save.
                TextBox_Resume.Text = "";
                TextBox_DesireCity.Text = "";
                TextBox_DesirePostDescription.Text = "";
                TextBox_Email.Text = "";
                TextBox_GootAt.Text = "";
                TextBox_Hometown.Text = "";
                TextBox_Mobile.Text = "";
                TextBox_Name.Text = "";
                TextBox_NowCity.Text = "";
                TextBox_NowPost.Text = "";
                TextBox_Specialty.Text = "";
                TextBox_Tel.Text = "";
            }
        }

        /// <summary>
        /// 检查输入
        /// </summary>
        /// <returns></returns>
        private bool CheckInput()
        {
            // Each check tries the same conversion btn_submit_Click will perform and returns false
            // at the first failure, so only one alert appears, and the order of the checks decides
            // which one. Catching Exception also covers a null SelectItem, whose Value access
            // would throw NullReferenceException.
            try
            {
                Convert.ToDateTime(TextBox_Birthday.Text);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "出生年月时间格式不正确！");
                return false;
            }
            try
            {
                Convert.ToInt32(DDL_MarriageStatus.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择婚姻状况！");
                return false;
            }
            try
            {
                Convert.ToInt32(DDL_Edu.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择您的学历！");
                return false;
            }
            try
            {
                Convert.ToInt32(DDL_Exp.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择工作经验！");
                return false;
            }
            try
            {
                Convert.ToInt32(DDL_Salary.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择期望月薪！");
                return false;
            }
            try
            {
                Convert.ToInt32(DDL_DesirePost.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择期望职位！");
                return false;
            }
            // Reached only when the birthday and all five selections converted without throwing.
            return true;
        }
    }
}
