/*
 * Edit form for one job posting of the logged-in company. Login and company details are checked on
 * each request. On first load BindCtrls confirms ownership, fills the dropdowns and copies the
 * stored row into the controls, including read-only labels for dates, view count and three status
 * flags. Saving validates the dropdowns, reads every field, repeats the ownership check, updates
 * the row and rebinds. The publish button opens the publish page with the same id without saving,
 * and each use of PostID parses the query string again.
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
    /// <summary>
    /// Mobile page for editing an existing posting. It is reached with ?id= and guarded so that
    /// only the posting's owner company can load or save it.
    /// </summary>
    public class Edit : Class1
    {
        /// <summary>
        /// ASP.NET assigns these fields from the markup controls with matching IDs.
        /// </summary>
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
        protected Label l_s_Urgent;
        protected Label l_s_Height;
        protected Label l_s_Hot;
        protected Label l_lookcount;
        protected Label l_addtime;
        protected Label l_overtime;
        protected Label l_uptime;
        protected Button btn_add;
        protected Button btn_publish;
        protected ValidationSummary ValidationSummary1;

        #region 属性
        /// <summary>
        /// Reads the posting id from the query string on every access. A non-numeric id redirects,
        /// while a missing id converts to 0.
        /// </summary>
        int PostID
        {
            get
            {
                // -1 is only the starting value. Response.Redirect ends the request by throwing,
                // so after a parse failure this return is not normally reached.
                int i = -1;
                try
                {
                    i = Convert.ToInt32(Request.QueryString["id"]);
                }
                catch (Exception)
                { Response.Redirect("~/company/"); }
                return i;
            }
        }
        #endregion
        /// <summary>
        /// Both checks run on every request, postbacks included, before any control is bound or any
        /// button handler runs.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 权限范围
            BLL.Company.Account.CheckLogin4Mobile();
            // This uses the non-mobile details check, unlike the Add page.
            BLL.Company.Account.CheckIfNeedFinishDetails();
            #endregion

            // On postbacks, control items and selections are restored from view state, so
            // btn_add_Click reads the user's edits rather than the stored row.
            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }
        #region bind控件
        void BindCtrls()
        {
            // The comparison below treats the login username and the row's qyname column as the
            // same key.
            string username = BLL.Company.Account.GetCurrentUserUsername();
            // Ownership check: the posting's company name must match the logged-in user. A null
            // row from Get redirects as well.
            DataRow dr = BrivaNor.BLL.Company.Posts.Get(PostID);
            if (dr == null || dr["qyname"].ToString() != username)
            {
                Response.Redirect("~/m/company/");
                return;
            }
            List<Model.Company.Department.Model.ListItem> bumen = BLL.Company.Department.List4Show(username);
            // With no departments the method returns before any values are selected, but the form
            // stays visible.
            if (bumen.Count == 0)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请先添加部门，然后再添加职位！", "/m/company/settings/department.aspx");
                return;
            }
            // The department name is both text and value, so the stored bumen column can be
            // matched against the value further down.
            DDL_Bumen.IntItems(bumen.Select(x => new ListItem()
            {
                Text = x.DepartmentName,
                Value = x.DepartmentName
            }).ToList());
            // Every dropdown is filled here, before its stored value is selected below, so the
            // selection has items to match against.
            DDL_JobType.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.GZXZ);
            DDL_Edu.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.XL);
            DDL_Exp.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.GZJY);
            DDL_Language.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.YY);
            DDL_SalaryType.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.GZXS);
            DDL_PoliticalLandscape.IntItems(Model.Dictionary.Enums.DictionaryType.ZZMM);
            DDL_WorkCity.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.GZDD);
            DDL_JobTree.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.ZWLB);

            #region 选中值
            // Setting SelectedValue throws if the stored value is not in the list's items.
            rb_Sex.SelectedValue = dr["zpsex"].ToString();
            rb_LanguageLevel.SelectedValue = dr["langlevel"].ToString();
            // Dates and view count are display-only and shown as the raw ToString text of their
            // columns.
            l_addtime.Text = dr["addtime"].ToString();
            l_lookcount.Text = dr["lookcount"].ToString();
            l_overtime.Text = dr["overtime"].ToString();
            l_uptime.Text = dr["uptime"].ToString();
            t_Address.Text = dr["qylxfs"].ToString();
            t_AgeMax.Text = dr["zpmaxyear"].ToString();
            t_AgeMin.Text = dr["zpminyear"].ToString();
            t_Email.Text = dr["zpemail"].ToString();
            t_Huji.Text = dr["zphk"].ToString();
            t_Mobile.Text = dr["zpmobile"].ToString();
            t_Other.Text = dr["zpother"].ToString();
            t_Person.Text = dr["zpman"].ToString();
            t_PersonNum.Text = dr["zprs"].ToString();
            t_PostName.Text = dr["zpzw"].ToString();
            t_Professional.Text = dr["zpzy"].ToString();
            // SelectItem gets only a Value, with empty Text. The DropDownList control has to match
            // it against its bound items.
            DDL_Bumen.SelectItem = new ListItem() { Value = dr["bumen"].ToString(), Text = "" };
            DDL_JobType.SelectItem = new ListItem() { Value = dr["gztype"].ToString(), Text = "" };
            DDL_Edu.SelectItem = new ListItem() { Value = dr["EducationTypeID"].ToString(), Text = "" };
            DDL_Exp.SelectItem = new ListItem() { Value = dr["ExperienceID"].ToString(), Text = "" };
            DDL_Language.SelectItem = new ListItem() { Value = dr["langid"].ToString(), Text = "" };
            DDL_SalaryType.SelectItem = new ListItem() { Value = dr["SalaryTypeID"].ToString(), Text = "" };
            DDL_PoliticalLandscape.SelectItem = new ListItem() { Value = dr["zpzz"].ToString(), Text = "" };
            DDL_WorkCity.SelectItem = new ListItem() { Value = dr["zpfromid"].ToString(), Text = "" };
            DDL_JobTree.SelectItem = new ListItem() { Value = dr["zpzwid"].ToString(), Text = "" };
            #endregion

            #region 职位标签
            // All three flags are cast to UrgentJobStatus. An empty description is shown as "-".
            l_s_Urgent.Text = BrivaNor.BLL.CommonFunction.Data.EnumHelper.GetEnumDescription((BrivaNor.Model.Company.Post.Enums.UrgentJobStatus)Convert.ToInt32(dr["Urgent"]));
            l_s_Urgent.Text = (l_s_Urgent.Text.Trim() == "") ? "-" : l_s_Urgent.Text;
            l_s_Height.Text = BrivaNor.BLL.CommonFunction.Data.EnumHelper.GetEnumDescription((BrivaNor.Model.Company.Post.Enums.UrgentJobStatus)Convert.ToInt32(dr["Height"]));
            l_s_Height.Text = (l_s_Height.Text.Trim() == "") ? "-" : l_s_Height.Text;
            l_s_Hot.Text = BrivaNor.BLL.CommonFunction.Data.EnumHelper.GetEnumDescription((BrivaNor.Model.Company.Post.Enums.UrgentJobStatus)Convert.ToInt32(dr["Hot"]));
            l_s_Hot.Text = (l_s_Hot.Text.Trim() == "") ? "-" : l_s_Hot.Text;
            #endregion
        }
        #endregion

        #region 按钮的操作
        /// <summary>
        /// 保存职位
        /// </summary>
        protected void btn_add_Click(object sender, EventArgs e)
        {
            // Returns silently, because CheckInput has already shown its reason.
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
            // Language level, sex and department go to Update as display text, not item values.
            string languageLevel = rb_LanguageLevel.SelectedItem.Text.Trim();
            string sex = rb_Sex.SelectedItem.Text.Trim();
            string bumen = DDL_Bumen.SelectItem.Text.Trim();
            // Empty or non-numeric text in these boxes makes Convert.ToInt32 throw here, since
            // CheckInput on this page does not parse them.
            int maxAge = Convert.ToInt32(t_AgeMax.Text.Trim());
            int minAge = Convert.ToInt32(t_AgeMin.Text.Trim());
            int personNum = Convert.ToInt32(t_PersonNum.Text.Trim());
            int jobType = Convert.ToInt32(DDL_JobType.SelectItem.Value);
            int minEdu = Convert.ToInt32(DDL_Edu.SelectItem.Value);
            int experience = Convert.ToInt32(DDL_Exp.SelectItem.Value);
            // Language and political landscape are optional and become -1 when their value is
            // empty.
            int language = (DDL_Language.SelectItem.Value == "") ? -1 : Convert.ToInt32(DDL_Language.SelectItem.Value);
            int minSalary = Convert.ToInt32(DDL_SalaryType.SelectItem.Value);
            int politicalLandscape = (DDL_PoliticalLandscape.SelectItem.Value == "") ? -1 : Convert.ToInt32(DDL_PoliticalLandscape.SelectItem.Value);
            // Work city and job tree are passed on as strings. CheckInput has confirmed that the
            // city parses and that the job tree is non-empty. The job-tree value also goes into
            // findBigJobClass, whose result is the first argument to Update.
            string workCity = DDL_WorkCity.SelectItem.Value;
            string jobTree = DDL_JobTree.SelectItem.Value;
            // Ownership is checked again on save, because a postback can carry any id in the query
            // string.
            string bigJobClass = findBigJobClass(jobTree);
            string username = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            DataRow dr = BrivaNor.BLL.Company.Posts.Get(PostID);
            if (dr == null || dr["qyname"].ToString() != username)
            {
                Response.Redirect("~/m/company/");
                return;
            }
            // Update uses PostID from the query string, not a value posted with the form.
            BrivaNor.BLL.Company.Posts.Update(bigJobClass, PostID, address, maxAge, minAge, email, hukou,
                mobile, other, person, personNum, postName, professional, languageLevel, sex,
                bumen, jobType, minEdu, experience, language, minSalary, politicalLandscape,
                workCity, jobTree);
            BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "职位信息已经保存！");
            // Rebinds after saving so the labels and selections show the stored row.
            BindCtrls();
        }
        /// <summary>
        /// Checks five dropdowns in order and stops at the first value Convert.ToInt32 rejects,
        /// showing that field's message. A value such as "" or "abc" fails, while null converts to
        /// 0 and passes. The job tree only has to be non-empty.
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

            #region 薪水
            try
            {
                int minSalary = Convert.ToInt32(DDL_SalaryType.SelectItem.Value);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择薪水！");
                return false;
            }
            #endregion

            #region 工作地点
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

            #region 职位类别
            if (string.IsNullOrEmpty(DDL_JobTree.SelectItem.Value))
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择职位类别！");
                return false;
            }
            #endregion

            return true;
        }

        /// <summary>
        /// 发布职位
        /// </summary>
        protected void btn_publish_Clic(object sender, EventArgs e)
        {
            // Only navigates. Edits still on the form are not saved before the publish page opens,
            // and the id comes from the current query string.
            Response.Redirect("/m/company/post/publish.aspx?id=" + PostID);
        }
        #endregion
    }
}
