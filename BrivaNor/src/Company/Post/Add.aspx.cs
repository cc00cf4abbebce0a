/*
 * Lets a signed-in company account create a job post. Page_Load runs the account checks and asks
 * Posts.CanAddPost whether a post may be added, then on the first request only calls BindCtrls to
 * fill the lists and prefill the contact fields. When the save button is clicked, CheckInput
 * confirms that every required selector holds an integer code. The handler then reads all fields,
 * hands them to Posts.Add, which returns the new id through a ref argument, and redirects to the
 * publish page for that id.
 */
namespace BrivaNor.Company.Post
{
    using BrivaNor.BLL.CommonFunction.WebPage;
    using BrivaNor.BLL.Company;
    using BrivaNor.Company.UserControls;
    using BrivaNor.Model.Dictionary.Enums;
    using System;
    using System.Data;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using BrivaNor.UC.Ctrls;

    public partial class Add : Page
    {
        protected ImageButton btn_save;
        protected System.Web.UI.WebControls.DropDownList DDL_Bumen;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_Edu;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_Exp;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_JobType;
        protected PopDivSelecter DDL_JobTree;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_Language;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_PoliticalLandscape;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_SalaryType;
        protected PopDivSelecter DDL_WorkCity;
        protected Nav Nav2;
        protected BrivaNor.Company.Recruitment.Menu Menu1;
        protected RadioButtonList rb_LanguageLevel;
        protected RadioButtonList rb_Sex;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RequiredFieldValidator RequiredFieldValidator10;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected RequiredFieldValidator RequiredFieldValidator7;
        protected RequiredFieldValidator RequiredFieldValidator8;
        protected RequiredFieldValidator RequiredFieldValidator9;
        protected TextBox t_Address;
        protected TextBox t_AgeMax;
        protected TextBox t_AgeMin;
        protected TextBox t_Email;
        protected TextBox t_Huji;
        protected TextBox t_Mobile;
        protected TextBox t_Other;
        protected TextBox t_Person;
        protected TextBox t_PersonNum;
        protected TextBox t_PostName;
        protected TextBox t_Professional;

        /// <summary>
        /// Departments are loaded first because a post needs one. If the account has none, the page
        /// shows a message with a link to the department settings page and stops.
        /// </summary>
        private void BindCtrls()
        {
            string currentUserUsername = Account.GetCurrentUserUsername();
            var departments = Department.List4Show(currentUserUsername);
            if (departments.Count == 0)
            {
                Js.JsWindows("请先添加部门，然后再添加职位！", "/company/settings/department.aspx");
                // Response.End stops the request here, so the dictionary binding and the company
                // lookup below never run when no department exists.
                base.Response.End();
            }
            else
            {
                // Text and Value are both the department name; the save handler reads
                // SelectedItem.Text, so the name itself is stored with the post.
                this.DDL_Bumen.DataSource = departments.Select(x => new System.Web.UI.WebControls.ListItem{Text = x.DepartmentName,Value = x.DepartmentName});
                this.DDL_Bumen.DataBind();
            }
            // Each list is filled from its dictionary type, and its item values are the integer
            // codes that CheckInput and the save handler parse.
            this.DDL_JobType.IntItems(DictionaryType.Type_GongZuoXingZhi);
            this.DDL_Edu.IntItems(DictionaryType.Type_Qualification);
            this.DDL_Exp.IntItems(DictionaryType.Type_WorkingLife);
            this.DDL_Language.IntItems(DictionaryType.Type_FLangTongXunLang);
            this.DDL_SalaryType.IntItems(DictionaryType.Type_YuexinFanwei);
            this.DDL_PoliticalLandscape.IntItems(DictionaryType.Type_ZhengZhiMianMao);
            this.DDL_WorkCity.DictionaryType = DictionaryType.Region_GatherCity;
            this.DDL_WorkCity.ViewType = PopDivSelecterViewType.Group;
            // MaxSelectedItemsNum is 1 for both pop-up selectors, so SelectItem.Value carries a
            // single code that Convert.ToInt32 can parse.
            this.DDL_WorkCity.MaxSelectedItemsNum = 1;
            this.DDL_JobTree.DictionaryType = DictionaryType.Post_Tree;
            this.DDL_JobTree.ViewType = PopDivSelecterViewType.Group;
            this.DDL_JobTree.MaxSelectedItemsNum = 1;
            // Rows[0] requires the company details query to return at least one row; an empty
            // table throws here. Only address, mobile, contact person and email are prefilled, and
            // the user can still edit them.
            DataTable companyDetails = BrivaNor.BLL.Company.Company.GetCompanyDetails(currentUserUsername);
            this.t_Address.Text = companyDetails.Rows[0]["qydizhi"].ToString();
            this.t_Mobile.Text = companyDetails.Rows[0]["qylxmobile"].ToString();
            this.t_Person.Text = companyDetails.Rows[0]["qylxr"].ToString();
            this.t_Email.Text = companyDetails.Rows[0]["qyemail"].ToString();
        }

