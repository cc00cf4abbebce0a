/*
 * Mobile resume preview for the logged-in person. It finds the person's WillJob row and real name,
 * then loads the full profile. From the profile it parses the education and work history strings
 * into ViewState lists and binds RB1. Last, it loads the full resume to bind qzyx and lxfsRP. A
 * missing job intention or resume ends the page with a mobile alert.
 */
namespace BrivaNor.M.PersonHome
{
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using BrivaNor.BLL.CommonFunction.WebPage;
    using BrivaNor.BLL.Person;
    using BrivaNor.DAL.Basic;
    using BrivaNor.Model.Person.Resume.Model;
    using BrivaNor.BLL.CommonFunction.Str;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    /// <summary>
    /// The fields below are filled by BindResume during the first load.
    /// </summary>
    public class PreviewResume : Class1
    {
        protected Repeater RB1;
        protected Repeater qzyx;
        protected Repeater lxfsRP;

        public string person_realname = "";
        public string JobName = "";
        public string Contact_ShoworDisable = "";
        /// <summary>
        /// Stays 0 unless the query string holds an id; after a matching row is found, it holds
        /// that row's ResumeID.
        /// </summary>
        public int resumeid = 0;
        public string person_pname = "";
        public bool show_real_photo = false;
        public DateTime resume_add_time;

        /// <summary>
        /// Kept in ViewState, so the list survives postbacks and its item type must be
        /// serializable; reading it before BindResume assigns it returns null.
        /// </summary>
        public List<BrivaNor.Model.Person.Resume.Model.WorkHistoryListItem> WorkHistory
        {
            get { return (List<BrivaNor.Model.Person.Resume.Model.WorkHistoryListItem>)ViewState["WorkHistory"]; }
            set { ViewState["WorkHistory"] = value; }
        }
        /// <summary>
        /// Stored the same way as WorkHistory, under its own ViewState key, and null until
        /// BindResume sets it.
        /// </summary>
        public List<BrivaNor.Model.Person.Resume.Model.EducationHistoryListItem> EducationHistory
        {
            get { return (List<BrivaNor.Model.Person.Resume.Model.EducationHistoryListItem>)ViewState["EducationHistory"]; }
            set { ViewState["EducationHistory"] = value; }
        }

        /// <summary>
        /// 页面加载事件---------------------
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The login check runs on every request, postbacks included, before any data is
            // loaded.
            Account.CheckLogin4Mobile();

            if (!Page.IsPostBack)
            {
                IntData();
            }
        }

        private void IntData()
        {
            BindResume();
        }

        #region 初始化简历数据----------------------
        private void BindResume()
        {
            person_pname = Account.GetCurrentUserUsername();
            // A non-numeric id makes Convert.ToInt32 throw a FormatException; an absent or empty
            // id leaves resumeid at 0.
            if (!string.IsNullOrEmpty(q("id")))
            {
                resumeid = Convert.ToInt32(q("id"));
            }
            string sql = "select r.[id] as ResumeID,r.[pname],p.[realname] as realname from [WillJob] r join Person_Basemeans p on p.pname=r.pname";
            SqlParameter[] parameters;
            // The pname filter applies in both branches, so an id that belongs to another person
            // matches no row. For example, id=5 returns row 5 only if its pname is the current
            // user's.
            if (resumeid > 0)
            {
                sql += "  where r.id=@id and r.pname=@pname";
                parameters = new SqlParameter[] { new SqlParameter("@id", Convert.ToInt32(q("id"))), new SqlParameter("@pname", person_pname) };
            }
            else
            {
                sql += " where r.pname=@pname";
                parameters = new SqlParameter[] { new SqlParameter("@pname", person_pname) };
            }
            DataTable dt = new DataTable();
            using (SqlDataReader reader = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, sql, parameters))
            {
                dt.Load(reader);
            }
            // With no id, several WillJob rows can match the person; only the first row returned
            // is used.
            if (dt.Rows.Count > 0)
            {
                resumeid = Convert.ToInt32(dt.Rows[0]["ResumeID"].ToString());
                person_pname = dt.Rows[0]["pname"].ToString();
                person_realname = dt.Rows[0]["realname"].ToString();
            }
            else
            {
                // No WillJob row means there is no job intention to preview; the alert is shown
                // and the method returns before any profile or resume lookup.
                Js.JsWindows4Mobile((Page)this, "你还未填写求职意向", "/m/person/WillJob/add.aspx");
                return;
            }

            DataTable dt1 = Profile.GetFullProfile(person_pname);
            // Reads Rows[0] directly, so this step needs GetFullProfile to return at least one row
            // for the person.
            Contact_ShoworDisable = dt1.Rows[0]["ShoworDisable"].ToString();

            EducationHistoryModel educationHistoryModel = new EducationHistoryModel();
            // FillDataByString parses the stored Studyhis text into Items; the work history below
            // is parsed the same way from Workhis.
            educationHistoryModel.FillDataByString(dt1.Rows[0]["Studyhis"].ToString());
            EducationHistory = educationHistoryModel.Items;

            WorkHistoryModel workHistoryModel = new WorkHistoryModel();
            workHistoryModel.FillDataByString(dt1.Rows[0]["Workhis"].ToString());
            WorkHistory = workHistoryModel.Items;

            // RB1 is bound to the profile before the resume check, so it is filled even when the
            // resume lookup then fails.
            RB1.DataSource = dt1;
            RB1.DataBind();
            int? id = resumeid;
            // resumeid was replaced by the matched row's id at this point. The id passed on is
            // reset to null when the query string has none. For example, with no id
            // GetFullResumes(null, pname) is called, and with id=5 it is GetFullResumes(5, pname).
            if (string.IsNullOrEmpty(q("id"))) id = null;
            DataTable dt2 = Resumes.GetFullResumes(id, person_pname);
            if (dt2 == null || dt2.Rows.Count == 0)
            {
                // No return is needed here because nothing follows in the method; qzyx and lxfsRP
                // stay unbound.
                Js.JsWindows4Mobile((Page)this, "该会员还未填写求职意向，不可查看。", "/m/");
            }
            else
            {
                // Only the first resume row supplies the update time and job name shown on the
                // page.
                resume_add_time = Convert.ToDateTime(dt2.Rows[0]["LatestUpdate"]);
                JobName = dt2.Rows[0]["JobTreeName"].ToString();
                qzyx.DataSource = dt2;
                qzyx.DataBind();


                // lxfsRP reuses the profile table dt1, not the resume table, and is bound only
                // when a resume was found.
                lxfsRP.DataSource = dt1;
                lxfsRP.DataBind();

            }
        }
        #endregion

    }
}
