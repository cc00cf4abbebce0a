/*
 * Shows the signed-in job seeker a preview of their own resume. Page_Load calls Account.CheckLogin
 * and then, on the first load only, runs BindResume. BindResume resolves the resume id, owner and
 * real name from WillJob joined to Person_Basemeans, always filtered by the current user's pname.
 * It then loads the full profile, parses the education and work history into view state, and binds
 * the profile, resume and contact repeaters. When no resume row matches, JsWindows is called with
 * a message and a target URL, and binding stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.Data;
using BrivaNor.BLL.Person;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.Model.Hunter;
using BrivaNor.Model.Dictionary;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.Hunter;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.BLL.Dictionary;
using BrivaNor.DAL.Basic;
using BrivaNor.BLL.Company;
using BrivaNor.Model.Company.Account.Enums;


namespace BrivaNor.PersonHome
{
    public class PreviewResume : Class1
    {
        public string person_realname = "";
        public string JobName = "";
        public string Contact_ShoworDisable = "";
        public int resumeid = 0;
        public string person_pname = "";
        public bool show_real_photo = false;//控制默认情况看不到联系方式和头像（那会是别的东西的头像比如公司或者qq）
        public DateTime resume_add_time;//这个简历加入时间
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Repeater RB1;
        protected Repeater qzyx;
        protected Repeater lxfsRP;
        protected BrivaNor.UC.Common.FooterMini FooterMini1;
        public List<WorkHistoryListItem> WorkHistory
        {
            // Returns null until BindResume assigns a list. View state carries it across
            // postbacks, so the item type must stay serializable.
            get { return ((List<WorkHistoryListItem>)ViewState["WorkHistory"]); }
            set { ViewState["WorkHistory"] = value; }
        }
        public List<EducationHistoryListItem> EducationHistory
        {
            get { return ((List<EducationHistoryListItem>)ViewState["EducationHistory"]); }
            set { ViewState["EducationHistory"] = value; }
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal; null becomes
        /// the empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            BrivaNor.BLL.Person.Account.CheckLogin();
            if (!Page.IsPostBack)
            {
                IntData();

            }

        }
        private void IntData()
        {
            BindResume();

        }

        private void BindResume()
        {


            person_pname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();

            // resumeid stays 0 when the id value is empty. A non-numeric value makes
            // Convert.ToInt32 throw.
            if (!String.IsNullOrEmpty(q("id")))
            {
                resumeid = Convert.ToInt32(q("id"));
            }
            //1.求出person_pname //2.求出realname
            string getresumeidSql = "select r.[id] as ResumeID,r.[pname],p.[realname] as realname from [WillJob] r join Person_Basemeans p on p.pname=r.pname";

            // With an id, both the id and the owner must match, so id 12 owned by another user
            // returns no row. Without an id, the row the database returns first for the current
            // user is taken.
            if (resumeid > 0)
            {
                getresumeidSql += "  where r.id='" + @Convert.ToInt32(q("id")) + "' and r.pname='" + EscapeSql(person_pname) + "'";
            }
            else
            {
                getresumeidSql += " where r.pname='" + EscapeSql(person_pname) + "'";
            }
            DataTable dtresumeid = DbHelper.ExecuteTable(getresumeidSql);
            if (dtresumeid.Rows.Count > 0)
            {

                // These overwrite resumeid and person_pname, so later steps use the stored values
                // rather than the request input.
                resumeid = Convert.ToInt32(dtresumeid.Rows[0]["ResumeID"].ToString());
                person_pname = dtresumeid.Rows[0]["pname"].ToString();
                person_realname = dtresumeid.Rows[0]["realname"].ToString();

            }
            else
            {
                JsWindows("你还未填写求职意向", "/person/WillJob/add.aspx");
                return;
            }
            //获取个人基本资料
            DataTable dtprofile = Profile.GetFullProfile(person_pname);

            // Rows[0] assumes the profile query returned a row.
            Contact_ShoworDisable = dtprofile.Rows[0]["ShoworDisable"].ToString();
            EducationHistoryModel edumodel = new EducationHistoryModel();
            // Each history column holds a single string that the model splits into items. The
            // items are kept in view state and read back through the properties above.
            edumodel.FillDataByString(dtprofile.Rows[0]["Studyhis"].ToString());
            this.EducationHistory = edumodel.Items;

            WorkHistoryModel workmodel = new WorkHistoryModel();
            workmodel.FillDataByString(dtprofile.Rows[0]["Workhis"].ToString());
            this.WorkHistory = workmodel.Items;
            RB1.DataSource = dtprofile;
            RB1.DataBind();
            int? id = resumeid;
            // Without an id, GetFullResumes receives null and searches by pname alone, even though
            // resumeid was resolved above.
            if (String.IsNullOrEmpty(q("id")))
                id = null;
            DataTable dtresumes = BrivaNor.BLL.Person.Resumes.GetFullResumes(id, person_pname);
            if (dtresumes == null || dtresumes.Rows.Count == 0)
            {
                JsWindows("该会员还未填写求职意向，不可查看。", "/");
                return;
            }
            else
            {
                // Only the first returned resume supplies the update time and JobName, while qzyx
                // binds every row.
                this.resume_add_time = Convert.ToDateTime(dtresumes.Rows[0]["LatestUpdate"]);
                this.JobName = dtresumes.Rows[0]["JobID"].ToString();
                qzyx.DataSource = dtresumes;
                qzyx.DataBind();
                // lxfsRP binds the same profile table as RB1.
                lxfsRP.DataSource = dtprofile;
                lxfsRP.DataBind();
            }

        }

    }
}
