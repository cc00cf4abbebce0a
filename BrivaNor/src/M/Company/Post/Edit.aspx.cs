/*
 * Mobile page where a logged-in company edits one of its own job posts, chosen by the id query
 * parameter. On first load BindCtrls checks that the post belongs to the current account, requires
 * at least one department, fills every dropdown and copies the stored row into the form. Saving
 * runs CheckInput so that every number the update needs will parse, checks ownership again, writes
 * all fields through Posts.Update and rebinds from the stored row. The publish button passes the
 * same id on to the publish page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.Model.Company.Post.Enums;

namespace BrivaNor.M.Company.Post
{
    public partial class Edit : Class1
    {
        /// <summary>
        /// 职位编号
        /// </summary>
        private int PostID
        {
            get
            {
                try
                {
                    // A missing id converts to 0; a non-numeric id throws and sends the user to
                    // the company home, and -1 is returned only if that redirect comes back.
                    return Convert.ToInt32(Request.QueryString["id"]);
                }
                catch (Exception ex)
                {
                    Response.Redirect("~/company/");
                }

                return -1;
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin4Mobile();

            // Runs on every request, postbacks included, after the login check.
            BLL.Company.Account.CheckIfNeedFinishDetails();

            // Controls are bound only on the first request, so on postback they keep what the user
            // typed and btn_add_Click reads those edits.
            if (!Page.IsPostBack)
                BindCtrls();
        }

        #region 页面基本功能

        /// <summary>
        /// 绑定页面控件
        /// </summary>
        private void BindCtrls()
        {
            string CompanyPName = BLL.Company.Account.GetCurrentUserUsername();
            DataRow dr = BLL.Company.Posts.Get(PostID);

            // The post must exist and its qyname column must equal the current username; otherwise
            // the user is sent back to the mobile company home.
            if (dr == null || dr["qyname"].ToString() != CompanyPName)
            {
                Response.Redirect("~/m/company/");
                return;
            }

            List<Model.Company.Department.Model.ListItem> ls = BLL.Company.Department.List4Show(CompanyPName);

            // A post has to be filed under a department, so an account with none is sent to the
            // department settings page instead of getting the form.
            if (ls.Count == 0)
            {
                Js.JsWindows4Mobile(this, "请先添加部门，然后再添加职位！", "/m/company/settings/department.aspx");
                return;
            }

            // Department names serve as both text and value, so the name chosen here is what
            // btn_add_Click saves as bumen.
            DDL_Bumen.IntItems(ls.Select(x => new System.Web.UI.WebControls.ListItem { Text = x.DepartmentName, Value = x.DepartmentName }).ToList());
            DDL_JobType.IntItems(DictionaryType.WorkType);
            DDL_Edu.IntItems(DictionaryType.EducationType);
            DDL_Exp.IntItems(DictionaryType.ExperienceType);
            DDL_Language.IntItems(DictionaryType.LanguageType);
            DDL_SalaryType.IntItems(DictionaryType.SalaryType);
            DDL_PoliticalLandscape.IntItems(DictionaryType.InterestType);
            DDL_WorkCity.IntItems(DictionaryType.CityType);
            DDL_JobTree.IntItems(DictionaryType.JobType);

            // The radio lists are selected by the stored value.
            rb_Sex.SelectedValue = dr["zpsex"].ToString();
            rb_LanguageLevel.SelectedValue = dr["langlevel"].ToString();

            this.l_addtime.Text = dr["addtime"].ToString();
            this.l_lookcount.Text = dr["lookcount"].ToString();
            this.l_overtime.Text = dr["overtime"].ToString();
            this.l_uptime.Text = dr["uptime"].ToString();

            this.t_Address.Text = dr["qylxfs"].ToString();
            t_AgeMax.Text = dr["zpmaxyear"].ToString();
            t_AgeMin.Text = dr["zpminyear"].ToString();
            this.t_Email.Text = dr["zpemail"].ToString();
            this.t_Huji.Text = dr["zphk"].ToString();
            this.t_Mobile.Text = dr["zpmobile"].ToString();
            this.t_Other.Text = dr["zpother"].ToString();
            this.t_Person.Text = dr["zpman"].ToString();
            t_PersonNum.Text = dr["zprs"].ToString();
            this.t_PostName.Text = dr["zpzw"].ToString();
            this.t_Professional.Text = dr["zpzy"].ToString();

            // The lists are filled above, before these assignments pick the stored value of each
            // one; Text is left empty because only Value is taken from the row.
            DDL_Bumen.SelectItem = new ListItem() { Value = dr["bumen"].ToString(), Text = "" };
            DDL_JobType.SelectItem = new ListItem() { Value = dr["gztype"].ToString(), Text = "" };
            DDL_Edu.SelectItem = new ListItem() { Value = dr["EducationTypeID"].ToString(), Text = "" };
            DDL_Exp.SelectItem = new ListItem() { Value = dr["ExperienceID"].ToString(), Text = "" };
            DDL_Language.SelectItem = new ListItem() { Value = dr["langid"].ToString(), Text = "" };
            DDL_SalaryType.SelectItem = new ListItem() { Value = dr["SalaryTypeID"].ToString(), Text = "" };
            DDL_PoliticalLandscape.SelectItem = new ListItem() { Value = dr["zpzz"].ToString(), Text = "" };
            DDL_WorkCity.SelectItem = new ListItem() { Value = dr["zpfromid"].ToString(), Text = "" };
            DDL_JobTree.SelectItem = new ListItem() { Value = dr["zpzwid"].ToString(), Text = "" };

            // The stored status number is cast to UrgentJobStatus and its description shown; a
            // blank description is shown as "-" so the label is never empty. Height and Hot below
            // follow the same pattern.
            this.l_s_Urgent.Text = EnumHelper.GetEnumDescription((UrgentJobStatus)Convert.ToInt32(dr["Urgent"]));
            this.l_s_Urgent.Text = l_s_Urgent.Text.Trim() == "" ? "-" : l_s_Urgent.Text;

            this.l_s_Height.Text = EnumHelper.GetEnumDescription((UrgentJobStatus)Convert.ToInt32(dr["Height"]));
            this.l_s_Height.Text = l_s_Height.Text.Trim() == "" ? "-" : l_s_Height.Text;

            this.l_s_Hot.Text = EnumHelper.GetEnumDescription((UrgentJobStatus)Convert.ToInt32(dr["Hot"]));
            this.l_s_Hot.Text = l_s_Hot.Text.Trim() == "" ? "-" : l_s_Hot.Text;

        }


        protected void btn_add_Click(object sender, EventArgs e)
        {
            // CheckInput has already confirmed that every Convert.ToInt32 call below will parse,
            // except for language and political type, which are optional.
            if (CheckInput())
            {
                string address = this.t_Address.Text.Trim();
                string email = this.t_Email.Text.Trim();
                string hukou = this.t_Huji.Text.Trim();
                string mobile = this.t_Mobile.Text.Trim();
                string other = this.t_Other.Text.Trim();
                string person = this.t_Person.Text.Trim();
                string postname = this.t_PostName.Text.Trim();
                string professionrequire = this.t_Professional.Text.Trim();
                // For language level and sex the text of the chosen item is saved, not its value.
                string langrequire = rb_LanguageLevel.SelectedItem.Text.Trim();
                string sex = rb_Sex.SelectedItem.Text.Trim();
                string bumen = DDL_Bumen.SelectItem.Text.Trim();
                int ageMax = Convert.ToInt32(t_AgeMax.Text.Trim());
                int ageMin = Convert.ToInt32(t_AgeMin.Text.Trim());
                int num = Convert.ToInt32(t_PersonNum.Text.Trim());
                int jobType = Convert.ToInt32(DDL_JobType.SelectItem.Value);
                int eduType = Convert.ToInt32(DDL_Edu.SelectItem.Value);
                int expType = Convert.ToInt32(DDL_Exp.SelectItem.Value);
                // An empty language or political choice is saved as -1.
                int langID = DDL_Language.SelectItem.Value == "" ? -1 : Convert.ToInt32(DDL_Language.SelectItem.Value);
                int salaryType = Convert.ToInt32(DDL_SalaryType.SelectItem.Value);
                int politicalLandType = DDL_PoliticalLandscape.SelectItem.Value == "" ? -1 : Convert.ToInt32(DDL_PoliticalLandscape.SelectItem.Value);
                int cityID = Convert.ToInt32(DDL_WorkCity.SelectItem.Value);
                int JobTypeID = Convert.ToInt32(DDL_JobTree.SelectItem.Value);

                string cid = BLL.Company.Account.GetCurrentUserUsername();

                // Ownership is checked again on save because PostID comes from the query string
                // and could point at another company's post.
                DataRow current = BLL.Company.Posts.Get(PostID);
                if (current == null || current["qyname"].ToString() != cid)
                {
                    Response.Redirect("~/m/company/");
                    return;
                }

                Posts.Update(PostID, address, ageMax, ageMin, email, hukou, mobile, other, person, num, postname, professionrequire, langrequire, sex, bumen, jobType, eduType, expType, langID, salaryType,
                    politicalLandType, cityID, JobTypeID);

                Js.JsWindows4Mobile(this, "职位信息已经保存！");

                // Rebinding reloads the saved row, so the dates and counters shown come from
                // storage rather than the form.
                BindCtrls();
            }
        }

        /// <summary>
        /// 检查输入
        /// </summary>
        /// <returns>检验结果</returns>
        private bool CheckInput()
        {
            // Each required dropdown must hold a value that parses as an integer; checks run in
            // form order and stop at the first failure, so only one message is shown per attempt.
            try
            {
                Convert.ToInt32(DDL_JobType.SelectItem.Value);
            }
            catch (Exception ex)
            {
                Js.JsWindows4Mobile(this, "请选择工作性质！");
                return false;
            }

            try
            {
                Convert.ToInt32(DDL_Edu.SelectItem.Value);
            }
            catch (Exception ex)
            {
                Js.JsWindows4Mobile(this, "请选择学历要求！");
                return false;
            }

            try
            {
                Convert.ToInt32(DDL_Exp.SelectItem.Value);
            }
            catch (Exception ex)
            {
                Js.JsWindows4Mobile(this, "请选择工作经验！");

                return false;
            }

            try
            {
                Convert.ToInt32(DDL_SalaryType.SelectItem.Value);
            }
            catch (Exception ex)
            {
                Js.JsWindows4Mobile(this, "请选择月薪！");

                return false;
            }

            try
            {
                Convert.ToInt32(DDL_WorkCity.SelectItem.Value);
            }
            catch (Exception ex)
            {
                Js.JsWindows4Mobile(this, "请选择工作地点！");
                return false;
            }

            try
            {
                Convert.ToInt32(DDL_JobTree.SelectItem.Value);
            }
            catch (Exception ex)
            {
                Js.JsWindows4Mobile(this, "请选择职位类别！");
                return false;
            }

            try
            {
                // Both ages and the head count share one check and one message, and any one bad
                // value fails it.
                Convert.ToInt32(t_AgeMax.Text.Trim());
                Convert.ToInt32(t_AgeMin.Text.Trim());
                Convert.ToInt32(t_PersonNum.Text.Trim());
            }
            catch (Exception ex)
            {
                Js.JsWindows4Mobile(this, "请正确填写年龄和招聘人数！");
                return false;
            }


            return true;
        }

        #endregion

        /// <summary>
        /// Passes the current post id on to the publish page without saving any pending edits.
        /// </summary>
        protected void btn_publish_Clic(object sender, EventArgs e)
        {
            Response.Redirect("/m/company/post/publish.aspx?id=" + this.PostID);
        }
    }
}
