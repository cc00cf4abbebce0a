/*
 * Registration step where a logged-in person records a wanted job. The first load fills the pick
 * lists from dictionary types; on save, CheckInput requires job type, salary, trade, job and
 * leave-notice status, then the choices are converted to ids, stored through Resumes.Add for the
 * current user, and the browser is sent to AddWillJobSuccessfully.aspx with the key ids in the
 * query.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Person;
using BrivaNor.UC.Ctrls;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.Model.Dictionary.Enums;
namespace BrivaNor.Person.Register
{
    using Account = BrivaNor.BLL.Person.Account;
    public class AddWillJob : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav2;
        protected BrivaNor.UC.Common.HotPosts HotPosts1;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_Jobtype;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_SalaryTypeID;
        protected PopDivSelecter DDL_TradeID;
        protected PopDivSelecter DDL_JobID;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_CompanyTypeID;
        protected PopDivSelecter DDL_WorkCityID;
        protected RadioButtonList rb_NeedRoom;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_CanGoWorkStatus;
        protected ImageButton btn_save;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, so the save postback also needs a login.
            Account.CheckLogin();
            if (!this.Page.IsPostBack)
            {
                // Controls are set up only on the first load, so postbacks keep the user's
                // selections.
                IntCtrls();
            }
        }
        private void IntCtrls()
        {
            // Each of the three popup selectors allows one item; city and job show grouped lists,
            // trade a flat list.
            DDL_WorkCityID.DictionaryType = Model.Dictionary.Enums.DictionaryType.Area;
            DDL_WorkCityID.BlankItemText = "-请选择-";
            DDL_WorkCityID.ViewType = PopDivSelecterViewType.Group;
            DDL_WorkCityID.MaxSelectedItemsNum = 1;
            DDL_TradeID.BlankItemText = "-请选择-";
            DDL_TradeID.ViewType = PopDivSelecterViewType.Flat;
            DDL_TradeID.MaxSelectedItemsNum = 1;
            DDL_TradeID.DictionaryType = Model.Dictionary.Enums.DictionaryType.Trade;
            DDL_JobID.BlankItemText = "-请选择-";
            DDL_JobID.ViewType = PopDivSelecterViewType.Group;
            DDL_JobID.MaxSelectedItemsNum = 1;
            DDL_JobID.DictionaryType = Model.Dictionary.Enums.DictionaryType.Job;
            //性质
            DDL_Jobtype.IntItems(Model.Dictionary.Enums.DictionaryType.JobType);
            //薪资
            DDL_SalaryTypeID.IntItems(Model.Dictionary.Enums.DictionaryType.SalaryType);
            //公司性质
            DDL_CompanyTypeID.IntItems(Model.Dictionary.Enums.DictionaryType.CompanyType);
            //离职状态
            DDL_CanGoWorkStatus.IntItems(Model.Dictionary.Enums.DictionaryType.CanGoWorkStatus);
        }
        private bool CheckInput()
        {
            // Checks run in this order and stop at the first empty value, showing its message in a
            // script window, so each save shows at most one message.
            if (string.IsNullOrEmpty(DDL_Jobtype.SelectItem.Value))
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择工作性质！");
                return false;
            }
            if (string.IsNullOrEmpty(DDL_SalaryTypeID.SelectItem.Value))
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请填写期望薪资！");
                return false;
            }
            if (string.IsNullOrEmpty(DDL_TradeID.SelectItem.Value))
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择工作行业！");
                return false;
            }
            if (string.IsNullOrEmpty(DDL_JobID.SelectItem.Value))
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择期望职位！");
                return false;
            }
            if (string.IsNullOrEmpty(DDL_CanGoWorkStatus.SelectItem.Value))
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择离职所需时间！");
                return false;
            }
            return true;
        }
        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            if (CheckInput())
            {
                // Convert.ToInt32 throws if a value that passed the non-empty check is not
                // numeric.
                int JobType = Convert.ToInt32(DDL_Jobtype.SelectItem.Value);
                int TradeID = Convert.ToInt32(DDL_TradeID.SelectItem.Value);
                int JobID = Convert.ToInt32(DDL_JobID.SelectItem.Value);
                int SalaryTypeID = Convert.ToInt32(DDL_SalaryTypeID.SelectItem.Value);
                int CanGoWorkStatus = Convert.ToInt32(DDL_CanGoWorkStatus.SelectItem.Value);
                // NeedRoom is true only when the "1" radio item is selected; no selection gives
                // false.
                bool NeedRoom = rb_NeedRoom.SelectedValue == "1" ? true : false;
                // City and company type are optional: an empty, blank or "-1" value leaves the id
                // at -1.
                int CityID = -1;
                if (DDL_WorkCityID.SelectItem.Value.Trim() != "" && DDL_WorkCityID.SelectItem.Value.Trim() != "-1")
                {
                    CityID = Convert.ToInt32(DDL_WorkCityID.SelectItem.Value);
                }
                int CompanyTypeID = -1;
                if (DDL_CompanyTypeID.SelectItem.Value.Trim() != "" && DDL_CompanyTypeID.SelectItem.Value.Trim() != "-1")
                {
                    CompanyTypeID = Convert.ToInt32(DDL_CompanyTypeID.SelectItem.Value);
                }
                Resumes.Add(Account.GetCurrentUserUsername(), JobType, TradeID, JobID, SalaryTypeID, CanGoWorkStatus, NeedRoom, CityID, CompanyTypeID);
                // Example: job type 2, job 15, trade 4 and no city redirect to
                // AddWillJobSuccessfully.aspx?jobtype=2&job=15&trade=4&city=-1.
                Response.Redirect("AddWillJobSuccessfully.aspx?jobtype="+JobType.ToString()+"&job="+JobID.ToString()+"&trade="+TradeID.ToString()+"&city="+CityID.ToString());
            }
        }
    }
}
