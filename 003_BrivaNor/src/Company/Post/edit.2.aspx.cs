using System;
using System.Collections.Generic;
using System.Linq;
 
 
 
 
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Model.Company.Department.Model;
using BrivaNor.Code;
using BrivaNor.UC.Ctrls;
using System.Data;

using BrivaNor.Model.WordSearch;
using BrivaNor.DAL.EDU_WordSearch;
using BrivaNor.BLL.EDU_WordSearch;


namespace BrivaNor.Company.Post
{
    public partial class Edit : System.Web.UI.Page
    {
        public DataRow drow;
        
        private int PostID
        {
            get
            {
                try
                {
                    
                    return Convert.ToInt32(Request.QueryString["id"]);
                }
                catch (Exception)
                {
                    Response.Redirect("~/company/");
                }
                return -1;
            }
        }
        Class1 c1 = new Class1();
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();
            Account.CheckIfNeedFinishDetails();
            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Posts;
            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }

        private void BindCtrls()
        {
            string username = Account.GetCurrentUserUsername();
            DataRow drow = this.drow = BrivaNor.BLL.Company.Posts.Get(PostID);
            if (drow["qyname"].ToString() != username)
                Response.Redirect("~/company/");
            else
            {
                List<BrivaNor.Model.Company.Department.Model.ListItem> list = Department.List4Show(username);
                if (list.Count == 0)
                {
                    Js.JsWindows("请先添加部门，然后再添加职位！", "/company/settings/department.aspx");
                    Response.End();
                }
                DDL_Bumen.DataSource = list.Select<BrivaNor.Model.Company.Department.Model.ListItem, System.Web.UI.WebControls.ListItem>(delegate(BrivaNor.Model.Company.Department.Model.ListItem x)
                {
                    System.Web.UI.WebControls.ListItem _x = new System.Web.UI.WebControls.ListItem();
                    _x.Text = x.DepartmentName;
                    _x.Value = x.DepartmentName;
                    return _x;
                });
                DDL_Bumen.DataBind();
                DDL_JobType.IntItems(DictionaryType.WorkClass);
                DDL_Edu.IntItems(DictionaryType.Education);
                DDL_Exp.IntItems(DictionaryType.Experience);
                DDL_Language.IntItems(DictionaryType.Language);
                DDL_SalaryType.IntItems(DictionaryType.SalaryCount);
                DDL_PoliticalLandscape.IntItems(DictionaryType.PoliticalLandscape);
                DDL_WorkCity.DictionaryType = DictionaryType.WorkLocation;
                DDL_WorkCity.ViewType = PopDivSelecterViewType.Group;
                DDL_WorkCity.MaxSelectedItemsNum = 5;
                DDL_JobTree.DictionaryType = DictionaryType.PositionKind;
                DDL_JobTree.ViewType = PopDivSelecterViewType.Group;
                DDL_JobTree.MaxSelectedItemsNum = 5;

                rb_Sex.SelectedValue = drow["zpsex"].ToString();
                rb_LanguageLevel.SelectedValue = drow["langlevel"].ToString();
                
                l_addtime.Text = drow["addtime"].ToString();
                l_lookcount.Text = drow["lookcount"].ToString();
                l_overtime.Text = drow["overtime"].ToString();
                l_uptime.Text = drow["uptime"].ToString();
                
                t_Address.Text = drow["qylxfs"].ToString();
                t_AgeMax.Text = drow["zpmaxyear"].ToString();
                t_AgeMin.Text = drow["zpminyear"].ToString();
                t_Email.Text = drow["zpemail"].ToString();
                t_Huji.Text = drow["zphk"].ToString();
                t_Mobile.Text = drow["zpmobile"].ToString();
                t_Other.Text = drow["zpother"].ToString();
                t_Person.Text = drow["zpman"].ToString();
                t_PersonNum.Text = drow["zprs"].ToString();
                
                t_PostName.Text = drow["zpzw"].ToString();
                t_Professional.Text = drow["zpzy"].ToString();

                DDL_Bumen.SelectedValue = drow["bumen"].ToString();
                
                DDL_JobType.SelectItem = new System.Web.UI.WebControls.ListItem() { Value = drow["gztype"].ToString(), Text = "" };
                DDL_Edu.SelectItem = new System.Web.UI.WebControls.ListItem() { Value = drow["EducationTypeID"].ToString(), Text = "" };
                DDL_Exp.SelectItem = new System.Web.UI.WebControls.ListItem() { Value = drow["ExperienceID"].ToString(), Text = "" };
                DDL_Language.SelectItem = new System.Web.UI.WebControls.ListItem() { Value = drow["langid"].ToString(), Text = "" };
                DDL_SalaryType.SelectItem = new System.Web.UI.WebControls.ListItem() { Value = drow["SalaryTypeID"].ToString(), Text = "" };
                DDL_PoliticalLandscape.SelectItem = new System.Web.UI.WebControls.ListItem() { Value = drow["zpzz"].ToString(), Text = "" };

                DDL_WorkCity.SelectItem = new System.Web.UI.WebControls.ListItem() { Value = drow["zpfromid"].ToString(), Text = BrivaNor.Code.publicClass.From_IDtoChinese(drow["zpfromid"].ToString()) };
                DDL_JobTree.SelectItem = new System.Web.UI.WebControls.ListItem() { Value = drow["zpzwid"].ToString(), Text = BrivaNor.Code.publicClass.Job_IDtoChinese(drow["zpzwid"].ToString()) };
            }
        }
        
        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            if (CheckInput())
            {
                string t_Address = this.t_Address.Text.Trim();
                string t_Email = this.t_Email.Text.Trim();
                string t_Huji = this.t_Huji.Text.Trim();
                string t_Mobile = this.t_Mobile.Text.Trim();
                string t_Other = this.t_Other.Text.Trim();
                string t_Person = this.t_Person.Text.Trim();
                string t_PostName = this.t_PostName.Text.Trim();
                string t_Professional = this.t_Professional.Text.Trim();
                string rb_LanguageLevel = this.rb_LanguageLevel.SelectedItem.Text.Trim();
                string rb_Sex = this.rb_Sex.SelectedItem.Text.Trim();
                string DDL_Bumen = this.DDL_Bumen.SelectedItem.Text.Trim();

                int t_AgeMax = Convert.ToInt32(this.t_AgeMax.Text.Trim());
                int t_AgeMin = Convert.ToInt32(this.t_AgeMin.Text.Trim());
                int t_PersonNum = Convert.ToInt32(this.t_PersonNum.Text.Trim());
                int DDL_JobType = Convert.ToInt32(this.DDL_JobType.SelectItem.Value);
                int DDL_Edu = Convert.ToInt32(this.DDL_Edu.SelectItem.Value);
                int DDL_Exp = Convert.ToInt32(this.DDL_Exp.SelectItem.Value);
                int DDL_Language = this.DDL_Language.SelectItem.Value == "" ? -1 : Convert.ToInt32(this.DDL_Language.SelectItem.Value);
                int DDL_SalaryType = Convert.ToInt32(this.DDL_SalaryType.SelectItem.Value);
                int DDL_PoliticalLandscape =
                    this.DDL_PoliticalLandscape.SelectItem.Value == ""
                    ? -1
                    : Convert.ToInt32(this.DDL_PoliticalLandscape.SelectItem.Value);
                string DDL_WorkCity = this.DDL_WorkCity.SelectItem.Value;

                string zpwz = c1.F("joblist");
                string dlmc = Class1.findBigJobClass(zpwz);

                string username = Account.GetCurrentUserUsername();
                if (Posts.Get(PostID, username) == null)
                {
                    Response.Redirect("~/company/");
                    return;
                }

                Posts.Update(
                    dlmc,
                    PostID,
                    t_Address, t_AgeMax, t_AgeMin, t_Email, t_Huji, t_Mobile, t_Other, t_Person, t_PersonNum, t_PostName,
                    t_Professional, rb_LanguageLevel, rb_Sex, DDL_Bumen, DDL_JobType, DDL_Edu, DDL_Exp, DDL_Language,
                    DDL_SalaryType, DDL_PoliticalLandscape, DDL_WorkCity, zpwz
                    );

                Js.RichJsWindows(this, "职位信息已经保存！");
                BindCtrls();
            }
        }

        private bool CheckInput()
        {
            try { int s = Convert.ToInt32(DDL_JobType.SelectItem.Value); }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择工作性质！");
                return false;
            }

            try { int s = Convert.ToInt32(DDL_Edu.SelectItem.Value); }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择学历要求！");
                return false;
            }
            try { int s = Convert.ToInt32(DDL_Exp.SelectItem.Value); }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择工作经验！");
                return false;
            }
            try { int s = Convert.ToInt32(DDL_SalaryType.SelectItem.Value); }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择薪水！");
                return false;
            }
            try { string s = DDL_WorkCity.SelectItem.Value; }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择工作地点！");
                return false;
            }
            return true;
        }

        protected void btn_publish_Click1(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("/company/post/publish.aspx?id="+PostID);
        }
    }
}
