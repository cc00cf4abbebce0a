namespace BrivaNor.M.Post
{
    public partial class Details
    {
        protected global::System.Web.UI.WebControls.Repeater Repeater_Post_Details;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox t_GuestBook_Message;
        protected global::System.Web.UI.WebControls.Button btn_write_notebook2;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::BrivaNor.M.PersonDH.UC.Job_List_Template Job_List_Template1;
    }
}
