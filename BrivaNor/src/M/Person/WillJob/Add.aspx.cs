/*
 * Lets a logged-in job seeker add a job intention on the mobile site. On first load, IntCtrls
 * fills eight drop-downs: seven from dictionary types and the room list from a fixed two-item
 * list. On click, CheckInput validates five required choices. btn_add_Click then converts the
 * selections to ids, saves them through Resumes.Add for the current user and redirects to the
 * intention list.
 */
namespace BrivaNor.M.Person.WillJob
{
    using BrivaNor.BLL.CommonFunction.WebPage;
    using BrivaNor.BLL.Person;
    using BrivaNor.M.UC.Ctrls;
    using BrivaNor.Model.Dictionary.Enums;
    using System;
    using System.Collections.Generic;
    using System.Web.UI.WebControls;

    public class Add : Class1
    {
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_Jobtype;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_SalaryTypeID;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_TradeID;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_JobID;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_CompanyTypeID;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_WorkCityID;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_NeedRoom;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_CanGoWorkStatus;
        protected System.Web.UI.UpdateProgress UpdateProgress1;
        protected System.Web.UI.WebControls.Button btn_add;

        protected void Page_Load(object sender, EventArgs e)
        { 
            // The login is checked on every request, including the add postback.
            Account.CheckLogin4Mobile();
            if (!this.Page.IsPostBack)
            {
                this.IntCtrls();
            }
        }

        private void IntCtrls()
        {
            this.DDL_WorkCityID.IntItems(DictionaryType.City);
            this.DDL_TradeID.IntItems(DictionaryType.Trade);
            this.DDL_JobID.IntItems(DictionaryType.JobType);
            this.DDL_Jobtype.IntItems(DictionaryType.WorkType);
            this.DDL_SalaryTypeID.IntItems(DictionaryType.Salary);
            this.DDL_CompanyTypeID.IntItems(DictionaryType.CompanyType);
            this.DDL_CanGoWorkStatus.IntItems(DictionaryType.DimissionTime);
            // The room list is built by hand with values 1 and 0 and has 0 preselected, so
            // needspace stays false unless the user picks 1.
            List<ListItem> lists = new List<ListItem>();
            ListItem item = new ListItem();
            item.Value = "1";
            item.Text = "提供";
            lists.Add(item);
            ListItem item2 = new ListItem();
            item2.Value = "0";
            item2.Text = "不提供";
            item2.Selected = true;
            lists.Add(item2);
            this.DDL_NeedRoom.IntItems(lists);
        }

        /// <summary>
        /// Checks the five required lists in a fixed order and stops at the first empty one,
        /// showing its alert and returning false; city, company type and room are optional.
        /// </summary>
        private bool CheckInput()
        {
            if (string.IsNullOrEmpty(this.DDL_Jobtype.SelectItem.Value))
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择工作性质！");
                return false;
            }
            if (string.IsNullOrEmpty(this.DDL_SalaryTypeID.SelectItem.Value))
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请填写期望薪资！");
                return false;
            }
            if (string.IsNullOrEmpty(this.DDL_TradeID.SelectItem.Value))
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择工作行业！");
                return false;
            }
            if (string.IsNullOrEmpty(this.DDL_JobID.SelectItem.Value))
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择期望职位！");
                return false;
            }
            if (string.IsNullOrEmpty(this.DDL_CanGoWorkStatus.SelectItem.Value))
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择离职所需时间！");
                return false;
            }
            return true;
        }

        protected void btn_add_Click(object sender, EventArgs e)
        {
            if (this.CheckInput())
            {
                // CheckInput has already confirmed these five values are non-empty before they are
                // parsed here.
                int jobtype = Convert.ToInt32(this.DDL_Jobtype.SelectItem.Value);
                int tradeid = Convert.ToInt32(this.DDL_TradeID.SelectItem.Value);
                int jobid = Convert.ToInt32(this.DDL_JobID.SelectItem.Value);
                int salaryid = Convert.ToInt32(this.DDL_SalaryTypeID.SelectItem.Value);
                int cangoworktime = Convert.ToInt32(this.DDL_CanGoWorkStatus.SelectItem.Value);
                // Only the exact value 1 counts as needing a room.
                bool needspace = this.DDL_NeedRoom.SelectItem.Value == "1";
                // The optional ids default to -1; a selection that is empty or -1 after trimming
                // keeps that default.
                int workcity = -1;
                if ((this.DDL_WorkCityID.SelectItem.Value.Trim() != "") && (this.DDL_WorkCityID.SelectItem.Value.Trim() != "-1"))
                {
                    workcity = Convert.ToInt32(this.DDL_WorkCityID.SelectItem.Value);
                }
                int companyType = -1;
                if ((this.DDL_CompanyTypeID.SelectItem.Value.Trim() != "") && (this.DDL_CompanyTypeID.SelectItem.Value.Trim() != "-1"))
                {
                    companyType = Convert.ToInt32(this.DDL_CompanyTypeID.SelectItem.Value);
                }
                // The arguments must follow Resumes.Add's parameter order: job type, trade, job,
                // salary, time until available, room flag, city, company type.
                Resumes.Add(Account.GetCurrentUserUsername(), jobtype, tradeid, jobid, salaryid, cangoworktime, needspace, workcity, companyType);
                // The redirect happens only after the add returns; if Resumes.Add throws, the
                // exception propagates and there is no redirect.
                base.Response.Redirect("~/m/person/willjob/default.aspx");
            }
        }
    }
}
