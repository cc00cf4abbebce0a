/*
 * Mobile page where a logged-in company creates a job post. Page_Load runs the login and profile
 * checks, then asks CanAddPost whether the account may add another post. If it is refused, the
 * page shows the returned message and hides p_publish; otherwise the first request fills the form
 * through BindCtrls. BindCtrls loads department names and dictionary-backed lists and prefills the
 * contact fields from the company record. On submit, btn_add_Click runs CheckInput, converts the
 * fields, passes them to Posts.Add, and redirects to the publish page with the new post id
 * returned by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.M.Company.Post
{
    public class Add : Class1
    {
        /// <summary>
        /// Container for the whole form. Both refusal paths, the post quota in Page_Load and the
        /// missing departments in BindCtrls, hide it rather than leave the inputs usable.
        /// </summary>
        protected System.Web.UI.WebControls.Panel p_publish;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_Bumen;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.TextBox t_PostName;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_JobTree;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_JobType;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected BrivaNor.BLL.Ctrls.TextBox_Html5_Number t_PersonNum;
        protected System.Web.UI.WebControls.RadioButtonList rb_Sex;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected BrivaNor.BLL.Ctrls.TextBox_Html5_Number t_AgeMin;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
        protected BrivaNor.BLL.Ctrls.TextBox_Html5_Number t_AgeMax;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_Edu;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.TextBox t_Professional;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_Exp;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_Language;
        protected System.Web.UI.WebControls.RadioButtonList rb_LanguageLevel;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_PoliticalLandscape;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox t_Huji;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_WorkCity;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_SalaryType;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.TextBox t_Other;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected System.Web.UI.WebControls.TextBox t_Person;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator11;
        protected System.Web.UI.WebControls.TextBox t_Mobile;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator12;
        protected System.Web.UI.WebControls.TextBox t_Email;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator13;
        protected System.Web.UI.WebControls.TextBox t_Address;
        protected System.Web.UI.WebControls.Button btn_add;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        /// <summary>
        /// The three checks run in this order on every request, postbacks included, so the quota
        /// test is repeated on each submit as well.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //获取会员登录状态
            BLL.Company.Account.CheckLogin4Mobile();

            //如果公司资料没填写完整
            BLL.Company.Account.CheckIfNeedFinishDetails4Mobile();

            //后台设置，单次发布数量控制
            string Message = "";
            // CanAddPost fills Message through the ref argument when it refuses; that text is
            // shown with the post list path, and the form is hidden.
            if (BLL.Company.Posts.CanAddPost(BLL.Company.Account.GetCurrentUserUsername(), ref Message))
            {
                // Binding only on the first request keeps a postback from refilling the lists and
                // overwriting contact fields the user has edited.
                if (!Page.IsPostBack)
                    BindCtrls();
            }
            else
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(Page, Message, "/m/company/post/");
                p_publish.Visible = false;
            }
        }

        /// <summary>
        /// 绑定控件
        /// </summary>
        private void BindCtrls()
        {
            // The username is the key for both the department list and the company details read
            // below.
            string username = BLL.Company.Account.GetCurrentUserUsername();
            //检测是否已经设置好部门，没有设置返回，并提示设置
            List<Model.Company.Department.Model.ListItem> DepartmentList = BLL.Company.Department.List4Show(username);
            // An empty department list stops binding: the prompt is shown with the department
            // settings path, the form is hidden, and no dictionary lists are loaded.
            if (DepartmentList.Count == 0)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(Page, "请先添加部门，然后再添加职位！", "/m/company/settings/department.aspx");
                p_publish.Visible = false;
                return;
            }
            // Each department's name is used as both text and value, so the post later stores the
            // name read from SelectItem.Text, not an id.
            DDL_Bumen.IntItems(DepartmentList.Select(x => new System.Web.UI.WebControls.ListItem
            {
                Text = x.DepartmentName,
                Value = x.DepartmentName
            }).ToList());

            // Each remaining list is filled from its own dictionary type. CheckInput later
            // requires numeric values from six of them, while the language and political lists may
            // be left empty.
            DDL_JobType.IntItems(Model.Dictionary.Enums.DictionaryType.职位类型);
            DDL_Edu.IntItems(Model.Dictionary.Enums.DictionaryType.学历要求);
            DDL_Exp.IntItems(Model.Dictionary.Enums.DictionaryType.经验要求);
            DDL_Language.IntItems(Model.Dictionary.Enums.DictionaryType.外语语言);
            DDL_SalaryType.IntItems(Model.Dictionary.Enums.DictionaryType.薪水待遇);
            DDL_PoliticalLandscape.IntItems(Model.Dictionary.Enums.DictionaryType.政治面貌);
            DDL_WorkCity.IntItems(Model.Dictionary.Enums.DictionaryType.工作城市);
            DDL_JobTree.IntItems(Model.Dictionary.Enums.DictionaryType.职位分类);


            // Only the first row is read, so the details table must hold at least one row or
            // Rows[0] throws. These four fields are prefilled but remain editable text boxes.
            System.Data.DataTable dt = BLL.Company.Company.GetCompanyDetails(username);
            t_Address.Text = dt.Rows[0]["qydizhi"].ToString();
            t_Mobile.Text = dt.Rows[0]["qylxmobile"].ToString();
            t_Person.Text = dt.Rows[0]["qylxr"].ToString();
            t_Email.Text = dt.Rows[0]["qyemail"].ToString();
        }

        /// <summary>
        /// Saves a new post from the submitted form. Nothing is read or written unless CheckInput
        /// passes; when it does, the user is redirected away.
        /// </summary>
        protected void btn_add_Click(object sender, EventArgs e)
        {
            if (CheckInput())
            {
                #region 取得页面数据

                string Address = t_Address.Text.Trim();
                string Email = t_Email.Text.Trim();
                string Huji = t_Huji.Text.Trim();
                string Mobile = t_Mobile.Text.Trim();
                string Other = t_Other.Text.Trim();
                string Person = t_Person.Text.Trim();
                string PostName = t_PostName.Text.Trim();
                string Professional = t_Professional.Text.Trim();
                // The two radio lists and the department list contribute their display text, not
                // their value.
                string LanguageLevel = rb_LanguageLevel.SelectedItem.Text.Trim();
                string Sex = rb_Sex.SelectedItem.Text.Trim();
                string Department = DDL_Bumen.SelectItem.Text.Trim();

                // These conversions repeat the ones CheckInput has already made, so they do not
                // throw for the fields it checked.
                int AgeMax = Convert.ToInt32(t_AgeMax.Text.Trim());
                int AgeMin = Convert.ToInt32(t_AgeMin.Text.Trim());
                int PersonNum = Convert.ToInt32(t_PersonNum.Text.Trim());

                int JobType = Convert.ToInt32(DDL_JobType.SelectItem.Value);
                int Edu = Convert.ToInt32(DDL_Edu.SelectItem.Value);
                int Exp = Convert.ToInt32(DDL_Exp.SelectItem.Value);
                // Language and political status are optional: an empty value becomes -1, so ""
                // gives -1 and "3" gives 3. CheckInput does not test these two.
                int Language = DDL_Language.SelectItem.Value == "" ? -1 : Convert.ToInt32(DDL_Language.SelectItem.Value);
                int Salary = Convert.ToInt32(DDL_SalaryType.SelectItem.Value);
                int PoliticalLandscape = DDL_PoliticalLandscape.SelectItem.Value == "" ? -1 : Convert.ToInt32(DDL_PoliticalLandscape.SelectItem.Value);
                int WorkCity = Convert.ToInt32(DDL_WorkCity.SelectItem.Value);
                int JobTree = Convert.ToInt32(DDL_JobTree.SelectItem.Value);

                string Username = BLL.Company.Account.GetCurrentUserUsername();

                #endregion

                // PostID starts at 0 and is set by Posts.Add through the ref argument.
                int PostID = 0;
                BLL.Company.Posts.Add(
                    Username,
                    Address, AgeMax, AgeMin, Email, Huji, Mobile, Other, Person, PersonNum, PostName, Professional, LanguageLevel, Sex, Department,
                    JobType, Edu, Exp, Language, Salary, PoliticalLandscape, WorkCity, JobTree,
                    ref PostID);

                // The id returned by Add is appended to the query string; for example, 57 gives
                // /m/company/post/publish.aspx?id=57.
                Response.Redirect("/m/company/post/publish.aspx?id=" + PostID.ToString());
            }
        }

        /// <summary>
        /// Returns true only when every required dropdown value and the three number boxes convert
        /// to Int32. The checks run in a fixed order, and the first failure shows its own message
        /// and returns false, so each submit reports just one problem.
        /// </summary>
        private bool CheckInput()
        {
            try { Convert.ToInt32(DDL_JobType.SelectItem.Value); }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(Page, "请选择工作性质！");
                return false;
            }

            try { Convert.ToInt32(DDL_Edu.SelectItem.Value); }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(Page, "请选择学历要求！");
                return false;
            }

            try { Convert.ToInt32(DDL_Exp.SelectItem.Value); }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(Page, "请选择工作经验！");
                return false;
            }

            try { Convert.ToInt32(DDL_SalaryType.SelectItem.Value); }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(Page, "请选择月薪！");
                return false;
            }

            try { Convert.ToInt32(DDL_WorkCity.SelectItem.Value); }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(Page, "请选择工作地点！");
                return false;
            }

            try { Convert.ToInt32(DDL_JobTree.SelectItem.Value); }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(Page, "请选择职位类别！");
                return false;
            }

            // The two age boxes and the head count share one message, so a failure in any of them
            // is reported for all three together.
            try { Convert.ToInt32(t_AgeMax.Text.Trim()); Convert.ToInt32(t_AgeMin.Text.Trim()); Convert.ToInt32(t_PersonNum.Text.Trim()); }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(Page, "请正确填写年龄和招聘人数！");
                return false;
            }

            return true;
        }
    }
}
