/*
 * Shows the signed-in person's job-seeking resume on mobile. Page_Load checks the mobile login on
 * every request and calls BindResume only on first load. BindResume resolves the resume row and
 * reloads the full profile. It then parses the profile's education and work history into
 * ViewState-backed lists and binds three repeaters. If the person has no WillJob row or no full
 * resume, it hands a message and a target path to Js.JsWindows4Mobile and stops binding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.Person;
using BrivaNor.Model.Person.Resume.Model;
using System.Data.SqlClient;
using BrivaNor.BLL.Config;
using BrivaNor.BLL;
using BrivaNor.BLL.Company;
using BrivaNor.Code;
using BrivaNor.ascx;

namespace BrivaNor.M.PersonHome
{
    public partial class PreviewResume : Page_Base
    {
        public DateTime resume_add_time;
        public string person_realname = "";
        public int resumeid;
        public bool show_real_photo;
        public string JobName = "";
        public string Contact_ShoworDisable = "";
        public string person_pname = "";

        #region 数据填充
        /// <summary>
        /// Kept in ViewState so the parsed list survives postbacks; the getter returns null until
        /// BindResume sets it, and ViewState can only store it if the item type is serializable.
        /// </summary>
        public List<WorkHistoryListItem> WorkHistory
        {
            get
            {
                return (List<WorkHistoryListItem>)ViewState["WorkHistory"];
            }
            set
            {
                ViewState["WorkHistory"] = value;
            }
        }
        public List<EducationHistoryListItem> EducationHistory
        {
            get
            {
                return (List<EducationHistoryListItem>)ViewState["EducationHistory"];
            }
            set
            {
                ViewState["EducationHistory"] = value;
            }
        }
        #endregion

        #region Page_load 及 初始化
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Person.Account.CheckLogin4Mobile();
            if (!Page.IsPostBack)
            {
                IntData();
            }
        }
        private void IntData()
        {
            BindResume();
        }
        #endregion

        private void BindResume()
        {
            person_pname = BLL.Person.Account.GetCurrentUserUsername();

            // resumeid stays 0 when no id is given; a non-numeric id makes Convert.ToInt32 throw
            // FormatException.
            if (!string.IsNullOrEmpty(q("id")))
            {
                resumeid = Convert.ToInt32(q("id"));
            }
            

            string sqlstr = "select r.[id] as ResumeID,r.[pname],p.[realname] as realname from [WillJob] r join Person_Basemeans p on p.pname=r.pname";
            // Any id of 0 or below falls into the else branch, so the person's own first returned
            // WillJob row is used instead.
            if (resumeid > 0)
            {
                //查看我的求职简历
                sqlstr += "  where r.id='" + Convert.ToInt32(q("id")).ToString() + "' and r.pname='" + StrEncode.FormatStr(person_pname) + "'";
            }
            else
            {
                //查看我的默认求职简历
                sqlstr += " where r.pname='" + StrEncode.FormatStr(person_pname) + "'";
            }
            DataTable dt = DAL.Basic.DbHelper.ExecuteTable(sqlstr);

            if (dt.Rows.Count > 0)
            {

             // The row overwrites resumeid and person_pname, so later lookups use the resolved
             // resume even when no id was passed.
             resumeid = Convert.ToInt32(dt.Rows[0]["ResumeID"].ToString());
                person_pname = dt.Rows[0]["pname"].ToString();
                person_realname = dt.Rows[0]["realname"].ToString();
                
            }
            else
            {
                Js.JsWindows4Mobile(this, "你还未填写求职意向", "/m/person/WillJob/add.aspx");
                return;
            }

            // Assumes the profile table has at least one row; its Studyhis and Workhis columns
            // hold the serialized histories that the models parse below.
            DataTable resumeEducation = Profile.GetFullProfile(person_pname);
            Contact_ShoworDisable = resumeEducation.Rows[0]["ShoworDisable"].ToString();

          

            EducationHistoryModel edu = new EducationHistoryModel();
            edu.FillDataByString(resumeEducation.Rows[0]["Studyhis"].ToString());
            EducationHistory = edu.Items;



            WorkHistoryModel work = new WorkHistoryModel();
            work.FillDataByString(resumeEducation.Rows[0]["Workhis"].ToString());
            WorkHistory = work.Items;

            RB1.DataSource = resumeEducation;
            RB1.DataBind();




            // rrid keeps the resolved id only when the request carried an id; for the default view
            // GetFullResumes receives null plus the user name.
            int? rrid = resumeid;
            if (string.IsNullOrEmpty(q("id")))
            {
                rrid = null;//查看简历时加上点击数量
            }
            DataTable resumeQzyx = Resumes.GetFullResumes(rrid, person_pname);

            if (resumeQzyx == null || resumeQzyx.Rows.Count == 0)
            {
                Js.JsWindows4Mobile(this, "该会员还未填写求职意向，不可查看。", "/m/");
                return;
            }

            resume_add_time = Convert.ToDateTime(resumeQzyx.Rows[0]["LatestUpdate"]);

            JobName = resumeQzyx.Rows[0]["JobTreeName"].ToString();
            qzyx.DataSource = resumeQzyx;
            qzyx.DataBind();
            // The same profile table feeds both RB1 and lxfsRP, so one query serves both
            // repeaters.
            lxfsRP.DataSource = resumeEducation;
            lxfsRP.DataBind();
        }
         

    }
}
