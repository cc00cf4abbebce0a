namespace BrivaNor.Admin
{
    // 后台登录页（/Admin/Admin_Index.aspx，代码在Admin_Index.aspx.cs）
    public partial class Admin_Index
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow manageIP;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow manageIP2;

        /// <summary>
        /// 登录管理员的管理地区（显示页面时用）
        /// </summary>
        public string casAddressID;

        /// <summary>
        /// 进入后台登录页时退出前台的个人、企业、学校登录
        /// </summary>
        public void SignOut()
        {
            BrivaNor.BLL.Person.Account.SignOut();
            BrivaNor.BLL.Company.Account.SignOut();
            BrivaNor.BLL.School.Account.SignOut();
        }
    }
}
