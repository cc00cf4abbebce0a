/*
 * Lets the logged-in applicant preview their own resume, including contact details. Page_Load
 * requires a login and, on first load, runs BindResume. BindResume always uses the current user's
 * pname, optionally narrowed by the id query value, so only the user's own WillJob rows match. It
 * binds the profile, history, job intent and contact repeaters from the same profile lookup. When
 * no resume exists it points the user to the job-intent add page.
 */
using System;
using System.Data;
#region Model
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.BLL.CommonFunction.Time;
using System.Data.SqlClient;

#endregion

namespace BrivaNor.PersonHome
{
    public class PreviewResume : Class1
    {
        public DateTime resume_add_time;
        //不显示真实头像
        public Boolean show_real_photo = false;
        public int resumeid;

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater RB1;
        protected System.Web.UI.WebControls.Repeater qzyx;
        protected System.Web.UI.WebControls.Repeater lxfsRP;
        protected BrivaNor.UC.Common.FooterMini FooterMini1;

        //会员姓名
        public string person_realname = "";
        //意向职位类别
        public string JobName = "";
        public string Contact_ShoworDisable = "";
        //会员pname
        public string person_pname = "";
        /// <summary>
        /// 工作经验
        /// </summary>
        public System.Collections.Generic.List<WorkHistoryListItem> WorkHistory
        {
            get { return (System.Collections.Generic.List<WorkHistoryListItem>)this.ViewState["WorkHistory"]; }
            set { this.ViewState["WorkHistory"] = value; }
        }
        /// <summary>
        /// 教育经历
        /// </summary>
        public System.Collections.Generic.List<EducationHistoryListItem> EducationHistory
        {
            get { return (System.Collections.Generic.List<EducationHistoryListItem>)this.ViewState["EducationHistory"]; }
            set { this.ViewState["EducationHistory"] = value; }
        }

        /// <summary>
        /// Doubles single quotes so a value fits inside a quoted SQL literal, and null stays null.
        /// Example: O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            #region 是否是人才登录

            // The login check runs on every request, before any data is read.
            BLL.Person.Account.CheckLogin();

            #endregion
            if (!this.Page.IsPostBack)
            {
                IntData();
            }

        }
        void IntData()
        {

            BindResume();


        }
        void BindResume()
        {
            // The pname comes from the login, not the query string, which restricts lookups to the
            // current user.
            person_pname = BLL.Person.Account.GetCurrentUserUsername();
            if (!string.IsNullOrEmpty(q("id")))
            {
                resumeid = Convert.ToInt32(q("id"));
            }
            string sql = "select r.[id] as ResumeID,r.[pname],p.[realname] as realname from [WillJob] r join Person_Basemeans p on p.pname=r.pname";
            // With a positive id, both the id and the current pname must match, so an id belonging
            // to another user finds no row and leads to the add-page prompt.
            if (resumeid > 0)
            {
                sql = sql + "  where r.id='" + Convert.ToInt32(q("id")).ToString() + "' and r.pname='" + SqlText(person_pname) + "'";
            }
            else
            {
                sql = sql + " where r.pname='" + SqlText(person_pname) + "'";
            }
            DataTable dsSummary = DAL.Basic.DbHelper.ExecuteTable(sql);
            if (dsSummary.Rows.Count > 0)
            {


                // The first matching row supplies the resume id and the stored name used below.
                resumeid = int.Parse(dsSummary.Rows[0]["ResumeID"].ToString());
                person_pname = dsSummary.Rows[0]["pname"].ToString();
                person_realname = dsSummary.Rows[0]["realname"].ToString();


            }
            else
            {
                JsWindows("你还未填写求职意向", "/person/WillJob/add.aspx");
                return;
            }
            DataTable dt = BLL.Person.Profile.GetFullProfile(person_pname);
            // GetFullProfile must return a row, because Rows[0] is read without a check.
            Contact_ShoworDisable = dt.Rows[0]["ShoworDisable"].ToString();

            #region 显示工作经历
            EducationHistoryModel education = new EducationHistoryModel();
            education.FillDataByString(dt.Rows[0]["Studyhis"].ToString());
            EducationHistory = education.Items;
            WorkHistoryModel work = new WorkHistoryModel();
            work.FillDataByString(dt.Rows[0]["Workhis"].ToString());
            WorkHistory = work.Items;
            #endregion

            RB1.DataSource = dt;
            RB1.DataBind();

            // When the request had no id, null lets GetFullResumes pick the intent by pname alone.
            int? jobIntentId = resumeid;
            if (string.IsNullOrEmpty(q("id")))
            {
                jobIntentId = null;
            }
            DataTable dsJobintent = BLL.Person.Resumes.GetFullResumes(jobIntentId, person_pname);
            if (dsJobintent == null || dsJobintent.Rows.Count == 0)
            {
                JsWindows("该会员还未填写求职意向，不可查看。", "/");
                return;
            }
            resume_add_time = Convert.ToDateTime(dsJobintent.Rows[0]["LatestUpdate"]);
            JobName = dsJobintent.Rows[0]["JobTreeName"].ToString();

            #region 显示求职意向
            qzyx.DataSource = dsJobintent;
            qzyx.DataBind();


            #endregion

            // The contact repeater is bound to the same profile table as RB1, with no access
            // check, because the viewer owns the resume.
            lxfsRP.DataSource = dt;
            lxfsRP.DataBind();
        }
    }
}
