using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Model.Company.Department.Model;
using BrivaNor.UC.Ctrls;
using BrivaNor.Company.UserControls;
using CommonFunction = BrivaNor.BLL.CommonFunction;


namespace BrivaNor.Company.Post
{
    public partial class Add : System.Web.UI.Page
    {
        Class1 c1 = new Class1();

        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();
            Account.CheckIfNeedFinishDetails();

            string msg = "";
            string username = Account.GetCurrentUserUsername();
            if (Posts.CanAddPost(username, out msg))
            {
                Nav2.CurrentNavItem = NavItem.Posts;

                if (!this.Page.IsPostBack)
                {
                    BindCtrls();
                }
            }
            else
            {
                CommonFunction.WebPage.Js.JsWindows(msg, "/company/post/");
                this.Response.End();
            }
        }
        void BindCtrls()
        {
            //绑定部门下拉框
            string username = Account.GetCurrentUserUsername();
            List<BrivaNor.Model.Company.Department.Model.ListItem> l_dep_modelList = Department.List4Show(username);
            if (l_dep_modelList.Count == 0)
            {
                CommonFunction.WebPage.Js.JsWindows("请先添加部门，然后再添加职位！", "/company/settings/department.aspx");
                this.Response.End();
            }
            else
            {
                DDL_Bumen.DataSource = l_dep_modelList.Select(x =>
                {
                    System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem();
                    item.Text = x.DepartmentName;
                    item.Value = x.DepartmentName;
                    return item;
                });
                DDL_Bumen.DataBind();
            }
            //绑定职位性质下拉框
            DDL_JobType.IntItems(DictionaryType.JobType);
            //绑定最低学历下拉框
            DDL_Edu.IntItems(DictionaryType.Education);
            //绑定工作年限下拉框
            DDL_Exp.IntItems(DictionaryType.Experience);
            //绑定语言要求下拉框
            DDL_Language.IntItems(DictionaryType.LanguageType);
            //绑定薪水下拉框
            DDL_SalaryType.IntItems(DictionaryType.SalaryType);
            //绑定政治面貌下拉框
            DDL_PoliticalLandscape.IntItems(DictionaryType.PolicicalLandscape);
            //绑定工作地点下拉框
            DDL_WorkCity.DictionaryType = DictionaryType.City;
            DDL_WorkCity.ViewType = PopDivSelecterViewType.Group;
            DDL_WorkCity.MaxSelectedItemsNum = 5;
            //绑定职业类别下拉框
            DDL_JobTree.DictionaryType = DictionaryType.Job;
            DDL_JobTree.ViewType = PopDivSelecterViewType.Group;
            DDL_JobTree.MaxSelectedItemsNum = 5;
            //绑定联系人相关
            System.Data.DataTable dt = BrivaNor.BLL.Company.Company.GetCompanyDetails(username);
            t_Address.Text = dt.Rows[0]["qydizhi"].ToString();
            t_Mobile.Text = dt.Rows[0]["qylxmobile"].ToString();
            t_Person.Text = dt.Rows[0]["qylxr"].ToString();
            t_Email.Text = dt.Rows[0]["qyemail"].ToString();
        }
        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            if (CheckInput())
            {
                string l_address = t_Address.Text.Trim();
                string l_email = t_Email.Text.Trim();
                string l_hj = t_Huji.Text.Trim();
                string l_mobile = t_Mobile.Text.Trim();
                string l_other = t_Other.Text.Trim();
                string l_person = t_Person.Text.Trim();
                string l_postname = t_PostName.Text.Trim();
                string l_professional = t_Professional.Text.Trim();
                string l_LanguageLevel = rb_LanguageLevel.SelectedItem.Text.Trim();
                string l_sex = rb_Sex.SelectedItem.Text.Trim();
                string l_bumen = DDL_Bumen.SelectedItem.Text.Trim();

                int l_agemax = Convert.ToInt32(t_AgeMax.Text.Trim());
                int l_agemin = Convert.ToInt32(t_AgeMin.Text.Trim());
                int l_renshu = Convert.ToInt32(t_PersonNum.Text.Trim());
                int l_worktype = Convert.ToInt32(DDL_JobType.SelectItem.Value);
                int l_education = Convert.ToInt32(DDL_Edu.SelectItem.Value);
                int l_exp = Convert.ToInt32(DDL_Exp.SelectItem.Value);
                int l_language = DDL_Language.SelectItem.Value == "" ? -1 : Convert.ToInt32(DDL_Language.SelectItem.Value);
                int l_salary = Convert.ToInt32(DDL_SalaryType.SelectItem.Value);
                int l_zzmm = DDL_PoliticalLandscape.SelectItem.Value == "" ? -1 : Convert.ToInt32(DDL_PoliticalLandscape.SelectItem.Value);
                string l_zprovince = DDL_WorkCity.SelectItem.Value;
                string _username = Account.GetCurrentUserUsername();
                int _newID = 0;
                try
                {
					String l_workType_ok_chars= c1.F("joblist");
					String l_bigWorkType = Class1.findBigJobClass(l_workType_ok_chars);


                    Posts.Add(l_bigWorkType,
        _username,
        l_address, l_agemax, l_agemin, l_email, l_hj, l_mobile, l_other, l_person,
        l_renshu, l_postname, l_professional, l_LanguageLevel,
        l_sex, l_bumen, l_worktype, l_education, l_exp,
        l_language, l_salary, l_zzmm, l_zprovince,
        l_workType_ok_chars, out _newID);
                    Response.Redirect("/company/post/publish.aspx?id=" + _newID.ToString());
                }
                catch (Exception ex)
                {
                    CommonFunction.WebPage.Js.RichJsWindows(this, "请检查是否还有没填写的或乱填写的，保存失败！");
                }
            }
        }

        private bool CheckInput()
        {
            try
            {
                int worktype = Convert.ToInt32(DDL_JobType.SelectItem.Value);
            }
            catch (Exception ex)
            {
                CommonFunction.WebPage.Js.RichJsWindows(this, "请选择工作性质！");
                return false;
            }
            try
            {
                int education = Convert.ToInt32(DDL_Edu.SelectItem.Value);
            }
            catch (Exception ex)
            {
                CommonFunction.WebPage.Js.RichJsWindows(this, "请选择学历要求！");
                return false;
            }
            try
            {
                int exp = Convert.ToInt32(DDL_Exp.SelectItem.Value);
            }
            catch (Exception ex)
            {
                CommonFunction.WebPage.Js.RichJsWindows(this, "请选择工作经验！");
                return false;
            }
            try
            {
                int salary = Convert.ToInt32(DDL_SalaryType.SelectItem.Value);
            }
            catch (Exception ex)
            {
                CommonFunction.WebPage.Js.RichJsWindows(this, "请选择薪水！");
                return false;
            }
            try
            {
                string zprovince = DDL_WorkCity.SelectItem.Value;
            }
            catch (Exception ex)
            {
                CommonFunction.WebPage.Js.RichJsWindows(this, "请选择工作地点！");
                return false;
            }

            return true;
        }
    }
}
