/*
 * Builds an employer's headhunting-request form and stores each accepted request. On first load
 * the dropdowns are filled from dictionaries, and the two pop-up selectors are set up for job
 * category and city. On save, the code first checks that every selector has a choice. It then
 * refuses the post if a "HunterAdd" cookie from the last 30 seconds is present, and otherwise sets
 * that cookie and reads and formats the fields. Finally it builds a description from the
 * employer's city, passes everything to Posts.Add and clears the free-text boxes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BrivaNor.UC.Ctrls;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.Company;

namespace BrivaNor.Company.Hunter
{
public class UC_PostAdd : System.Web.UI.UserControl
{
    public BrivaNor.UC.Ctrls.PopDivSelecter DDL_JobTree;
    protected System.Web.UI.WebControls.TextBox T_Postname;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    public BrivaNor.UC.Ctrls.PopDivSelecter DDL_WorkCity;
    protected System.Web.UI.WebControls.TextBox JobMan;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
    public BrivaNor.UC.Ctrls.DropDownList DDL_WorkExperience;
    public BrivaNor.UC.Ctrls.DropDownList DDL_Salary;
    public BrivaNor.UC.Ctrls.DropDownList DDL_Education;
    public BrivaNor.UC.Ctrls.DropDownList DDL_JobType;
    protected System.Web.UI.WebControls.TextBox TextBox_Requirements;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
    protected System.Web.UI.WebControls.TextBox TextBox_Contacts;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
    protected System.Web.UI.WebControls.ImageButton btn_save;

    public string CompanyPName
    {
        get { return ViewState["CompanyPName"].ToString(); }
        set {ViewState["CompanyPName"]=value; }
    }
    /// <summary>
    /// Returns null instead of calling ToString on a missing entry when nothing has been stored;
    /// because the value sits in ViewState, it survives postbacks.
    /// </summary>
    public string GoUrl
    {
        get
        {
            if (ViewState["GoUrl"] == null)
            {
                return null;
            }
            else
            {
                return ViewState["GoUrl"].ToString();
            }
            
        }
        set { ViewState["GoUrl"] = value; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {

        // The lists are built only on the first request, so on postback the selections are read
        // against the items set up then.
        if (!IsPostBack)
        {
            IntCtrls();
        }

    }
    protected void btn_save_Click1(object sender, ImageClickEventArgs e)
    {
        // Validation runs before the cookie check, so a form with a missing choice neither sets
        // the cookie nor counts as a submission.
        if (CheckInput())
        {
            //防止重复提交添加
            if (Request.Cookies["HunterAdd"] == null)
            {
                //写入cookie
                HttpCookie aCookie = new HttpCookie("HunterAdd");
                // Only the cookie's presence matters; the browser drops it after 30 seconds. For
                // example, a save at 0 s sets it, a save at 20 s is refused, and a save at 31 s is
                // accepted.
                aCookie.Expires = DateTime.Now.AddSeconds(30);
                Response.Cookies.Add(aCookie);
            }
            else
            {
                Js.RichJsWindows(this, "请勿重复提交");
                // Returning here means nothing is read or stored for a refused submission.
                return;
            }

            // Job category and salary are stored by their numeric dictionary values, while city,
            // experience, education and job type are stored as their display text.
            int categoryid = Convert.ToInt32(DDL_JobTree.SelectItem.Value);
            string postname = StrEncode.FormatStr(T_Postname.Text.Trim());
            string workcity = StrEncode.FormatStr(DDL_WorkCity.SelectItem.Text.Trim());
            string workexperience = StrEncode.FormatStr(DDL_WorkExperience.SelectItem.Text.Trim());
            int salary = Convert.ToInt32(DDL_Salary.SelectItem.Value.Trim());
            // The headcount is typed text, so it must parse as an int for the request to be
            // stored.
            int jobman = Convert.ToInt32(JobMan.Text.Trim());
            string education = StrEncode.FormatStr(DDL_Education.SelectItem.Text.Trim());
            string jobtype = StrEncode.FormatStr(DDL_JobType.SelectItem.Text.Trim());
            // Unlike the other fields, requirements and contacts are not trimmed before
            // formatting.
            string requirements = StrEncode.FormatStr(TextBox_Requirements.Text);
            string contacts = StrEncode.FormatStr(TextBox_Contacts.Text);
            // The logged-in username is both the key for the city lookup and the owner passed to
            // Posts.Add.
            string username = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            //职位描述=公司城市+ 某大型企业
            string describe = BrivaNor.BLL.Company.Company.GetCompanyCity(username) + "某大型企业";

            BrivaNor.BLL.Hunter.Posts.Add(
                                        username,
                                        categoryid,
                                        postname,
                                        workcity,
                                        describe,
                                        workexperience,
                                        salary,
                                        jobman,
                                        education,
                                        jobtype,
                                        requirements,
                                        contacts
                                       );

            Js.RichJsWindows(this, "猎头申请已经提交！请等待我们的回复！");

            // Only the text boxes are cleared; the selectors and headcount keep their values, so
            // an immediate identical resubmission still meets the 30-second cookie.
            T_Postname.Text = "";
            TextBox_Contacts.Text = "";
            TextBox_Requirements.Text = "";
        }
    }
    private void IntCtrls()
    {
        //初始化学历
        DDL_Education.IntItems(DictionaryType.学历);
        //初始化职位类型
        DDL_JobType.IntItems(DictionaryType.招聘类型);
        //初始化月薪范围
        DDL_Salary.IntItems(DictionaryType.薪金范围);
        //初始化工作经验
        DDL_WorkExperience.IntItems(DictionaryType.工作经验);
        // Both pop-up selectors use the grouped view and allow up to three choices each.
        DDL_JobTree.ViewType = PopDivSelecterViewType.Group;
        DDL_JobTree.MaxSelectedItemsNum = 3;
        DDL_JobTree.DictionaryType = DictionaryType.职位分类树;

        DDL_WorkCity.ViewType = PopDivSelecterViewType.Group;
        DDL_WorkCity.MaxSelectedItemsNum = 3;
        DDL_WorkCity.DictionaryType = DictionaryType.城市分类;
    }
    /// <summary>
    /// Checks run in a fixed order and stop at the first missing choice, so the user sees one alert
    /// per postback; the headcount must parse as an int, and the other text boxes are left to their RequiredFieldValidators.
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
        int jobmanCount;
        if (!int.TryParse(JobMan.Text.Trim(), out jobmanCount))
        {
            Js.RichJsWindows(this, "请输入正确的招聘人数！");
            return false;
        }
        return true;
    }
    
}
}
