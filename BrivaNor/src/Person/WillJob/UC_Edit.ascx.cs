/*
 * Edits one resume's job preferences and publishing state inside a host page. The host sets
 * ResumeID and, for administrators, AdminModel; both are kept in view state so they survive
 * postbacks. FillData loads the record, checks ownership unless AdminModel is set, and sets the
 * labels, the selector values and which action buttons are visible. Each button handler changes
 * one aspect of the resume through the business layer and calls FillData again to redraw. The save
 * handler validates the selectors with CheckInput before writing them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.UC.Ctrls;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Model.Person.Resume.Enums;
using BrivaNor.BLL;
using BrivaNor.BLL.CommonFunction.Data;

namespace BrivaNor.Person.WillJob
{
    public partial class UC_Edit : System.Web.UI.UserControl
    {
        /// <summary>
        /// Read from view state and false until set; when true, FillData skips the check that the
        /// resume belongs to the signed-in user.
        /// </summary>
        public bool AdminModel
        {
            get
            {
                if (ViewState["AdminModel"] == null)
                {
                    return false;
                }
                return Convert.ToBoolean(ViewState["AdminModel"]);
            }
            set
            {
                ViewState["AdminModel"] = value;
            }
        }

        /// <summary>
        /// Convert.ToInt32 turns a missing view state entry into 0, and FillData treats 0 as no
        /// resume to show.
        /// </summary>
        public int ResumeID
        {
            get
            {
                return Convert.ToInt32(ViewState["ResumeID"]);
            }
            set
            {
                ViewState["ResumeID"] = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The page's Load runs before the Load of its child controls, so a host that sets
            // ResumeID in its own Page_Load has done so by this point. On postback, only the
            // button handlers call FillData.
            if (!Page.IsPostBack)
            {
                FillData();
            }
        }

        /// <summary>
        /// Must run before the SelectItem assignments in FillData, since it assigns each control
        /// the dictionary its values come from.
        /// </summary>
        private void IntCtrls()
        {
            l_ID.Text = ResumeID.ToString();

            DDL_WorkCityID.BlankItemText = "-请选择-";
            DDL_WorkCityID.ViewType = PopDivSelecterViewType.Group;
            // At most one selection, so SelectItem holds a single value that save converts to one
            // id.
            DDL_WorkCityID.MaxSelectedItemsNum = 1;
            DDL_WorkCityID.DictionaryType = DictionaryType.WorkCity;

            DDL_TradeID.BlankItemText = "-请选择-";
            DDL_TradeID.ViewType = PopDivSelecterViewType.Flat;
            DDL_TradeID.MaxSelectedItemsNum = 1;
            DDL_TradeID.DictionaryType = DictionaryType.Trade;

            DDL_JobID.BlankItemText = "-请选择-";
            DDL_JobID.ViewType = PopDivSelecterViewType.Group;
            DDL_JobID.MaxSelectedItemsNum = 1;
            DDL_JobID.DictionaryType = DictionaryType.Job;

            DDL_Jobtype.IntItems(DictionaryType.Jobtype);
            DDL_SalaryTypeID.IntItems(DictionaryType.SalaryType);
            DDL_CompanyTypeID.IntItems(DictionaryType.CompanyType);
            DDL_CanGoWorkStatus.IntItems(DictionaryType.CanGoWorkStatus);
        }

        private void FillData()
        {
            if (ResumeID > 0)
            {
                IntCtrls();

                var drTmp = BrivaNor.BLL.Person.Resumes.Get(ResumeID);
                // Outside admin mode, a resume owned by someone else is reported as missing, and
                // the response is ended so no data is filled in.
                if (!AdminModel)
                {
                    string username = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
                    if (drTmp["pname"].ToString() != username)
                    {
                        Js.JsWindows("简历不存在！", "/person");
                        Response.End();
                    }
                }

                l_AddTime.Text = drTmp["AddTime"].ToString();
                l_LatestUpdate.Text = drTmp["LatestUpdate"].ToString();

                if (Convert.ToBoolean(drTmp["DefaultResume"]))
                {
                    btn_set_default_resume.Visible = false;
                    l_DefaultResume.Text = "默认简历";
                }
                else
                {
                    l_DefaultResume.Text = "不是默认简历";
                    btn_set_default_resume.Visible = true;
                }

                bool isStop = Convert.ToBoolean(drTmp["IsStop"]);
                // Both publish buttons are hidden first, and exactly one is shown again: the one
                // that reverses the current state.
                btn_cancel_stop.Visible = false;
                btn_stop.Visible = false;
                if (isStop)
                {
                    l_IsStop.Text = "暂停发布";
                    btn_cancel_stop.Visible = true;
                }
                else
                {
                    l_IsStop.Text = "发布中";
                    btn_stop.Visible = true;
                }

                ResumeStatus status = (ResumeStatus)Convert.ToInt32(drTmp["Status"]);
                // The three recommendation buttons start hidden; a status outside the three cases
                // below keeps them all hidden, while the label still shows its description.
                btn_apply_recommand.Visible = false;
                btn_cancel_apply_recommand.Visible = false;
                btn_cancel_recommand.Visible = false;
                l_Status.Text = EnumHelper.GetEnumDescription(status);
                switch (status)
                {
                    case ResumeStatus.未申请:
                        btn_apply_recommand.Visible = true;
                        break;
                    case ResumeStatus.待审核:
                        btn_cancel_apply_recommand.Visible = true;
                        break;
                    case ResumeStatus.内部推荐:
                        btn_cancel_recommand.Visible = true;
                        break;
                }

                //填充select
                DDL_Jobtype.SelectItem = (new ListItem { Text = "", Value = drTmp["Jobtype"].ToString() });
                // The selection is set by value only, with empty text; the value is the stored id
                // as a string.
                DDL_WorkCityID.SelectItem = (new ListItem { Text = "", Value = drTmp["WorkCityID"].ToString() });
                DDL_TradeID.SelectItem = (new ListItem { Text = "", Value = drTmp["TradeID"].ToString() });
                DDL_JobID.SelectItem = (new ListItem { Text = "", Value = drTmp["JobID"].ToString() });
                DDL_SalaryTypeID.SelectItem = (new ListItem { Text = "", Value = drTmp["SalaryTypeID"].ToString() });
                DDL_CompanyTypeID.SelectItem = (new ListItem { Text = "", Value = drTmp["CompanyTypeID"].ToString() });
                DDL_CanGoWorkStatus.SelectItem = (new ListItem { Text = "", Value = drTmp["CanGoWorkStatus"].ToString() });

                if (Convert.ToBoolean(drTmp["NeedRoom"]))
                {
                    // The radio values "1" and "0" match the comparison made when saving.
                    rb_NeedRoom.SelectedValue = "1";
                }
                else
                {
                    rb_NeedRoom.SelectedValue = "0";
                }
            }
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first empty value, so one alert shows per
        /// attempt; work city and company type are not required.
        /// </summary>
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

        #region btn
        /// <summary>
        /// Each of these handlers acts on the ResumeID kept in view state, then calls FillData so
        /// the labels and button visibility match the new state; a failure shows an alert and skips
        /// the redraw.
        /// </summary>
        protected void btn_cancel_stop_Click(object sender, EventArgs e)
        {
            try
            {
                BrivaNor.BLL.Person.Resumes.ChangeStopStatus(ResumeID, false);
                FillData();
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "发布简历失败！");
            }
        }

        protected void btn_stop_Click(object sender, EventArgs e)
        {
            try
            {
                BrivaNor.BLL.Person.Resumes.ChangeStopStatus(ResumeID, true);
                FillData();
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "暂停简历失败！");
            }
        }

        protected void btn_apply_recommand_Click(object sender, EventArgs e)
        {
            try
            {
                BrivaNor.BLL.Person.Resumes.ChangeStatus(ResumeID, ResumeStatus.待审核);
                FillData();
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "申请推荐失败！");
            }
        }

        protected void btn_cancel_apply_recommand_Click(object sender, EventArgs e)
        {
            try
            {
                BrivaNor.BLL.Person.Resumes.ChangeStatus(ResumeID, ResumeStatus.未申请);
                FillData();
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "取消申请推荐失败！");
            }
        }

        protected void btn_cancel_recommand_Click(object sender, EventArgs e)
        {
            try
            {
                BrivaNor.BLL.Person.Resumes.ChangeStatus(ResumeID, ResumeStatus.未申请);
                FillData();
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "取消推荐失败！");
            }
        }

        /// <summary>
        /// Passes the current username along with the id, as the grid page does for the same
        /// action.
        /// </summary>
        protected void btn_set_default_resume_Click(object sender, EventArgs e)
        {
            try
            {
                string username = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
                BrivaNor.BLL.Person.Resumes.SetDefaultResume(ResumeID, username);
                FillData();
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "设为默认简历失败！");
            }
        }

        /// <summary>
        /// Not wrapped in try, so a failed conversion or update propagates instead of showing an
        /// alert.
        /// </summary>
        protected void btn_save_Click(object sender, ImageClickEventArgs e)
        {
            if (CheckInput())
            {
                int iJobtype = Convert.ToInt32(DDL_Jobtype.SelectItem.Value);
                int iTradeID = Convert.ToInt32(DDL_TradeID.SelectItem.Value);
                int iJobID = Convert.ToInt32(DDL_JobID.SelectItem.Value);
                int iSalaryTypeID = Convert.ToInt32(DDL_SalaryTypeID.SelectItem.Value);
                int iCanGoWorkStatus = Convert.ToInt32(DDL_CanGoWorkStatus.SelectItem.Value);
                bool blNeedRoom = rb_NeedRoom.SelectedValue == "1";

                int iWorkCityID = Convert.ToInt32(DDL_WorkCityID.SelectItem.Value);
                // Zero or a negative id means no city was chosen and is stored as -1; for example,
                // 0 becomes -1.
                if (iWorkCityID <= 0)
                {
                    iWorkCityID = -1;
                }

                int iCompanyTypeID = Convert.ToInt32(DDL_CompanyTypeID.SelectItem.Value);
                if (iCompanyTypeID <= 0)
                {
                    iCompanyTypeID = -1;
                }

                BrivaNor.BLL.Person.Resumes.Update(ResumeID, iJobtype, iTradeID, iJobID, iSalaryTypeID, iCanGoWorkStatus, blNeedRoom, iWorkCityID, iCompanyTypeID);
                // Redraws from the database before the confirmation alert, so the form shows what
                // was stored.
                FillData();

                Js.RichJsWindows(this, "求职简历已经保存");
            }
        }
        #endregion
    }
}
