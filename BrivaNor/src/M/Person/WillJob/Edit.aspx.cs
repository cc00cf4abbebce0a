/*
 * Lets a signed-in seeker edit the job wishes of one résumé, chosen by the "id" query value, and
 * change whether it is published, recommended or the default. On first load the drop-down lists
 * are filled from dictionaries, and FillData copies the résumé row into them and into the status
 * labels, choosing which action buttons show. Every postback handler first confirms the résumé
 * belongs to the current user, writes one change through Resumes, then calls FillData again so the
 * labels and buttons match the stored row. Failures are reported as mobile alert messages instead
 * of reaching the page.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Person;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.Model.Person.Resume;
using BrivaNor.Model.Person.Resume.Enums;
using BrivaNor.Model.Company;
using BrivaNor.BLL.Dictionary;
using BrivaNor.BLL.CommonFunction.Data;

namespace BrivaNor.M.Person.WillJob
{
    using Account = BrivaNor.BLL.Person.Account;
    public class Edit : Class1 // System.Web.UI.Page
    {
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_Jobtype;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_SalaryTypeID;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_TradeID;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_JobID;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_CompanyTypeID;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_WorkCityID;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_NeedRoom;
        protected BrivaNor.M.UC.Ctrls.DropDownList DDL_CanGoWorkStatus;
        protected Label l_IsStop;
        protected Label l_Status;
        protected Label l_DefaultResume;
        protected Label l_AddTime;
        protected Label l_LatestUpdate;
        protected UpdateProgress UpdateProgress1;
        protected Button btn_add;
        /// <summary>
        /// Only one of btn_stop and btn_cancel_stop is visible at a time, and at most one of the
        /// three recommendation buttons; FillData sets this from the stored row.
        /// </summary>
        protected Button btn_cancel_stop;
        protected Button btn_stop;
        protected Button btn_apply_recommand;
        protected Button btn_cancel_apply_recommand;
        protected Button btn_cancel_recommand;
        protected Button btn_set_default_resume;

        /// <summary>
        /// Read from the query string on every access, so each postback acts on the résumé named in
        /// the URL. A missing id gives 0 through Convert.ToInt32, which FillData treats as nothing
        /// to load; a non-numeric id throws FormatException.
        /// </summary>
        public int ResumeID
        {
            get
            {
                return Convert.ToInt32(Request.QueryString["id"]);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, before any list is filled or any click
            // handler runs.
            Account.CheckLogin4Mobile();

            // Lists and values load only on the first request; on postback the controls keep the
            // posted selections, so the click handlers read what the user chose.
            if (!this.Page.IsPostBack)
            {
                //初始化控件
                IntCtrls();
                //填充数据...
                FillData();
            }
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        private void IntCtrls()
        {
            // Each list is filled from its dictionary type, and FillData later selects items by
            // the stored id values, so list values must be those dictionary ids.
            DDL_WorkCityID.IntItems(DictionaryType.Area);
            DDL_TradeID.IntItems(DictionaryType.Job_Trade);
            DDL_JobID.IntItems(DictionaryType.Job_Jobs);
            DDL_Jobtype.IntItems(DictionaryType.Job_WorkingNature);
            DDL_SalaryTypeID.IntItems(DictionaryType.Job_Salary);
            DDL_CompanyTypeID.IntItems(DictionaryType.Company_CompanyType);
            DDL_CanGoWorkStatus.IntItems(DictionaryType.Enum_RunWorkType);

            // The room list is built by hand, with "1" for provided and "0" for not provided, and
            // "0" preselected; FillData and btn_save_Click map the NeedRoom flag to and from these
            // two strings.
            List<ListItem> ds_hasNotHasRoom = new List<ListItem>();
            ds_hasNotHasRoom.Add(new ListItem()
            {
                Value = "1",
                Text = "提供"
            });
            ds_hasNotHasRoom.Add(new ListItem()
            {
                Value = "0",
                Text = "不提供",
                Selected = true
            });
            DDL_NeedRoom.IntItems(ds_hasNotHasRoom);
        }
        /// <summary>
        /// 填充数据...
        /// </summary>
        private void FillData()
        {
            // With an id of 0 or less nothing is loaded, and the controls keep the defaults from
            // IntCtrls.
            if (ResumeID > 0)
            {
                //初始化控件
                IntCtrls();
                //取得简历数据
                DataRow dr = Resumes.Get(this.ResumeID);

                // The row's pname column must equal the signed-in username; otherwise an alert
                // shows, the user is sent to /m/person, and no control is filled.
                string username = Account.GetCurrentUserUsername();
                if (dr == null || dr["pname"].ToString() != username)
                {
                    //跳转
                    Js.JsWindows4Mobile(this, "简历不存在！", "/m/person");
                    return;
                }

                this.l_AddTime.Text = dr["AddTime"].ToString();
                this.l_LatestUpdate.Text = dr["LatestUpdate"].ToString();

                //判断是否已经设置为默认简历
                bool isDefaultResume = Convert.ToBoolean(dr["DefaultResume"]);
                // The set-default button shows only when the résumé is not already the default, so
                // setting it again is never offered.
                if (isDefaultResume)
                {
                    btn_set_default_resume.Visible = false;
                    l_DefaultResume.Text = "默认简历";

                }
                else
                {
                    l_DefaultResume.Text = "不是默认简历";
                    btn_set_default_resume.Visible = true;
                }

                bool isStopStatus = Convert.ToBoolean(dr["IsStop"]);

                // Both publish buttons are hidden first, then exactly one is shown: a paused
                // résumé offers publishing again, and a published one offers pausing.
                btn_cancel_stop.Visible = false;
                btn_stop.Visible = false;
                if (isStopStatus)
                {
                    l_IsStop.Text = "暂停发布";
                    btn_cancel_stop.Visible = true;
                }
                else
                {
                    l_IsStop.Text = "发布中";
                    btn_stop.Visible = true;
                }

                // The stored integer is cast to ResumeStatus, and the label shows that enum
                // value's description.
                ResumeStatus status = (ResumeStatus)Convert.ToInt32(dr["Status"]);
                // All three recommendation buttons are hidden first, so a status outside the three
                // cases leaves none visible; for example, Pending shows only the button that
                // withdraws the application.
                btn_apply_recommand.Visible = false;
                btn_cancel_apply_recommand.Visible = false;
                btn_cancel_recommand.Visible = false;
                l_Status.Text = EnumHelper.GetEnumDescription(status);
                switch (status)
                {
                    case ResumeStatus.Unshelve:
                        btn_apply_recommand.Visible = true;
                        break;
                    case ResumeStatus.Pending:
                        btn_cancel_apply_recommand.Visible = true;
                        break;
                    case ResumeStatus.Shelve:
                        btn_cancel_recommand.Visible = true;
                        break;
                    default:
                        break;
                }



                // Each SelectItem gets an empty Text and only the stored Value, so the list item
                // is matched by value; for example, a JobID of 12 selects the item whose value is
                // "12".
                DDL_Jobtype.SelectItem = new ListItem()
                {
                    Text = "",
                    Value = dr["Jobtype"].ToString()
                };
                DDL_WorkCityID.SelectItem = new ListItem()
                {
                    Text = "",
                    Value = dr["WorkCityID"].ToString()
                };
                DDL_TradeID.SelectItem = new ListItem()
                {
                    Text = "",
                    Value = dr["TradeID"].ToString()
                };
                DDL_JobID.SelectItem = new ListItem()
                {
                    Text = "",
                    Value = dr["JobID"].ToString()
                };
                DDL_SalaryTypeID.SelectItem = new ListItem()
                {
                    Text = "",
                    Value = dr["SalaryTypeID"].ToString()
                };
                DDL_CompanyTypeID.SelectItem = new ListItem()
                {
                    Text = "",
                    Value = dr["CompanyTypeID"].ToString()
                };
                DDL_CanGoWorkStatus.SelectItem = new ListItem()
                {
                    Text = "",
                    Value = dr["CanGoWorkStatus"].ToString()
                };

                // A true NeedRoom selects "1" ("提供") and false selects "0", matching the two items
                // built in IntCtrls.
                DDL_NeedRoom.SelectItem = new ListItem()
                {
                    Text = "",
                    Value = Convert.ToBoolean(dr["NeedRoom"]) ? "1" : "0"
                };
            }
        }
        /// <summary>
        /// 检查简历是否属于当前用户
        /// </summary>
        private bool IsOwnResume()
        {
            // The row is loaded again on each postback instead of relying on earlier page state,
            // so the id in the current URL is what gets checked. A missing row or a different
            // owner shows the alert and redirect, and callers must stop when this returns false.
            DataRow dr = Resumes.Get(this.ResumeID);
            if (dr == null || dr["pname"].ToString() != Account.GetCurrentUserUsername())
            {
                Js.JsWindows4Mobile(this, "简历不存在！", "/m/person");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查输入
        /// </summary>
        /// <returns></returns>
        private bool CheckInput()
        {
            // Checks stop at the first empty required field, so only one message shows per
            // attempt. Work city, company type and the room choice are not required.
            if (string.IsNullOrEmpty(DDL_Jobtype.SelectItem.Value))
            {
                Js.JsWindows4Mobile(this, "请选择工作性质！");
                return false;
            }

            if (string.IsNullOrEmpty(DDL_SalaryTypeID.SelectItem.Value))
            {
                Js.JsWindows4Mobile(this, "请填写期望薪资！");
                return false;
            }

            if (string.IsNullOrEmpty(DDL_TradeID.SelectItem.Value))
            {
                Js.JsWindows4Mobile(this, "请选择工作行业！");
                return false;
            }

            if (string.IsNullOrEmpty(DDL_JobID.SelectItem.Value))
            {
                Js.JsWindows4Mobile(this, "请选择期望职位！");
                return false;
            }

            if (string.IsNullOrEmpty(DDL_CanGoWorkStatus.SelectItem.Value))
            {
                Js.JsWindows4Mobile(this, "请选择离职所需时间！");
                return false;
            }

            return true;
        }
        protected void btn_save_Click(object sender, EventArgs e)
        {
            // Ownership is checked before validation, so nothing is saved to a résumé the user
            // does not own.
            if (!IsOwnResume())
            {
                return;
            }
            if (CheckInput())
            {
                int jobType = Convert.ToInt32(DDL_Jobtype.SelectItem.Value);

                int tradeId = Convert.ToInt32(DDL_TradeID.SelectItem.Value);
                int jobId = Convert.ToInt32(DDL_JobID.SelectItem.Value);
                int salaryTypeId = Convert.ToInt32(DDL_SalaryTypeID.SelectItem.Value);
                int canGoWorkStatus = Convert.ToInt32(DDL_CanGoWorkStatus.SelectItem.Value);
                // Any value other than "1" counts as not needing a room.
                bool isNeedRoom = DDL_NeedRoom.SelectItem.Value == "1" ? true : false;

                // Work city and company type are optional: a blank value, or "-1" after trimming,
                // leaves -1 to pass to Update; for example, "-1" gives -1 and "35" gives 35.
                int hopeWorkAreaId = -1;
                if (
                    (DDL_WorkCityID.SelectItem.Value.Trim() != "") &&
                    (DDL_WorkCityID.SelectItem.Value.Trim() != "-1"))
                {
                    hopeWorkAreaId = Convert.ToInt32(DDL_WorkCityID.SelectItem.Value);
                }

                int cmpTypeId = -1;
                if ((DDL_CompanyTypeID.SelectItem.Value.Trim() != "") && (DDL_CompanyTypeID.SelectItem.Value.Trim() != "-1"))
                {
                    cmpTypeId = Convert.ToInt32(DDL_CompanyTypeID.SelectItem.Value);
                }

                //更新简历数据
                Resumes.Update(this.ResumeID,
                    jobType, tradeId, jobId, salaryTypeId, canGoWorkStatus, isNeedRoom, hopeWorkAreaId, cmpTypeId);

                //填充数据...
                FillData();

                //显示操作成功！
                Js.JsWindows4Mobile(this, "求职简历已经保存");
            }
        }
        /// <summary>
        /// Clears the paused flag so the résumé is published again, and after FillData the pause
        /// button replaces this one. An exception from either the ownership check or the update
        /// ends in the failure alert.
        /// </summary>
        protected void btn_cancel_stop_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsOwnResume())
                {
                    return;
                }
                //更新简历暂停状态
                Resumes.ChangeStopStatus(this.ResumeID, false);
                //填充数据...
                FillData();
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "发布简历失败！");
            }
        }
        /// <summary>
        /// Sets the paused flag, following the same check, update and refresh order as publishing.
        /// </summary>
        protected void btn_stop_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsOwnResume())
                {
                    return;
                }
                //更新简历暂停状态
                Resumes.ChangeStopStatus(this.ResumeID, true);
                //填充数据...
                FillData();
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "暂停简历失败！");
            }
        }
        /// <summary>
        /// Moves an Unshelve résumé to Pending; after the refresh, only the button that withdraws
        /// the application shows.
        /// </summary>
        protected void btn_apply_recommand_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsOwnResume())
                {
                    return;
                }
                //更新简历状态
                Resumes.ChangeStatus(this.ResumeID, ResumeStatus.Pending);
                //填充数据...
                FillData();
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "申请推荐失败！");
            }
        }
        /// <summary>
        /// Returns a Pending résumé to Unshelve, which brings back the apply button.
        /// </summary>
        protected void btn_cancel_apply_recommand_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsOwnResume())
                {
                    return;
                }
                //更新简历状态
                Resumes.ChangeStatus(this.ResumeID, ResumeStatus.Unshelve);
                //填充数据...
                FillData();
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "取消申请推荐失败！");
            }
        }
        /// <summary>
        /// Moves a Shelve résumé to Unshelve, the same target as withdrawing an application, so
        /// both paths end with the apply button showing.
        /// </summary>
        protected void btn_cancel_recommand_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsOwnResume())
                {
                    return;
                }
                //更新简历状态
                Resumes.ChangeStatus(this.ResumeID, ResumeStatus.Unshelve);
                //填充数据...
                FillData();
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "取消推荐失败！");
            }
        }
        /// <summary>
        /// The username passed along with the id is the same one that IsOwnResume just matched
        /// against the row's pname.
        /// </summary>
        protected void btn_set_default_resume_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsOwnResume())
                {
                    return;
                }
                string pname = Account.GetCurrentUserUsername();
                Resumes.SetDefaultResume(this.ResumeID, pname);

                //填充数据...
                FillData();
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "设为默认简历失败！");
            }
        }
    }
}
