namespace BrivaNor.CompanyHome
{
    public partial class Post
    {
        protected global::BrivaNor.UC.Common.Nav Nav1;
        protected global::System.Web.UI.WebControls.Image Image_VIP;
        protected global::System.Web.UI.WebControls.Image Image_Pass;
        protected global::System.Web.UI.WebControls.Label Label_Industry;
        protected global::System.Web.UI.WebControls.Label Label_Workernum;
        protected global::System.Web.UI.WebControls.Label Label_Type;
        protected global::System.Web.UI.WebControls.Label Label_CreateDate;
        protected global::System.Web.UI.WebControls.Label Label1_post_num;
        protected global::System.Web.UI.WebControls.Repeater Repeater_jobs;
        protected global::System.Web.UI.WebControls.Repeater Repeater_Post_Details;
        protected global::System.Web.UI.WebControls.TextBox t_GuestBook_Message;
        protected global::System.Web.UI.WebControls.ImageButton btn_write_notebook;
        protected global::System.Web.UI.WebControls.Repeater RandomPost;
    }
}
