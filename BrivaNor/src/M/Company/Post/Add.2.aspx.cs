/*
 * Lets a logged-in company account create a job post from the mobile site. Page_Load checks every
 * request: the user must be logged in, must have finished the company details, and must be allowed
 * to post by Posts.CanAddPost. Any refusal shows a script alert and hides the form panel. On the
 * first request BindCtrls fills the drop-downs from the departments and dictionary types, and
 * prefills the contact fields from the company record. On submit, btn_add_Click runs CheckInput,
 * gathers and converts every field, calls Posts.Add, and redirects to the publish page with the id
 * it gets back.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor.M.Company.Post
{
    public class Add : Class1
    {
        /// <summary>
        /// Wraps the form; it is made invisible whenever posting is refused or the company has no
        /// departments.
        /// </summary>
        protected Panel p_publish;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_Bumen;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox t_PostName;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_JobTree;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_JobType;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected BrivaNor.BLL.Ctrls.TextBox_Html5_Number t_PersonNum;
        protected RadioButtonList rb_Sex;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected BrivaNor.BLL.Ctrls.TextBox_Html5_Number t_AgeMin;
        protected RequiredFieldValidator RequiredFieldValidator8;
        protected BrivaNor.BLL.Ctrls.TextBox_Html5_Number t_AgeMax;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_Edu;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox t_Professional;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_Exp;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_Language;
        protected RadioButtonList rb_LanguageLevel;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_PoliticalLandscape;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox t_Huji;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_WorkCity;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_SalaryType;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected TextBox t_Other;
        protected RequiredFieldValidator RequiredFieldValidator7;
        protected TextBox t_Person;
        protected RequiredFieldValidator RequiredFieldValidator11;
        protected TextBox t_Mobile;
        protected RequiredFieldValidator RequiredFieldValidator12;
        protected TextBox t_Email;
        protected RequiredFieldValidator RequiredFieldValidator13;
        protected TextBox t_Address;
        protected Button btn_add;
        protected ValidationSummary ValidationSummary1;

        protected void Page_Load(object sender, EventArgs e)
        {
            #region 权限范围
            BLL.Company.Account.CheckLogin4Mobile();
            BLL.Company.Account.CheckIfNeedFinishDetails4Mobile();

            #region 发布职位控制
            // CanAddPost fills si_msg through the ref parameter with the reason shown to the user
            // when it returns false.
            string si_msg = "";
            string username = BLL.Company.Account.GetCurrentUserUsername();
            if (BLL.Company.Posts.CanAddPost(username, ref si_msg) == false)
            {
                // Alerts the reason and sends the browser back to the post list; the return also
                // skips binding, so the hidden form is left unfilled.
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, si_msg, "/m/company/post/");
                p_publish.Visible = false;
                return;
            }
            #endregion

            #endregion

            // Binding only on the first request keeps the user's selections from being reset when
            // the form posts back.
            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }
        #region BindCtrls
        void BindCtrls()
        {
            string username = BLL.Company.Account.GetCurrentUserUsername();
            List<Model.Company.Department.Model.ListItem> bumen = BLL.Company.Department.List4Show(username);
            // A post needs a department, so with none the user is sent to the department settings
            // instead of seeing an empty list.
            if (bumen.Count == 0)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请先添加部门，然后再添加职位！", "/m/company/settings/department.aspx");
                p_publish.Visible = false;
                return;
            }
            // The department name serves as both text and value, and btn_add_Click reads the text,
            // so the post stores the name rather than an id.
            DDL_Bumen.IntItems(bumen.Select(x => new ListItem()
            {
                Text = x.DepartmentName,
                Value = x.DepartmentName
            }).ToList());
            DDL_JobType.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.GZXZ);
            DDL_Edu.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.XL);
            DDL_Exp.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.GZJY);
            DDL_Language.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.YY);
            DDL_SalaryType.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.GZXS);
            DDL_PoliticalLandscape.IntItems(Model.Dictionary.Enums.DictionaryType.ZZMM);
            DDL_WorkCity.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.GZDD);
            DDL_JobTree.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.ZWLB);

            // The contact fields default to the company's own address, mobile, contact person and
            // email from the first row of its details, and the user can edit them before saving.
            DataTable companyDT = BrivaNor.BLL.Company.Company.GetCompanyDetails(username);
            t_Address.Text = companyDT.Rows[0]["qydizhi"].ToString();
            t_Mobile.Text = companyDT.Rows[0]["qylxmobile"].ToString();
            t_Person.Text = companyDT.Rows[0]["qylxr"].ToString();
            t_Email.Text = companyDT.Rows[0]["qyemail"].ToString();
        }
        #endregion

        #region 按钮的操作
        protected void btn_add_Click(object sender, EventArgs e)
        {
            // CheckInput shows its own alert before returning false, so nothing is saved and the
            // form keeps what was entered.
            if (CheckInput() != true)
            {
                return;
            }
            string address = t_Address.Text.Trim();
            string email = t_Email.Text.Trim();
            string hukou = t_Huji.Text.Trim();
            string mobile = t_Mobile.Text.Trim();
            string other = t_Other.Text.Trim();
            string person = t_Person.Text.Trim();
            string postName = t_PostName.Text.Trim();
            string professional = t_Professional.Text.Trim();
            // Language level and sex are stored by their displayed text, not by their list value.
            string languageLevel = rb_LanguageLevel.SelectedItem.Text.Trim();
            string sex = rb_Sex.SelectedItem.Text.Trim();
            string bumen = DDL_Bumen.SelectItem.Text.Trim();
            int maxAge = Convert.ToInt32(t_AgeMax.Text.Trim());
            int minAge = Convert.ToInt32(t_AgeMin.Text.Trim());
            int personNum = Convert.ToInt32(t_PersonNum.Text.Trim());
            int jobType = Convert.ToInt32(DDL_JobType.SelectItem.Value);
            int minEdu = Convert.ToInt32(DDL_Edu.SelectItem.Value);
            int experience = Convert.ToInt32(DDL_Exp.SelectItem.Value);
            // Language and political landscape are optional: an empty value becomes -1, so ""
            // gives -1 while "4" gives 4.
            int language = (DDL_Language.SelectItem.Value == "") ? -1 : Convert.ToInt32(DDL_Language.SelectItem.Value);
            int minSalary = Convert.ToInt32(DDL_SalaryType.SelectItem.Value);
            int politicalLandscape = (DDL_PoliticalLandscape.SelectItem.Value == "") ? -1 : Convert.ToInt32(DDL_PoliticalLandscape.SelectItem.Value);
            string workCity = DDL_WorkCity.SelectItem.Value;
            string jobTree = DDL_JobTree.SelectItem.Value;
            // The big job class passed to Posts.Add comes from the selected job tree value through
            // findBigJobClass.
            string bigJobClass = findBigJobClass(jobTree);
            string username = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();

            // Posts.Add writes the new post's id into postId through the ref parameter, and the
            // redirect below relies on it: id 57 leads to publish.aspx?id=57.
            int postId = 0;
            BrivaNor.BLL.Company.Posts.Add(bigJobClass, username, address, maxAge, minAge, email, hukou,
                mobile, other, person, personNum, postName, professional, languageLevel, sex,
                bumen, jobType, minEdu, experience, language, minSalary, politicalLandscape,
                workCity, jobTree, ref postId);
            Response.Redirect("/m/company/post/publish.aspx?id=" + postId);
        }
        /// <summary>
        /// Pre-checks the five drop-downs whose values btn_add_Click converts to int without a
        /// guard, in this order: job type, education, experience, salary, work city. A conversion
        /// that throws, such as on an empty placeholder value, shows that field's alert and returns
        /// false, so only the first missing choice is reported.
        /// </summary>
        bool CheckInput()
        {
            #region 工作性质
            try
            {
                int jobType = Convert.ToInt32(DDL_JobType.SelectItem.Value);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择工作性质！");
                return false;
            }
            #endregion

            #region 学历要求
            try
            {
                int minEdu = Convert.ToInt32(DDL_Edu.SelectItem.Value);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择学历要求！");
                return false;
            }
            #endregion

            #region 工作经验
            try
            {
                int experience = Convert.ToInt32(DDL_Exp.SelectItem.Value);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择工作经验！");
                return false;
            }
            #endregion

            #region 月薪
            try
            {
                int minSalary = Convert.ToInt32(DDL_SalaryType.SelectItem.Value);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择月薪！");
                return false;
            }
            #endregion
            #region 工作地点
            // Work city is checked as an int here even though btn_add_Click passes it on as a
            // string, so a non-numeric city value is rejected.
            try
            {
                int workCity = Convert.ToInt32(DDL_WorkCity.SelectItem.Value);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择工作地点！");
                return false;
            }
            #endregion

            return true;
        }
        #endregion
    }
}
