namespace BrivaNor
{
    public partial class Admin_Hunter_Resume
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label Label_ID;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList_Status;
        protected global::System.Web.UI.WebControls.Label Label_AddDate;
        protected global::System.Web.UI.WebControls.Label Label_UpdateDate;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Name;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList_Sex;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList_Marriage;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Birthday;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Hometown;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox TextBox_NowCity;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList_Degree_Level_ID;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Specialty;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected global::System.Web.UI.WebControls.TextBox TextBox_NowPost;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList_WorkYear;
        protected global::System.Web.UI.WebControls.TextBox TextBox_DesireCity;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList_Desire_Salary_Level_ID;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList_DesirePost;
        protected global::System.Web.UI.WebControls.TextBox TextBox_DesirePostDescription;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Tel;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Mobile;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Email;
        protected global::System.Web.UI.WebControls.TextBox TextBox_GootAt;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Resume;
        protected global::System.Web.UI.WebControls.Button Button_Save;
        protected global::System.Web.UI.WebControls.Panel Panel_message;
        protected global::System.Web.UI.WebControls.Label Label_message;
    }
}
