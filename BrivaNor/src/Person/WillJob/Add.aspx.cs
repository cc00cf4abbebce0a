/*
 * Lets a logged-in job seeker add one job preference. Every request checks the login and whether
 * the profile still needs finishing. The first request also fills the dictionary-backed selectors
 * and dropdowns. On submit, CheckInput must pass before the selections are parsed to integers and
 * handed, together with the current username, to BLL.Person.Resumes.Add, after which the browser
 * goes to the preference list.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
namespace BrivaNor.Person.WillJob
{
    public partial class Add : Page
    {
        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_Jobtype;

        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_SalaryTypeID;

        protected global::BrivaNor.UC.Ctrls.PopDivSelecter DDL_TradeID;

        protected global::BrivaNor.UC.Ctrls.PopDivSelecter DDL_JobID;

        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_CompanyTypeID;

        protected global::BrivaNor.UC.Ctrls.PopDivSelecter DDL_WorkCityID;

        protected global::System.Web.UI.WebControls.RadioButtonList rb_NeedRoom;

        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_CanGoWorkStatus;

        protected global::System.Web.UI.WebControls.ImageButton btn_add;
        
        #region 加载
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs before anything else on every request, postbacks included.
            BLL.Person.Account.CheckLogin();

            // IntCtrls runs only on the first request, not on the postback raised by btn_add.
            if (!Page.IsPostBack)
            {
                IntCtrls();
            }

            #region 页面未完善提示
            //判断是否需要完善个人信息
            if (BLL.Person.Profile.NeedFinishPersonDetails(BLL.Person.Account.GetCurrentUserUsername()))
            {
                // Runs on every load, including the submit postback. When the current user's
                // profile is incomplete, it shows the message and points the browser to the
                // profile page.
                BLL.CommonFunction.WebPage.Js.JsWindows("您需要完善个人信息，然后才能添加求职意向!", "/person/profile/");
            }
            #endregion
        }
        #endregion

        #region ==私有方法==

        #region 初始化控件
        /// <summary>
        /// 初始化控件内容
        /// </summary>
        private void IntCtrls()
        {
            // Each pop-up selector is limited to one selection, so SelectItem.Value later holds a
            // single id that Convert.ToInt32 can parse. City and job use the group view, and trade
            // uses the flat view.
            DDL_WorkCityID.DictionaryType = Model.Dictionary.Enums.DictionaryType.City;
            DDL_WorkCityID.BlankItemText = "-请选择-";
            DDL_WorkCityID.ViewType = UC.Ctrls.PopDivSelecterViewType.Group;
            DDL_WorkCityID.MaxSelectedItemsNum = 1;

            DDL_TradeID.BlankItemText = "-请选择-";
            DDL_TradeID.ViewType = UC.Ctrls.PopDivSelecterViewType.Flat;
            DDL_TradeID.MaxSelectedItemsNum = 1;
            DDL_TradeID.DictionaryType = Model.Dictionary.Enums.DictionaryType.Trade;

            DDL_JobID.BlankItemText = "-请选择-";
            DDL_JobID.ViewType = UC.Ctrls.PopDivSelecterViewType.Group;
            DDL_JobID.MaxSelectedItemsNum = 1;
            DDL_JobID.DictionaryType = Model.Dictionary.Enums.DictionaryType.Job;

            // The four plain dropdowns are filled from their dictionary types through IntItems.
            DDL_Jobtype.IntItems(Model.Dictionary.Enums.DictionaryType.JobType);
            DDL_SalaryTypeID.IntItems(Model.Dictionary.Enums.DictionaryType.PersonSalary);
            DDL_CompanyTypeID.IntItems(Model.Dictionary.Enums.DictionaryType.CompanyType);
            DDL_CanGoWorkStatus.IntItems(Model.Dictionary.Enums.DictionaryType.CanWorkDate);
        }
        #endregion

        #region 是否输入信息齐全
        /// <summary>
        /// 是否输入信息齐全
        /// </summary>
        /// <returns></returns>
        private bool CheckInput()
        {
            // The checks run in a fixed order and stop at the first empty value, so the user sees
            // only one message per submit. Work city and company type are not checked here,
            // because btn_add_Click treats them as optional.
            if (string.IsNullOrEmpty(DDL_Jobtype.SelectItem.Value))
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择工作性质！");
                return false;
            }
            if (string.IsNullOrEmpty(DDL_SalaryTypeID.SelectItem.Value))
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请填写期望薪资！");
                return false;
            }

            if (string.IsNullOrEmpty(DDL_TradeID.SelectItem.Value))
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择工作行业！");
                return false;
            }
            if (string.IsNullOrEmpty(DDL_JobID.SelectItem.Value))
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择期望职位！");
                return false;
            }

            if (string.IsNullOrEmpty(DDL_CanGoWorkStatus.SelectItem.Value))
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择离职所需时间！");
                return false;
            }
            return true;
        }
        #endregion
        #endregion

        #region 提交
        protected void btn_add_Click(object sender, ImageClickEventArgs e)
        {
            // When validation fails, nothing is saved and the page stays on the message.
            if (CheckInput())
            {

                // CheckInput has already ensured that these five values are not null or empty.
                int jobTypeValue = Convert.ToInt32(DDL_Jobtype.SelectItem.Value);
                int tradeValue = Convert.ToInt32(DDL_TradeID.SelectItem.Value);
                int jobValue = Convert.ToInt32(DDL_JobID.SelectItem.Value);
                int salaryValue = Convert.ToInt32(DDL_SalaryTypeID.SelectItem.Value);
                int leaveTimeValue = Convert.ToInt32(DDL_CanGoWorkStatus.SelectItem.Value);
                // Only the value "1" means lodging is needed; any other value, including no
                // selection at all, gives false.
                bool room = rb_NeedRoom.SelectedValue == "1" ? true : false;

                // -1 marks "not chosen". For example, "" or "-1" stays -1, while " 12 " passes the
                // trimmed test and Convert.ToInt32 returns 12.
                int workCityValue = -1;
                if (DDL_WorkCityID.SelectItem.Value.Trim() != "" && DDL_WorkCityID.SelectItem.Value.Trim() != "-1")
                {
                    workCityValue = Convert.ToInt32(DDL_WorkCityID.SelectItem.Value);
                }

                int companyTypeValue = -1;
                if (DDL_CompanyTypeID.SelectItem.Value.Trim() != "" && DDL_CompanyTypeID.SelectItem.Value.Trim() != "-1")
                {
                    companyTypeValue = Convert.ToInt32(DDL_CompanyTypeID.SelectItem.Value);
                }

                // The argument order is username, job type, trade, job, salary, leave time,
                // lodging, city and company type; note that salary comes after job here.
                BLL.Person.Resumes.Add(BLL.Person.Account.GetCurrentUserUsername(), jobTypeValue, tradeValue, jobValue, salaryValue, leaveTimeValue, room, workCityValue, companyTypeValue);
                Response.Redirect("~/person/willjob/default.aspx");

            }
        }
        #endregion
    }
}
