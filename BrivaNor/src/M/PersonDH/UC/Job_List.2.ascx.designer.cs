namespace BrivaNor.M.PersonDH.UC
{
    public partial class Job_List
    {
        protected global::System.Web.UI.WebControls.Label l_total;
        protected global::BrivaNor.M.UC.Ctrls.JsPopSelecter ddl_City;
        protected global::BrivaNor.M.UC.Ctrls.JsPopSelecter ddl_Salary;
        protected global::BrivaNor.M.UC.Ctrls.JsPopSelecter ddl_JobTree;
        protected global::BrivaNor.M.UC.Ctrls.JsPopSelecter ddl_Trade;
        protected global::BrivaNor.M.UC.Ctrls.JsPopSelecter ddl_Experience;
        protected global::BrivaNor.M.UC.Ctrls.JsPopSelecter ddl_Education;
        protected global::BrivaNor.M.UC.Ctrls.JsPopSelecter ddl_NatureofCompany;
        protected global::BrivaNor.M.UC.Ctrls.JsPopSelecter ddl_CompanySize;
        protected global::BrivaNor.M.UC.Ctrls.JsPopSelecter ddl_JobType;
        protected global::BrivaNor.M.UC.Ctrls.JsPopSelecter ddl_PublishDate;
        protected global::System.Web.UI.WebControls.Panel Panel_data;
        protected global::System.Web.UI.WebControls.Repeater rp_jobs;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata;
        protected global::BrivaNor.BLL.Ctrls.MobilePager Pager;
    }
}
