/*
 * Fills a WillJob record for the logged-in user from posted values. Each value is read by passing
 * the full client name of a master-page control's hidden field to c1.F. The record is saved with
 * Add, and then c1.JsonWrite(0, "success") sends the reply.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Model.Person.Resume.Enums;
using System.Data.SqlClient;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.Code;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;


namespace BrivaNor.Person.WillJob
{
    public partial class Add : System.Web.UI.Page
    {
        Class1 c1 = new Class1(); 
        private void addWillJob()
        {
            BrivaNor.WillJob WillJob = new BrivaNor.WillJob();
            WillJob.PName =BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
            // int.Parse throws on an empty or non-numeric value, so nothing is saved and no JSON
            // is written.
            WillJob.Jobtype = int.Parse(c1.F("ctl00$MainContent$DDL_Jobtype$hd_Value"));
            WillJob.TradeID = c1.F("ctl00$MainContent$DDL_TradeID$hd_Value");
            // The job ids come from the "joblist" field, not from the DDL_JobID control's hidden
            // value.
            WillJob.JobID = c1.F("joblist");
            WillJob.SalaryTypeID = int.Parse(c1.F("ctl00$MainContent$DDL_SalaryTypeID$hd_Value"));
            WillJob.CanGoWorkStatus = int.Parse(c1.F("ctl00$MainContent$DDL_CanGoWorkStatus$hd_Value"));
            // NeedRoom is true only when the posted value is exactly "1".
            WillJob.NeedRoom = c1.F("ctl00$MainContent$rb_NeedRoom") == "1" ? true : false;
            WillJob.WorkCityID = c1.F("ctl00$MainContent$DDL_WorkCityID$hd_Value");
            WillJob.CompanyTypeID = int.Parse(c1.F("ctl00$MainContent$DDL_CompanyTypeID$hd_Value"));
            WillJob.Add();
            // Runs only after Add returns, so the success reply follows the save.
            c1.JsonWrite(0, "success"); 
        }
    }
}
