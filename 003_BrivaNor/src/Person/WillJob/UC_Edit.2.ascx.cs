using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.Common;
using BrivaNor.Model.Person.Resume.Enums;
using System.Data;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.Code;



namespace BrivaNor.Person.WillJob
{
    public partial class UC_Edit : System.Web.UI.UserControl
    {
        Class1 c1 = new Class1();

        public DataRow drow;

        public bool AdminModel
        {
            set { ViewState["AdminModel"] = value; }
            get
            {
                if (ViewState["AdminModel"] == null)
                {
                    return false;
                }

                return Convert.ToBoolean(ViewState["AdminModel"]);
            }
        }

        public int ResumeID
        {
            set { ViewState["ResumeID"] = value; }
            get
            {
                return Convert.ToInt32(ViewState["ResumeID"]);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                FillData();
                
            }
        }

        //开始配置控件
        private void IntCtrls()
        {
            l_ID.Text = ResumeID.ToString();
            DDL_WorkCityID.BlankItemText = "-请选择-";
            DDL_WorkCityID.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Group;
            DDL_WorkCityID.MaxSelectedItemsNum = 5;
            DDL_WorkCityID.DictionaryType  = DictionaryType.From;

            DDL_TradeID.BlankItemText = "-请选择-";
            DDL_TradeID.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Flat;
            DDL_TradeID.MaxSelectedItemsNum = 5;
            DDL_TradeID.DictionaryType = DictionaryType.Trade;

            DDL_Jobtype.IntItems(DictionaryType.JobTag);
            DDL_SalaryTypeID.IntItems(DictionaryType.WorkSalary);
            DDL_CompanyTypeID.IntItems(DictionaryType.CompanyType);
            DDL_CanGoWorkStatus.IntItems(DictionaryType.CanGoWorkStatus);
        }

        /// <summary>
        /// 填充数据到控件
        /// </summary>
        private void FillData()
        {
            if (ResumeID > 0)
            {
                IntCtrls();

                DataRow  drow = this.drow = Resumes.Get(ResumeID);

                //不是管理员模式则检查权限
                if (!AdminModel)
                {
                  
                    string pname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
                    
                    if (drow["pname"].ToString() != pname)
                    {
                        Js.JsWindows("简历不存在！", "/person");
                        Response.End();
                    }
                }

                l_AddTime.Text = drow["AddTime"].ToString();
                l_LatestUpdate.Text = drow["LatestUpdate"].ToString();

                bool IsDefault = Convert.ToBoolean(drow["DefaultResume"]);

                if (IsDefault)
                {
                    btn_set_default_resume.Visible = false;
                    l_DefaultResume.Text = "默认简历";
                }
                
                else
                {
                    l_DefaultResume.Text = "不是默认简历";
                    btn_set_default_resume.Visible = true;
                }

                bool IsStop = Convert.ToBoolean(drow["IsStop"]);

                btn_cancel_stop.Visible = false;
                btn_stop.Visible = false;

                if (IsStop)
                {
                    l_IsStop.Text = "暂停发布";
                    btn_cancel_stop.Visible = true;
                }
                else
                {
                    l_IsStop.Text = "发布中";
                    btn_stop.Visible = true;
                }

                ResumeStatus Status =(ResumeStatus)Convert.ToInt32(drow["Status"]);

                btn_apply_recommand.Visible = false;
                btn_cancel_apply_recommand.Visible = false;
                btn_cancel_recommand.Visible = false;

                l_Status.Text = EnumHelper.GetEnumDescription(Status);

                switch (Status)
                {
                    case ResumeStatus.Normal:

                        btn_apply_recommand.Visible = true;
                        break;
                    case ResumeStatus.ApplyRecommand:
                        btn_cancel_apply_recommand.Visible = true;
                        break;
                    case ResumeStatus.Recommand:
                        btn_cancel_recommand.Visible = true;
                        break;

                }

                //填充控件数据

                DDL_Jobtype.SelectItem = new System.Web.UI.WebControls.ListItem { Text = "", Value = drow["Jobtype"].ToString() };
                DDL_WorkCityID.SelectItem = new System.Web.UI.WebControls.ListItem { Text = publicClass.From_IDtoChinese(drow["WorkCityID"].ToString()), Value = drow["WorkCityID"].ToString() };
                DDL_TradeID.SelectItem = new System.Web.UI.WebControls.ListItem { Text = publicClass.Trade_IDtoChinese(drow["TradeID"].ToString()), Value = drow["TradeID"].ToString() };
                DDL_SalaryTypeID.SelectItem = new System.Web.UI.WebControls.ListItem { Text = "", Value = drow["SalaryTypeID"].ToString() };
                DDL_CompanyTypeID.SelectItem = new System.Web.UI.WebControls.ListItem { Text = "", Value = drow["CompanyTypeID"].ToString() };
                DDL_CanGoWorkStatus.SelectItem = new System.Web.UI.WebControls.ListItem { Text = "", Value = drow["CanGoWorkStatus"].ToString() };

                if (Convert.ToBoolean(drow["NeedRoom"]))
                {
                    rb_NeedRoom.SelectedValue = "1";

                }
                else
                {
                    rb_NeedRoom.SelectedValue = "0";
                }
            }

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
            if (string.IsNullOrEmpty(DDL_CanGoWorkStatus.SelectItem.Value))
            {
                Js.RichJsWindows(this, "请选择离职所需时间！");
                return false;
            }
            return true;
        }

        protected void btn_cancel_stop_Click(object sender, EventArgs e)
        {
            try
            {
                Resumes.ChangeStopStatus(this.ResumeID, false);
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
                Resumes.ChangeStopStatus(this.ResumeID, true);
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
                Resumes.ChangeStatus(this.ResumeID, ResumeStatus.ApplyRecommand);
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
                Resumes.ChangeStatus(this.ResumeID, ResumeStatus.Normal);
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
                Resumes.ChangeStatus(this.ResumeID, ResumeStatus.Normal);
                FillData();
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "取消推荐失败！");
            }
        }

        protected void btn_set_default_resume_Click(object sender, EventArgs e)
        {
            try
            {
                string pname = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();

                Resumes.SetDefaultResume(this.ResumeID, pname);
                FillData();
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "设为默认简历失败！");
            }
        }

        protected void btn_save_Click(object sender, ImageClickEventArgs e)
        {
            if (CheckInput())
            {
                int Jobtype = Convert.ToInt32(DDL_Jobtype.SelectItem.Value);
                string TradeID = DDL_TradeID.SelectItem.Value;
                string JobID = c1.F("joblist");
                int SalaryTypeID = Convert.ToInt32(DDL_SalaryTypeID.SelectItem.Value);
                int CanGoWorkStatus = Convert.ToInt32(DDL_CanGoWorkStatus.SelectItem.Value);
                bool NeedRoom = rb_NeedRoom.SelectedValue == "1" ? true : false;
                string WorkCityID = DDL_WorkCityID.SelectItem.Value;
                int CompanyTypeID =  Convert.ToInt32(DDL_CompanyTypeID.SelectItem.Value);
                if(CompanyTypeID <= 0)
                {
                    CompanyTypeID = -1;
                }
                
                Resumes.Update(this.ResumeID, Jobtype, TradeID, JobID, SalaryTypeID, CanGoWorkStatus, NeedRoom, WorkCityID ,CompanyTypeID);

                FillData();

                Js.RichJsWindows(this, "求职简历已经保存");

            }

        }
    }
}