        /// <summary>
        /// Each required selector is checked in a fixed order, and the first one whose value does
        /// not convert to an integer shows its own alert and returns false. Only one message
        /// appears per click. For example, an empty work-type value ("") makes Convert.ToInt32
        /// throw, so "work type" is reported even if later lists are also empty.
        /// </summary>
        private bool CheckInput()
        {
            try
            {
                Convert.ToInt32(this.DDL_JobType.SelectItem.Value);
            }
            catch (Exception)
            {
                // The catch takes any exception, so a missing selection object is reported the
                // same way as a non-numeric value.
                Js.RichJsWindows(this, "请选择工作性质！");
                return false;
            }
            try
            {
                Convert.ToInt32(this.DDL_Edu.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择学历要求！");
                return false;
            }
            try
            {
                Convert.ToInt32(this.DDL_Exp.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择工作经验！");
                return false;
            }
            try
            {
                Convert.ToInt32(this.DDL_SalaryType.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择月薪！");
                return false;
            }
            try
            {
                Convert.ToInt32(this.DDL_WorkCity.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择工作地点！");
                return false;
            }
            try
            {
                Convert.ToInt32(this.DDL_JobTree.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择职位类别！");
                return false;
            }
            try
            {
                Convert.ToInt32(this.t_PersonNum.Text.Trim());
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请填写正确的招聘人数！");
                return false;
            }
            try
            {
                Convert.ToInt32(this.t_AgeMin.Text.Trim());
                Convert.ToInt32(this.t_AgeMax.Text.Trim());
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请填写正确的年龄！");
                return false;
            }
            // The language and political landscape lists are not checked here; the save handler
            // treats an empty value from either as optional.
            return true;
        }

        /// <summary>
        /// Nothing is saved unless CheckInput passes. On failure, the page returns with its alert
        /// and the entered values kept.
        /// </summary>
        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            if (this.CheckInput())
            {
                string address = this.t_Address.Text.Trim();
                string email = this.t_Email.Text.Trim();
                string huji = this.t_Huji.Text.Trim();
                string mobile = this.t_Mobile.Text.Trim();
                string other = this.t_Other.Text.Trim();
                string person = this.t_Person.Text.Trim();
                string postName = this.t_PostName.Text.Trim();
                string professional = this.t_Professional.Text.Trim();
                string languageLevel = this.rb_LanguageLevel.SelectedItem.Text.Trim();
                string sex = this.rb_Sex.SelectedItem.Text.Trim();
                string department = this.DDL_Bumen.SelectedItem.Text.Trim();
                int ageMax = Convert.ToInt32(this.t_AgeMax.Text.Trim());
                int ageMin = Convert.ToInt32(this.t_AgeMin.Text.Trim());
                int personNum = Convert.ToInt32(this.t_PersonNum.Text.Trim());
                int jobType = Convert.ToInt32(this.DDL_JobType.SelectItem.Value);
                int edu = Convert.ToInt32(this.DDL_Edu.SelectItem.Value);
                int exp = Convert.ToInt32(this.DDL_Exp.SelectItem.Value);
                // The two optional lists map an empty value to -1; otherwise the code is parsed,
                // so "" becomes -1 and "3" becomes 3.
                int language = (this.DDL_Language.SelectItem.Value == "") ? -1 : Convert.ToInt32(this.DDL_Language.SelectItem.Value);
                int salaryType = Convert.ToInt32(this.DDL_SalaryType.SelectItem.Value);
                int politicalLandscape = (this.DDL_PoliticalLandscape.SelectItem.Value == "") ? -1 : Convert.ToInt32(this.DDL_PoliticalLandscape.SelectItem.Value);
                int workCity = Convert.ToInt32(this.DDL_WorkCity.SelectItem.Value);
                int postTree = Convert.ToInt32(this.DDL_JobTree.SelectItem.Value);
                string currentUserUsername = Account.GetCurrentUserUsername();
                // postId is set by Posts.Add through the ref argument, and the redirect relies on
                // it. A new id of 57 leads to /company/post/publish.aspx?id=57.
                int postId = 0;
                BrivaNor.BLL.Company.Posts.Add(currentUserUsername, address, ageMax, ageMin, email, huji, mobile, other, person, personNum, postName, professional, languageLevel, sex, department, jobType, edu, exp, language, salaryType, politicalLandscape, workCity, postTree, ref postId);
                base.Response.Redirect("/company/post/publish.aspx?id=" + postId.ToString());
            }
        }

        /// <summary>
        /// Login is checked before the username is read, and details completion is checked before
        /// the post quota. CanAddPost writes its refusal text into message.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();
            Account.CheckIfNeedFinishDetails();
            string message = "";
            if (BrivaNor.BLL.Company.Posts.CanAddPost(Account.GetCurrentUserUsername(), ref message))
            {
                this.Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Posts;
                // Binding only on the first request keeps the user's choices on postback.
                // Rebinding would reset the lists before the click handler reads them.
                if (!base.Page.IsPostBack)
                {
                    this.BindCtrls();
                }
            }
            else
            {
                // When CanAddPost refuses, its message is shown with a link back to the post list,
                // and the response ends so no controls are bound.
                Js.JsWindows(message, "/company/post/");
                base.Response.End();
            }
        }
    }
}
