/*
 * User control that loads one hunter post into form controls and saves edits back. The host page
 * sets PostID and CompanyPName in its own load, which runs before this control's load; both are
 * kept in ViewState so they survive postbacks. On first load IntCtrls sets up the selectors and
 * FillData fills them with the stored values. The save handler validates, blocks repeat clicks
 * with a 30-second cookie, formats the inputs, calls Posts.Update and then reloads the form.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.Hunter;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.Str;

namespace BrivaNor.Company.Hunter
{
    public partial class UC_PostEdit : System.Web.UI.UserControl
    {

        /// <summary>
        /// Kept in ViewState so the id set on first load is still there when the save button posts
        /// back; Convert.ToInt32 turns a missing entry into 0.
        /// </summary>
        public int PostID
        {
            get { return Convert.ToInt32(ViewState["PostID"]); }
            set { ViewState["PostID"] = value; }
        }
        public string CompanyPName
        {
            // Must be set before it is read: the ViewState entry is null until then, and calling
            // ToString on it throws.
            get { return ViewState["CompanyPName"].ToString(); }
            set { ViewState["CompanyPName"] = value; }
        }
        public string GoUrl
        {
            get { return ViewState["GoUrl"] == null ? null : ViewState["GoUrl"].ToString(); }
            set { ViewState["GoUrl"] = value; }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // IntCtrls runs first so the item lists and dictionary types are in place before
                // FillData selects the stored values.
                IntCtrls();
                FillData();
            }
        }

        private void FillData() { 
            System.Data.DataRow dr= BLL.Hunter.Posts.GetPost(this.PostID, BLL.Company.Account.GetCurrentUserUsername());
            // When GetPost returns null the controls keep their initial contents.
            if (dr != null)
            {
                // The id is shown with an LT prefix and padded to six digits: id 42 gives
                // LT000042.
                l_ID.Text="LT" + Convert.ToInt32(dr["id"]).ToString("000000");
                l_IsPast.Text=dr["ispast"].ToString();
                T_Postname.Text = dr["jobclass"].ToString();
                JobMan.Text = dr["jobman"].ToString();
                TextBox_Requirements.Text = dr["body1"].ToString();
                TextBox_Contacts.Text = dr["body2"].ToString(); 
                // Category and salary are matched on Value, while city, experience, education and
                // work nature are matched on Text, the same way the save handler reads each one
                // back.
                DDL_JobTree.SelectItem=new System.Web.UI.WebControls.ListItem()
                {
                    Value=dr["jobclassid"].ToString(),
                    Text = ""
                };
                DDL_WorkCity.SelectItem = new System.Web.UI.WebControls.ListItem()
                {
                    Value = "",
                    Text=dr["jobfrom"].ToString()
                };
                DDL_Salary.SelectItem =new System.Web.UI.WebControls.ListItem() { 
                    Value=dr["jobmoney"].ToString(),
                    Text = ""
                };
                DDL_WorkExperience.SelectItem = new System.Web.UI.WebControls.ListItem()
                {
                    Text = dr["jobyear"].ToString(),
                    Value = ""
                };
                DDL_Education.SelectItem = new System.Web.UI.WebControls.ListItem()
                {
                    Text = dr["jobxl"].ToString(),
                    Value = ""
                };
                DDL_JobType.SelectItem = new System.Web.UI.WebControls.ListItem()
                {
                    Text = dr["jobxz"].ToString(),
                    Value = ""
                };

            }
        }


        protected void btn_save_Click1(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (CheckInput())
            {
                // A HunterAdd cookie from a save in the last 30 seconds rejects this request;
                // otherwise one is issued, so a quick second click is refused.
                if (Request.Cookies["HunterAdd"] != null)
                {
                    Js.RichJsWindows(this, "请勿重复提交");
                    return;
                }
                else
                {
                    HttpCookie cookie = new HttpCookie("HunterAdd");
                    cookie.Expires = DateTime.Now.AddSeconds(30);
                    Response.Cookies.Add(cookie);
                }


                // CheckInput has confirmed that JobMan parses as an int; category and salary come
                // from the selected Value and the other choices from the selected Text.
                int CategoryID = Convert.ToInt32(DDL_JobTree.SelectItem.Value);
                string PostName = StrEncode.FormatStr(T_Postname.Text.Trim());
                string WorkCity = StrEncode.FormatStr(DDL_WorkCity.SelectItem.Text.Trim());
                string Experience = StrEncode.FormatStr(DDL_WorkExperience.SelectItem.Text.Trim());
                int Salary = Convert.ToInt32(DDL_Salary.SelectItem.Value.Trim());
                int RecruitNumber = Convert.ToInt32(JobMan.Text.Trim());
                string Education = StrEncode.FormatStr(DDL_Education.SelectItem.Text.Trim());
                string WorkNature = StrEncode.FormatStr(DDL_JobType.SelectItem.Text.Trim());
                string Requirements = StrEncode.FormatStr(TextBox_Requirements.Text);
                string Contacts = StrEncode.FormatStr(TextBox_Contacts.Text);
                string CompanyPName = BLL.Company.Account.GetCurrentUserUsername();
                // Describe is rebuilt on every save from the company's city plus a fixed phrase,
                // not taken from the form.
                string Describe = BLL.Company.Company.GetCompanyCity(CompanyPName) + "某大型企业";
                BLL.Hunter.Posts.Update(PostID, CompanyPName, CategoryID, PostName, WorkCity, Describe
                    , Experience, Salary, RecruitNumber, Education, WorkNature, Requirements, Contacts);
                Js.RichJsWindows(this, "猎头申请已经提交！请等待我们的回复！");
                // Re-reads the post so the form shows what was stored.
                FillData();

            }
        }


        private void IntCtrls()
        {
            // The four simple dropdowns take their items from dictionary types; the category and
            // city pickers are grouped pop-up selectors capped at three selected items each.
            DDL_Education.IntItems(DictionaryType.学历要求);
            DDL_JobType.IntItems(DictionaryType.工作性质);
            DDL_Salary.IntItems(DictionaryType.月薪要求);
            DDL_WorkExperience.IntItems(DictionaryType.工作年份要求);
            DDL_JobTree.ViewType = UC.Ctrls.PopDivSelecterViewType.Group;
            DDL_JobTree.MaxSelectedItemsNum = 3;
            DDL_JobTree.DictionaryType = DictionaryType.职位类别;
            DDL_WorkCity.ViewType = UC.Ctrls.PopDivSelecterViewType.Group;
            DDL_WorkCity.MaxSelectedItemsNum = 3;
            DDL_WorkCity.DictionaryType = DictionaryType.工作地区;
        }


        /// <summary>
        /// Checks run in form order and stop at the first failure, so only one alert appears; apart
        /// from the JobMan number, each check relies on the selector's own CheckInput.
        /// </summary>
        private bool CheckInput()
        {
            if (!DDL_JobTree.CheckInput)
            {
                Js.RichJsWindows(this, "请选择职位类别！");
                return false;
            }
            if (!DDL_WorkCity.CheckInput)
            {
                Js.RichJsWindows(this, "请选择工作地区！");
                return false;
            }
            if (!DDL_WorkExperience.CheckInput)
            {
                Js.RichJsWindows(this, "请选择工作经验！");
                return false;
            }
            if (!DDL_Salary.CheckInput)
            {
                Js.RichJsWindows(this, "请选择月薪！");
                return false;
            }
            if (!DDL_Education.CheckInput)
            {
                Js.RichJsWindows(this, "请选择最低学历！");
                return false;
            }
            if (!DDL_JobType.CheckInput)
            {
                Js.RichJsWindows(this, "请选择工作性质！");
                return false;
            }
            int recruitNumber;
            if (!int.TryParse(JobMan.Text.Trim(), out recruitNumber))
            {
                Js.RichJsWindows(this, "请填写正确的招聘人数！");
                return false;
            }
            

            return true;
        }
    }
}
