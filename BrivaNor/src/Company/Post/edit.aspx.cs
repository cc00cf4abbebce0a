/*
 * Lets a logged-in company edit one of its job posts, chosen by the numeric "id" in the query
 * string. On the first request BindCtrls loads the post row and refuses it unless its qyname
 * equals the current user name. It then fills the department list and the dictionary-backed
 * selectors and copies the row's columns into the form. A save click runs CheckInput, parses the
 * form, repeats the ownership check against a fresh row, and writes every field through
 * Posts.Update before rebinding. The publish button hands the same id to publish.aspx.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;
using BrivaNor.Model.Person;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.Company.Post
{
    using Account = BrivaNor.BLL.Company.Account;
    public partial class Edit : System.Web.UI.Page
    {
        /// <summary>
        /// Parsed again on every read. A missing "id" becomes 0, because Convert.ToInt32 maps null
        /// to 0. Text such as "abc" throws and sends the browser to the company home. The -1 is
        /// returned only if that redirect does not end the request.
        /// </summary>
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

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both account checks run on every request, postbacks included, before any control is
            // touched.
            Account.CheckLogin();
            Account.CheckIfNeedFinishDetails();
            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Posts;

            // Binding only on the first request keeps the user's edits on postback; BindCtrls is
            // called again explicitly after a save.
            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }

        /// <summary>
        /// 绑定控件
        /// </summary>
        private void BindCtrls()
        {
            #region 验证职位所属公司
            string CurrentUserName = Account.GetCurrentUserUsername();
            // Posts.Get(PostID) takes only the id, so ownership is enforced here by comparing the
            // row's qyname column with the logged-in user name.
            System.Data.DataRow Data = Posts.Get(PostID);

            // A null row or another company's post redirects. The return stops the rest of the
            // method from reading a null row if the redirect does not end execution.
            if (Data == null || Data["qyname"].ToString() != CurrentUserName)
            {
                Response.Redirect("~/company/");
                return;
            }
            #endregion 验证职位所属公司


            #region 绑定当前用户的部门列表
            var list= Department.List4Show(CurrentUserName);
            // A post is tied to a department. With no departments, the page shows an alert
            // pointing to the department settings and ends the response instead of rendering an
            // empty list.
            if (list.Count == 0)
            {
                Js.JsWindows("请先添加部门，然后再添加职位！", "/company/settings/department.aspx");
                Response.End();
            }
            else
            {
                // Text and value are both the department name, which lets the stored bumen column
                // select the matching entry below.
                DDL_Bumen.DataSource = list.Select(x => new System.Web.UI.WebControls.ListItem() { Text = x.DepartmentName, Value = x.DepartmentName });
                DDL_Bumen.DataBind();
            }
            #endregion


            #region 绑定下拉框、文本框数据绑定
            
            // Each list is filled from a dictionary type given by number. The chosen item's value
            // is an integer id, which CheckInput and the save handler read back.
            DDL_JobType.IntItems((DictionaryType)9);
            DDL_Edu.IntItems((DictionaryType)4);
            DDL_Exp.IntItems((DictionaryType)3);
            DDL_Language.IntItems((DictionaryType)15);
            DDL_SalaryType.IntItems((DictionaryType)6);
            DDL_PoliticalLandscape.IntItems((DictionaryType)14);



            // The work-city and job-category selectors use the group view and allow a single pick,
            // so SelectItem holds exactly one value to save.
            DDL_WorkCity.DictionaryType = DictionaryType.ProvinceCityPosition;
            DDL_WorkCity.ViewType = UC.Ctrls.PopDivSelecterViewType.Group;
            DDL_WorkCity.MaxSelectedItemsNum = 1;//最多可选择1项

            DDL_JobTree.DictionaryType = DictionaryType.JobPosition;
            DDL_JobTree.ViewType = UC.Ctrls.PopDivSelecterViewType.Group;
            DDL_JobTree.MaxSelectedItemsNum = 1;//最多可选择1项

            // Radio lists are selected by value, so the stored column text must equal one of the
            // list's item values.
            rb_Sex.SelectedValue = Data["zpsex"].ToString();
            rb_LanguageLevel.SelectedValue = Data["langlevel"].ToString();
            // The dates and the view count are display-only labels that the save handler never
            // reads.
            l_addtime.Text = Data["addtime"].ToString();
            l_lookcount.Text = Data["lookcount"].ToString();
            l_overtime.Text = Data["overtime"].ToString();
            l_uptime.Text = Data["uptime"].ToString();

            // The address box is loaded from qylxfs, while the save handler sends the same box to
            // Posts.Update as zpfrom.
            t_Address.Text = Data["qylxfs"].ToString();
            t_AgeMax.Text = Data["zpmaxyear"].ToString();
            t_AgeMin.Text = Data["zpminyear"].ToString();
            t_Email.Text = Data["zpemail"].ToString();
            t_Huji.Text = Data["zphk"].ToString();
            t_Mobile.Text = Data["zpmobile"].ToString();
            t_Other.Text = Data["zpother"].ToString();
            t_Person.Text = Data["zpman"].ToString();
            t_PersonNum.Text = Data["zprs"].ToString();
            t_PostName.Text = Data["zpzw"].ToString();
            t_Professional.Text = Data["zpzy"].ToString();


            // This runs after DataBind, so the department items already exist when the stored name
            // is selected.
            DDL_Bumen.SelectedValue = Data["bumen"].ToString();
            // Only the Value is taken from the row; Text is left empty for every selector set this
            // way.
            DDL_JobType.SelectItem = new System.Web.UI.WebControls.ListItem() { Value = Data["gztype"].ToString(), Text = "" };
            DDL_Edu.SelectItem = new System.Web.UI.WebControls.ListItem() { Value = Data["EducationTypeID"].ToString(), Text = "" };
            DDL_Exp.SelectItem = new System.Web.UI.WebControls.ListItem() { Value = Data["ExperienceID"].ToString(), Text = "" };
            DDL_Language.SelectItem = new System.Web.UI.WebControls.ListItem() { Value = Data["langid"].ToString(), Text = "" };
            DDL_SalaryType.SelectItem = new System.Web.UI.WebControls.ListItem() { Value = Data["SalaryTypeID"].ToString(), Text = "" };
            DDL_PoliticalLandscape.SelectItem = new System.Web.UI.WebControls.ListItem() { Value = Data["zpzz"].ToString(), Text = "" };
            DDL_WorkCity.SelectItem = new System.Web.UI.WebControls.ListItem() { Value = Data["zpfromid"].ToString(), Text = "" };
            DDL_JobTree.SelectItem = new System.Web.UI.WebControls.ListItem() { Value = Data["zpzwid"].ToString(), Text = "" }; 
            #endregion 下拉框、文本框数据绑定
        }

        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            // Nothing is parsed unless CheckInput accepted every checked numeric field, so the
            // Convert calls on those controls do not throw.
            if (CheckInput())
            {
                string zpfrom = t_Address.Text.Trim();
                string zpemail = t_Email.Text.Trim();
                string zphk = t_Huji.Text.Trim();
                string zpmobile = t_Mobile.Text.Trim();
                string zpother = t_Other.Text.Trim();
                string zpman = t_Person.Text.Trim();
                string zpzw = t_PostName.Text.Trim();
                string zpzy = t_Professional.Text.Trim();
                // These three fields save the selected item's Text rather than its Value.
                string langlevel = rb_LanguageLevel.SelectedItem.Text.Trim();
                string zpsex = rb_Sex.SelectedItem.Text.Trim();
                string zpbumen = DDL_Bumen.SelectedItem.Text.Trim();



                int zpmaxyear = Convert.ToInt32(t_AgeMax.Text.Trim());
                int zpminyear = Convert.ToInt32(t_AgeMin.Text.Trim());
                int zprs =  Convert.ToInt32(t_PersonNum.Text.Trim());


                int gzleixing = Convert.ToInt32(DDL_JobType.SelectItem.Value);
                int xueli = Convert.ToInt32(DDL_Edu.SelectItem.Value);//学历
                int jingyan = Convert.ToInt32(DDL_Exp.SelectItem.Value);//经验
                // Language and political status are optional: an empty value is stored as -1
                // instead of being parsed, which is why CheckInput does not test them.
                int langid = DDL_Language.SelectItem.Value == "" ? -1 : Convert.ToInt32(DDL_Language.SelectItem.Value);
                int SalaryTypeID= Convert.ToInt32(DDL_SalaryType.SelectItem.Value);

                int zpzz = DDL_PoliticalLandscape.SelectItem.Value == "" ? -1 : Convert.ToInt32(DDL_PoliticalLandscape.SelectItem.Value);
                int zpfromid = Convert.ToInt32(DDL_WorkCity.SelectItem.Value);//省市
                int zpzwid = Convert.ToInt32(DDL_JobTree.SelectItem.Value);//职位类别





                string currentUserName = Account.GetCurrentUserUsername();
                // The ownership check is repeated on save, because a postback carries whatever id
                // is in the query string.
                System.Data.DataRow Data = Posts.Get(PostID);
                if (Data == null || Data["qyname"].ToString() != currentUserName)
                {
                    Response.Redirect("~/company/");
                    return;
                }
                // The post id and all 22 form values go in one call; the ages are passed max
                // first, then min.
                Posts.Update(PostID, zpfrom, zpmaxyear, zpminyear, zpemail, zphk, zpmobile, zpother, zpman, zprs, zpzw, zpzy, langlevel, zpsex, zpbumen, gzleixing, xueli, jingyan, langid, SalaryTypeID, zpzz, zpfromid, zpzwid);
                
                Js.RichJsWindows(this, "职位信息已经保存！");
                // Rebinding reloads the stored row, so the form and the labels show what was
                // actually saved.
                BindCtrls();

            }
        }

        /// <summary>
        /// Tries each required value in a fixed order and stops at the first one that is not an
        /// integer, showing only that message. Empty text also fails, since Convert.ToInt32 rejects
        /// an empty string. Ages and head count are only checked for being integers, with no range
        /// or min-below-max test.
        /// </summary>
        private bool CheckInput()
        {

            try
            {
                int a = Convert.ToInt32(DDL_JobType.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择工作性质！");
                return false;
            }


            try
            {
                int a = Convert.ToInt32(DDL_Edu.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择学历要求！");
                return false;
            }

            try
            {
                int a = Convert.ToInt32(DDL_Exp.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择工作经验！");
                return false;
            }

            try
            {
                int a = Convert.ToInt32(DDL_SalaryType.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择月薪！");
                return false;
            }

            try
            {
                int a = Convert.ToInt32(DDL_WorkCity.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择工作地点！");
                return false;
            }

            try
            {
                int a = Convert.ToInt32(DDL_JobTree.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请选择职位类别！");
                return false;
            }

            try
            {
                int a = Convert.ToInt32(t_PersonNum.Text.Trim());
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请填写正确的招聘人数！");
                return false;
            }

            try
            {
                int a = Convert.ToInt32(t_AgeMin.Text.Trim());
                int b = Convert.ToInt32(t_AgeMax.Text.Trim());
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "请填写正确的年龄！");
                return false;
            }


            return true;
        }

        protected void btn_publish_Click1(object sender, ImageClickEventArgs e)
        {
            // PostID is re-read from the query string, so the publish page receives the same id
            // this page was opened with.
            Response.Redirect("/company/post/publish.aspx?id=" + PostID.ToString());
        }
    }
}
