/*
 * User control that loads one headhunting post of the current company into a form and saves
 * changes back with Posts.Update. The host sets PostID and CompanyPName before the control loads.
 * On first load, IntCtrls prepares the lists and FillData fills the form from the stored row.
 * Saving runs CheckInput, then the same 30-second HunterAdd cookie guard used when adding. It
 * reads the fields the same way as the add form and calls FillData again, so the form shows what
 * was stored.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.Hunter;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.UC.Ctrls;

namespace BrivaNor.Company.Hunter
{
    public partial class UC_PostEdit : System.Web.UI.UserControl
    {
        //职位ID
        public int PostID
        {
            // An unset entry converts to 0, since Convert.ToInt32 turns null into 0.
            get { return Convert.ToInt32(ViewState["PostID"]); }
            set { ViewState["PostID"] = value; }
        }

        //company pname
        public string CompanyPName
        {
            // Reading before a value has been set throws, since the missing entry is null.
            get { return ViewState["CompanyPName"].ToString(); }
            set { ViewState["CompanyPName"] = value; }
        }
        //提交后转到的Url
        public string GoUrl
        {
            get { return ViewState["GoUrl"] == null ? null : ViewState["GoUrl"].ToString(); }
            set { ViewState["GoUrl"] = value; }
        }


        #region 页面加载
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // IntCtrls runs first so the lists are configured before FillData sets their
            // selections.
            if (!IsPostBack)
            {
                IntCtrls();
                FillData();
            }
        }
        #endregion

        #region 数据
        private void FillData()
        {
            // The row is looked up by post id together with the current username; when none comes
            // back the form stays empty.
            DataRow dr = Posts.GetPost(PostID, BrivaNor.BLL.Company.Account.GetCurrentUserUsername());
            if (dr != null)
            {
                // The id is shown with an LT prefix and padded to six digits, e.g. 42 becomes
                // LT000042.
                l_ID.Text = "LT" + Convert.ToInt32(dr["id"]).ToString("000000");
                l_IsPast.Text = dr["ispast"].ToString();

                T_Postname.Text = dr["jobclass"].ToString();
                JobMan.Text = dr["jobman"].ToString();
                TextBox_Requirements.Text = dr["body1"].ToString();
                TextBox_Contacts.Text = dr["body2"].ToString();

                //数据绑定
                DDL_JobTree.SelectItem = new System.Web.UI.WebControls.ListItem() { Value = dr["jobclassid"].ToString(), Text = "" };
                // Each selection is restored by the same part the save reads back: the job
                // category and salary by value, and the city, experience, education and job type
                // by text. The other part of each item is left empty.
                DDL_WorkCity.SelectItem = new System.Web.UI.WebControls.ListItem() { Value = "", Text = dr["jobfrom"].ToString() };
                DDL_Salary.SelectItem = new System.Web.UI.WebControls.ListItem() { Value = dr["jobmoney"].ToString(), Text = "" };
                DDL_WorkExperience.SelectItem = new System.Web.UI.WebControls.ListItem() { Text = dr["jobyear"].ToString(), Value = "" };
                DDL_Education.SelectItem = new System.Web.UI.WebControls.ListItem() { Text = dr["jobxl"].ToString(), Value = "" };
                DDL_JobType.SelectItem = new System.Web.UI.WebControls.ListItem() { Text = dr["jobxz"].ToString(), Value = "" };
            }
        }
        #endregion

        #region 保存数据
        protected void btn_save_Click1(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (CheckInput())
            {
                // The cookie name matches the add control's, so an add and an edit share one
                // 30-second window in the same browser.
                if (Request.Cookies["HunterAdd"] == null)
                {
                    System.Web.HttpCookie cookie = new System.Web.HttpCookie("HunterAdd");
                    cookie.Expires = DateTime.Now.AddSeconds(30);
                    Response.Cookies.Add(cookie);
                }
                else
                {
                    Js.RichJsWindows(this, "请勿重复提交");
                    return;
                }
                //data
                int JobClassID = Convert.ToInt32(DDL_JobTree.SelectItem.Value);
                string JobClass = (T_Postname.Text.Trim()).FormatStr();
                string JobFrom = (DDL_WorkCity.SelectItem.Text.Trim()).FormatStr();
                string JobYear = (DDL_WorkExperience.SelectItem.Text.Trim()).FormatStr();
                // Salary is read as an integer value. The headcount conversion below cannot fail
                // at this point, because CheckInput has already parsed the same trimmed text.
                int JobMoney = Convert.ToInt32(DDL_Salary.SelectItem.Value.Trim());
                int JobMan = Convert.ToInt32(this.JobMan.Text.Trim());
                string JobXL = (DDL_Education.SelectItem.Text.Trim()).FormatStr();
                string JobXZ = (DDL_JobType.SelectItem.Text.Trim()).FormatStr();
                string Body1 = (TextBox_Requirements.Text).FormatStr();
                string Body2 = (TextBox_Contacts.Text).FormatStr();

                string CompanyPName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
                // As in adding, the company name sent is the city plus a fixed generic label.
                string CompanyName = BrivaNor.BLL.Company.Company.GetCompanyCity(CompanyPName) + "某大型企业";

                BrivaNor.BLL.Hunter.Posts.Update(PostID,
                    CompanyPName,
                    JobClassID,
                    JobClass,
                    JobFrom,
                    CompanyName,
                    JobYear,
                    JobMoney,
                    JobMan,
                    JobXL,
                    JobXZ,
                    Body1,
                    Body2);

                // After the message, FillData reloads the row so the form reflects what the store
                // now holds.
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "猎头申请已经提交！请等待我们的回复！");

                //重新绑定数据

                FillData();
            }
        }
        #endregion

        private void IntCtrls()
        {
            //学历
            DDL_Education.IntItems(DictionaryType.Education);
            //工作性质
            DDL_JobType.IntItems(DictionaryType.JobType);
            //月薪
            DDL_Salary.IntItems(DictionaryType.Salary);
            //工作经验
            DDL_WorkExperience.IntItems(DictionaryType.WorkExperience);
            //工作分类
            DDL_JobTree.ViewType = PopDivSelecterViewType.Group;
            // Both pop-up selectors use the grouped view and allow up to three picks.
            DDL_JobTree.MaxSelectedItemsNum = 3;
            DDL_JobTree.DictionaryType = DictionaryType.Job;
            //工作地点
            DDL_WorkCity.ViewType = PopDivSelecterViewType.Group;
            DDL_WorkCity.MaxSelectedItemsNum = 3;
            DDL_WorkCity.DictionaryType = DictionaryType.WorkCity;
        }
        #region 检测输入
        /// <summary>
        /// Checks the selectors in order and, unlike the add form, also requires the headcount to
        /// parse as an integer. The first failure shows its message and stops.
        /// </summary>
        private bool CheckInput()
        {
            if (!DDL_JobTree.CheckInput)
            {
                Js.RichJsWindows(this, "请选择职位类别！");
                return false;
            }
            if (!DDL_WorkCity.CheckInput)
            {
                Js.RichJsWindows(this, "请选择工作地区！");
                return false;
            }
            if (!DDL_WorkExperience.CheckInput)
            {
                Js.RichJsWindows(this, "请选择工作经验！");
                return false;
            }
            if (!DDL_Salary.CheckInput)
            {
                Js.RichJsWindows(this, "请选择薪水！");
                return false;
            }
            if (!DDL_Education.CheckInput)
            {
                Js.RichJsWindows(this, "请选择最低学历！");
                return false;
            }
            if (!DDL_JobType.CheckInput)
            {
                Js.RichJsWindows(this, "请选择工作性质！");
                return false;
            }
            int jobManNum;
            if (!int.TryParse(JobMan.Text.Trim(), out jobManNum))
            {
                Js.RichJsWindows(this, "请输入正确的招聘人数！");
                return false;
            }
            return true;
        }
        #endregion
    }
}
