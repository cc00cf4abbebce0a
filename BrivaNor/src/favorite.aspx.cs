/*
 * Shows a logged-in company the person entries it saved as favorites, 30 per page, and deletes one
 * entry when Action is Del. The company name comes from the qyUser cookie and scopes both the list
 * query and the delete.
 */
namespace BrivaNor
{
    using ClassLibrary1;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web.UI.WebControls;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class Company_favorite : Class1
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected BrivaNor.Company.LeftDH LeftPage;
        protected System.Web.UI.WebControls.Repeater RP1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl paging;
        protected ascx_PageFooter PageFooter;

        private string qy_User;
        
        protected void Page_Load(object sender, EventArgs e)
        {


            MyqyLogin();

            qy_User = Server.UrlDecode(Request.Cookies["qyUser"].Values["name"]);

            SqlDataReader N_Read = MyDataReader("select * from [Company_Basemeans] where pname='" + (qy_User ?? "").Replace("'", "''") + "'");
            if (!N_Read.Read())
            {
                // Response.Write does not stop the request, so the rest of Page_Load still runs
                // after this script is written.
                Response.Write("<script>alert('请填写完整您的基本资料！');window.location='reg_Basemeans.aspx'</script>");
            }
            MyCloseConn();

            DataSet ds = new DataSet();

            string SessName = (qy_User ?? "").Replace("'", "''");
            int PageSize = 30;
            int iPageCount;
            int iRecordCount;
            int PageIndex = Convert.ToInt32(Request.QueryString["Page"]);
            // Only rows saved by this company with whosend 'Companyfavorite' are listed, in
            // ascending id order.
            RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "Person_YPmanage", "CompanySessName='" + SessName + "' and whosend='Companyfavorite'", "id", "id", PageIndex, PageSize, out iRecordCount, out iPageCount);
            RP1.DataBind();
            paging.InnerHtml = Paginator.Pagination(PageIndex, iPageCount, iRecordCount);

            string Action = q("Action");

            if (Action == "Del")
            {
                int id;
                // A non-numeric id skips the delete but still redirects.
                if (int.TryParse(q("id"), out id))
                {
                    // The company and whosend conditions mean only this company's favorite rows
                    // can be deleted.
                    MysqlExecute("delete from [Person_YPmanage] where id=" + id + " and CompanySessName='" + SessName + "' and whosend='Companyfavorite'");
                }
                // The list was bound before the delete, so the redirect reloads it without the
                // removed entry.
                Response.Redirect("favorite.aspx");
            }

        }
    }
}
