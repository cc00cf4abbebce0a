/*
 * Mobile page where a logged-in person adds a job intention. It fills eight dropdowns from
 * dictionary data, checks the required selections, and passes the parsed values with the current
 * username to BLL.Person.Resumes.Add. Page_Load fills the lists only on the first request, so the
 * user's choices survive the postback. On every request it also shows a popup pointing to the
 * profile page while the person's details still need finishing. btn_add_Click relies on CheckInput
 * having rejected empty required values before it converts them to integers, and then redirects to
 * the intention list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL;
using BrivaNor.Model;

namespace BrivaNor.M.Person.WillJob
{
    public partial class Add : BasePage
    {

        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs ahead of everything else on the page, including the username lookups below.
            BLL.Person.Account.CheckLogin4Mobile();  
            if (!Page.IsPostBack)
            {
                IntCtrls();
            }
            //判断个人详细资料是否完善
            if (BLL.Person.Profile.NeedFinishPersonDetails(BLL.Person.Account.GetCurrentUserUsername()))
            {
                 // The third argument is the profile page path. This check sits outside the
                 // IsPostBack test, so it also runs on the add button's postback.
                 BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "您需要完善个人信息，然后才能添加求职意向!", "/m/person/profile/");
            }
        }
        #endregion

        #region 初始化控件
        private void IntCtrls()
        {
            DDL_WorkCityID.IntItems(Model.Dictionary.Enums.DictionaryType.WorkCity);
            DDL_TradeID.IntItems(Model.Dictionary.Enums.DictionaryType.Trade);
            DDL_JobID.IntItems(Model.Dictionary.Enums.DictionaryType.Job);
            DDL_Jobtype.IntItems(Model.Dictionary.Enums.DictionaryType.JobPin);
            DDL_SalaryTypeID.IntItems(Model.Dictionary.Enums.DictionaryType.Salary1);
            DDL_CompanyTypeID.IntItems(Model.Dictionary.Enums.DictionaryType.CompanyType);
            DDL_CanGoWorkStatus.IntItems(Model.Dictionary.Enums.DictionaryType.LeaveJobTime);
            //可食宿
            List<ListItem> li = new List<ListItem>();
            li.Add(new ListItem { Value = "1", Text = "提供" });
            // Preselected as not provided, so needRoom in btn_add_Click is false unless the user
            // picks the item with value "1".
            li.Add(new ListItem { Value = "0", Text = "不提供", Selected = true });
            DDL_NeedRoom.IntItems(li);
        }
        #endregion        

        #region 输入检测
        /// <summary>
        /// Checks the required lists in a fixed order and reports only the first empty one. Work
        /// city, company type and accommodation are not checked here because btn_add_Click treats
        /// them as optional.
        /// </summary>
        private bool CheckInput()
        {
            if (string.IsNullOrEmpty(DDL_Jobtype.SelectItem.Value))
            {
                 BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择工作性质！");
                return false;
            }
            if (string.IsNullOrEmpty(DDL_SalaryTypeID.SelectItem.Value))
            {
                 BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请填写期望薪资！");
                return false;
            }
            if (string.IsNullOrEmpty(DDL_TradeID.SelectItem.Value))
            {
                 BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择工作行业！");
                return false;
            }
            if (string.IsNullOrEmpty(DDL_JobID.SelectItem.Value))
            {
                 BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择期望职位！");
                return false;
            }
            if (string.IsNullOrEmpty(DDL_CanGoWorkStatus.SelectItem.Value))
            {
                 BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择离职所需时间！");
                return false;
            }
            return true;
        }
        #endregion

        #region 添加简历
        #region btn_add_Click
        protected void btn_add_Click(object sender, EventArgs e)
        {
            if (CheckInput())
            {
                #region 获取输入参数
                int jobType = Convert.ToInt32(DDL_Jobtype.SelectItem.Value);
                int tradeId = Convert.ToInt32(DDL_TradeID.SelectItem.Value);
                int jobId = Convert.ToInt32(DDL_JobID.SelectItem.Value);
                int salaryId = Convert.ToInt32(DDL_SalaryTypeID.SelectItem.Value);
                int canGoTime = Convert.ToInt32(DDL_CanGoWorkStatus.SelectItem.Value);
                bool needRoom = (DDL_NeedRoom.SelectItem.Value == "1" ? true : false);
                // -1 means no choice. An empty or "-1" selection keeps it, and any other value is
                // parsed, so "12" gives 12. Company type below follows the same rule.
                int workCity = -1;
                if (DDL_WorkCityID.SelectItem.Value.Trim() != "" && DDL_WorkCityID.SelectItem.Value.Trim() != "-1")
                {
                    workCity = Convert.ToInt32(DDL_WorkCityID.SelectItem.Value);
                }
                int companyTypeId = -1;
                if (DDL_CompanyTypeID.SelectItem.Value.Trim() != "" && DDL_CompanyTypeID.SelectItem.Value.Trim() != "-1")
                {
                    companyTypeId = Convert.ToInt32(DDL_CompanyTypeID.SelectItem.Value);
                }
                #endregion

                // The redirect happens only after Add returns. When CheckInput fails, nothing is
                // saved and the page stays put with its popup.
                BLL.Person.Resumes.Add(BLL.Person.Account.GetCurrentUserUsername(), jobType, tradeId, jobId, salaryId, canGoTime, needRoom, workCity, companyTypeId);
                Response.Redirect("~/m/person/willjob/default.aspx");
            }
        }
        #endregion
        #endregion

    }
}
