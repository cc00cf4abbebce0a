/*
 * Mobile page for editing the job-intention part of one resume, chosen by the id query string, and
 * for changing its publish, recommendation and default flags. Page_Load fills the dropdowns from
 * dictionaries. For an id above zero, it also loads the resume and sets the labels and button
 * visibility. Each button handler re-reads the resume and checks that it belongs to the current
 * user. It then writes through Resumes and calls FillData again, so labels, selections and visible
 * buttons match what was stored.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.Person;
using BrivaNor.Model.Person.Resume.Enums;
using System.Collections.Generic;
using BrivaNor.Code;

namespace BrivaNor.M.Person.WillJob
{
    public partial class Edit : BrivaNor.M.Class1
    {
        /// <summary>
        /// Parsed from the query string on each access. Convert.ToInt32 turns a missing id into 0,
        /// which FillData treats as no resume, while non-numeric text throws FormatException.
        /// </summary>
        public int ResumeID
        {
            get { return Convert.ToInt32(Request.QueryString["id"]); }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin4Mobile();

            if (!this.Page.IsPostBack)
            {
                IntCtrls();
                FillData();
            }
        }

        /// <summary>
        /// Fills each dropdown from its dictionary type. NeedRoom instead gets a fixed two-item
        /// list, where "1" means provided and "0" means not provided, with "0" preselected.
        /// </summary>
        private void IntCtrls()
        {
            DDL_WorkCityID.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.WorkArea);
            DDL_TradeID.IntItems(DictionaryType.Trade);
            DDL_JobID.IntItems(DictionaryType.Job);
            DDL_Jobtype.IntItems(DictionaryType.Jobtype);
            DDL_SalaryTypeID.IntItems(DictionaryType.Salary);
            DDL_CompanyTypeID.IntItems(DictionaryType.CompanyType);
            DDL_CanGoWorkStatus.IntItems(DictionaryType.StartWorkTime);

            var items = new List<ListItem>();
            items.Add(new ListItem { Value = "1", Text = "提供" });
            items.Add(new ListItem { Value = "0", Text = "不提供", Selected = true });
            DDL_NeedRoom.IntItems(items);
        }

        /// <summary>
        /// Calls IntCtrls again first, so when a button handler calls this on a postback the lists
        /// are rebuilt before selections are set. A resume that is missing, or whose pname differs
        /// from the signed-in username, stops the fill with an alert.
        /// </summary>
        private void FillData()
        {
            if (ResumeID > 0)
            {
                IntCtrls();

                var r = Resumes.Get(ResumeID);

                string username = Account.GetCurrentUserUsername();

                if (r == null || r["pname"].ToString() != username)
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "简历不存在！", "/m/person");
                    return;
                }

                l_AddTime.Text = r["AddTime"].ToString();
                l_LatestUpdate.Text = r["LatestUpdate"].ToString();

                // The default flag picks the label text and hides the set-default button when this
                // resume is already the default.
                var defaultResume = Convert.ToBoolean(r["DefaultResume"]);
                if (defaultResume)
                {
                    btn_set_default_resume.Visible = false;
                    l_DefaultResume.Text = "默认简历";
                }
                else
                {
                    l_DefaultResume.Text = "不是默认简历";
                    btn_set_default_resume.Visible = true;
                }
                var stop = Convert.ToBoolean(r["IsStop"]);

                // Both publish buttons are hidden first so that exactly one is shown below:
                // cancel-stop when paused, stop when publishing.
                btn_cancel_stop.Visible = false;
                btn_stop.Visible = false;

                if (stop)
                {
                    l_IsStop.Text = "暂停发布";
                    btn_cancel_stop.Visible = true;
                }
                else
                {
                    l_IsStop.Text = "发布中";
                    btn_stop.Visible = true;
                }

                // Status is stored as an integer and cast to ResumeStatus; EnumHelper's
                // description text for it becomes the label.
                var recommandStatus = (ResumeStatus)Convert.ToInt32(r["Status"]);

                // All three recommendation buttons start hidden, and the switch shows one per
                // known status, so a status outside the three cases leaves none visible. For
                // example, 推荐审核中 (under review) shows only the cancel-application button.
                btn_apply_recommand.Visible = false;
                btn_cancel_apply_recommand.Visible = false;
                btn_cancel_recommand.Visible = false;

                l_Status.Text = BrivaNor.BLL.CommonFunction.Data.EnumHelper.GetEnumDescription(recommandStatus);

                switch (recommandStatus)
                {
                    case ResumeStatus.未申请推荐:
                        btn_apply_recommand.Visible = true;
                        break;
                    case ResumeStatus.推荐审核中:
                        btn_cancel_apply_recommand.Visible = true;
                        break;
                    case ResumeStatus.已经推荐:
                        btn_cancel_recommand.Visible = true;
                        break;
                }

                // Selections are set by value. City, trade and job get their display text from
                // publicClass lookups, while the other fields pass empty text.
                DDL_Jobtype.SelectItem = new ListItem { Text = "", Value = r["Jobtype"].ToString() };
                DDL_WorkCityID.SelectItem = new ListItem { Text = publicClass.From_IDtoChinese(r["WorkCityID"].ToString()), Value = r["WorkCityID"].ToString() };
                DDL_TradeID.SelectItem = new ListItem { Text = publicClass.Trade_IDtoChinese(r["TradeID"].ToString()), Value = r["TradeID"].ToString() };
                DDL_JobID.SelectItem = new ListItem { Text = publicClass.Job_IDtoChinese(r["JobID"].ToString()), Value = r["JobID"].ToString() };

                DDL_SalaryTypeID.SelectItem = new ListItem { Text = "", Value = r["SalaryTypeID"].ToString() };
                DDL_CompanyTypeID.SelectItem = new ListItem { Text = "", Value = r["CompanyTypeID"].ToString() };

                DDL_CanGoWorkStatus.SelectItem = new ListItem { Text = "", Value = r["CanGoWorkStatus"].ToString() };

                // The stored NeedRoom boolean maps onto the list values: true becomes "1" and
                // false becomes "0".
                DDL_NeedRoom.SelectItem = new ListItem { Text = "", Value = Convert.ToBoolean(r["NeedRoom"]) ? "1" : "0" };
            }
        }

        /// <summary>
        /// Re-reads the resume on every action, so ownership is checked against stored data. On
        /// failure it shows the same alert as FillData and returns false so the caller stops.
        /// </summary>
        private bool IsOwnResume()
        {
            var r = Resumes.Get(ResumeID);
            if (r == null || r["pname"].ToString() != Account.GetCurrentUserUsername())
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "简历不存在！", "/m/person");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks required dropdowns in a fixed order (job type, salary, trade, job, start time)
        /// and reports only the first empty one; city and company type may be left empty.
        /// </summary>
        private bool CheckInput()
        {
            if (String.IsNullOrEmpty(DDL_Jobtype.SelectItem.Value))
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择工作性质！");
                return false;
            }
            else if (String.IsNullOrEmpty(DDL_SalaryTypeID.SelectItem.Value))
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请填写期望薪资！");
                return false;
            }
            else if (String.IsNullOrEmpty(DDL_TradeID.SelectItem.Value))
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择工作行业！");
                return false;
            }
            else if (String.IsNullOrEmpty(DDL_JobID.SelectItem.Value))
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择期望职位！");
                return false;
            }
            else if (String.IsNullOrEmpty(DDL_CanGoWorkStatus.SelectItem.Value))
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择离职所需时间！");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Ownership is checked before input validation, so another user's resume never reaches
        /// CheckInput or Update.
        /// </summary>
        protected void btn_save_Click(object sender, EventArgs e)
        {
            if (!IsOwnResume())
            {
                return;
            }
            if (CheckInput())
            {
                // Job type, salary and start time are parsed with Convert.ToInt32, which throws
                // FormatException for non-numeric text; trade and job IDs stay strings.
                int Jobtype = Convert.ToInt32(DDL_Jobtype.SelectItem.Value);
                string TradeID = DDL_TradeID.SelectItem.Value;
                string JobID = DDL_JobID.SelectItem.Value;
                int SalaryTypeID = Convert.ToInt32(DDL_SalaryTypeID.SelectItem.Value);
                int CanGoWorkStatus = Convert.ToInt32(DDL_CanGoWorkStatus.SelectItem.Value);
                // Only the value "1" counts as needing a room; any other value means false.
                bool NeedRoom = (DDL_NeedRoom.SelectItem.Value == "1" ? true : false);
                // Optional fields fall back to -1 when blank or already -1. For example, a city
                // value of " " trims to empty and is stored as "-1", while "12" is stored as is.
                string WorkCityID = "-1";
                if (DDL_WorkCityID.SelectItem.Value.Trim() != "" && DDL_WorkCityID.SelectItem.Value.Trim() != "-1")
                {
                    WorkCityID = DDL_WorkCityID.SelectItem.Value;
                }
                // Company type follows the same rule but as an integer, -1 when none is chosen.
                int CompanyTypeID = -1;
                if (DDL_CompanyTypeID.SelectItem.Value.Trim() != "" && DDL_CompanyTypeID.SelectItem.Value.Trim() != "-1")
                {
                    CompanyTypeID = Convert.ToInt32(DDL_CompanyTypeID.SelectItem.Value);
                }

                Resumes.Update(ResumeID, Jobtype, TradeID, JobID, SalaryTypeID, CanGoWorkStatus, NeedRoom, WorkCityID, CompanyTypeID);

                // Reloads from storage so the labels and selections show what was saved before the
                // confirmation alert appears.
                FillData();
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "求职简历已经保存");
            }
        }

        /// <summary>
        /// Clears the paused flag so the resume is published again. An exception from the ownership
        /// check, the update or the reload shows a fixed failure alert without its details.
        /// </summary>
        protected void btn_cancel_stop_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsOwnResume())
                {
                    return;
                }
                Resumes.ChangeStopStatus(ResumeID, false);
                FillData();
            }
            catch (Exception ex)
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "发布简历失败！");
            }
        }

        /// <summary>
        /// Sets the paused flag; FillData then swaps the visible button to cancel-stop.
        /// </summary>
        protected void btn_stop_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsOwnResume())
                {
                    return;
                }
                Resumes.ChangeStopStatus(ResumeID, true);
                FillData();
            }
            catch (Exception ex)
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "暂停简历失败！");
            }
        }

        /// <summary>
        /// Moves the recommendation status to under review, which FillData turns into the
        /// cancel-application button.
        /// </summary>
        protected void btn_apply_recommand_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsOwnResume())
                {
                    return;
                }
                Resumes.ChangeStatus(ResumeID, ResumeStatus.推荐审核中);
                FillData();
            }
            catch (Exception ex)
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "申请推荐失败！");
            }
        }

        /// <summary>
        /// Returns the status to not applied, so the apply button shows again after the reload.
        /// </summary>
        protected void btn_cancel_apply_recommand_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsOwnResume())
                {
                    return;
                }
                Resumes.ChangeStatus(ResumeID, ResumeStatus.未申请推荐);
                FillData();
            }
            catch
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "取消申请推荐失败！");
            }
        }

        /// <summary>
        /// Withdrawing an existing recommendation sets the same not-applied status as cancelling an
        /// application.
        /// </summary>
        protected void btn_cancel_recommand_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsOwnResume())
                {
                    return;
                }
                Resumes.ChangeStatus(ResumeID, ResumeStatus.未申请推荐);
                FillData();
            }
            catch (Exception ex)
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "取消推荐失败！");
            }
        }

        /// <summary>
        /// Passes the current username along with ResumeID to SetDefaultResume. After the reload,
        /// the set-default button is hidden if the resume is now the default.
        /// </summary>
        protected void btn_set_default_resume_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsOwnResume())
                {
                    return;
                }
                string Pname = Account.GetCurrentUserUsername();
                Resumes.SetDefaultResume(ResumeID, Pname);
                FillData();
            }
            catch (Exception ex)
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "设为默认简历失败！");
            }
        }

    }
}
