using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.Common;
using BrivaNor.Model.Person.Resume.Enums;
using System.Data.SqlClient;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.Code;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using BrivaNor.Model.Common.Enums;


namespace BrivaNor.Person.WillJob
{
    public partial class Add : System.Web.UI.Page
    {
        Class1 c1 = new Class1(); 
       
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Person.Account.CheckLogin();
            if (!Page.IsPostBack)
            {
                IntCtrls();
            }
            if (c1.q("action") == "addwilljob")
            {
                addWillJob();
            }
            if (Profile.NeedFinishPersonDetails(Account.GetCurrentUserUsername()))
            {

                Js.JsWindows("您需要完善个人信息，然后才能添加求职意向!", "/person/profile/");

            }
        }
        //开始配置控件
        private void IntCtrls()
        {
            DDL_WorkCityID.DictionaryType  = DictionaryType.From;
            DDL_WorkCityID.BlankItemText = "-请选择-";
            DDL_WorkCityID.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Group;
            DDL_WorkCityID.MaxSelectedItemsNum = 5;

            DDL_TradeID.BlankItemText = "-请选择-";
            DDL_TradeID.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Flat;
            DDL_TradeID.MaxSelectedItemsNum = 5;
            DDL_TradeID.DictionaryType = DictionaryType.Trade;

            DDL_JobID.BlankItemText = "-请选择-";
            DDL_JobID.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Group;
            DDL_JobID.MaxSelectedItemsNum = 5;
            DDL_JobID.DictionaryType = DictionaryType.Job;

            DDL_Jobtype.IntItems(DictionaryType.JobTag);
            DDL_SalaryTypeID.IntItems(DictionaryType.WorkSalary);
            DDL_CompanyTypeID.IntItems(DictionaryType.CompanyType);
            DDL_CanGoWorkStatus.IntItems(DictionaryType.CanGoWorkStatus);
        }

        private bool CheckInput()
        {
            if (string.IsNullOrEmpty(DDL_Jobtype.SelectItem.Value))
            {
                Js.RichJsWindows(this, "请选择工作性质！");
                return false;
            }
            if (string.IsNullOrEmpty(DDL_SalaryTypeID.SelectItem.Value))
            {
                Js.RichJsWindows(this, "请填写期望薪资！");
                return false;
            }
            if (string.IsNullOrEmpty(DDL_TradeID.SelectItem.Value))
            {
                Js.RichJsWindows(this, "请选择工作行业！");
                return false;
            }
            if (string.IsNullOrEmpty(DDL_JobID.SelectItem.Value))
            {
                Js.RichJsWindows(this, "请选择期望职位！");
                return false;
            }
            if (string.IsNullOrEmpty(DDL_CanGoWorkStatus.SelectItem.Value))
            {
                Js.RichJsWindows(this, "请选择离职所需时间！");
                return false;
            }
            return true;
        }
        private void addWillJob()
        {
            BrivaNor.WillJob WillJob = new BrivaNor.WillJob();
            WillJob.PName =BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            WillJob.Jobtype = int.Parse(c1.F("ctl00$MainContent$DDL_Jobtype$hd_Value"));
            WillJob.TradeID = c1.F("ctl00$MainContent$DDL_TradeID$hd_Value");
            WillJob.JobID = c1.F("joblist");
            WillJob.SalaryTypeID = int.Parse(c1.F("ctl00$MainContent$DDL_SalaryTypeID$hd_Value"));
            WillJob.CanGoWorkStatus = int.Parse(c1.F("ctl00$MainContent$DDL_CanGoWorkStatus$hd_Value"));
            WillJob.NeedRoom = c1.F("ctl00$MainContent$rb_NeedRoom") == "1" ? true : false;
            WillJob.WorkCityID = c1.F("ctl00$MainContent$DDL_WorkCityID$hd_Value");
            WillJob.CompanyTypeID = int.Parse(c1.F("ctl00$MainContent$DDL_CompanyTypeID$hd_Value"));
            WillJob.Add();
            c1.JsonWrite(0, "success"); 
        }
    }
}
