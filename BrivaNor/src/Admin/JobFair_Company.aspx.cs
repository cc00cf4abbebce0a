/*
 * Lists the company entries of one job fair, twenty per page, and deletes the entries the admin
 * checks. The fair comes from the id query value and the page number from Page.
 * ClassLibrary1.Paginator supplies both the rows and the paging links.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Security.Cryptography;
using ClassLibrary1;
using BrivaNor.Code;
using BrivaNor.Admin;
namespace BrivaNor.Admin
{
    public partial class JobFair_Company : Class1
    {
       
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        String session;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Repeater RP1;
        protected Button Button2;
        protected HtmlGenericControl paging;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"]["name"];
            if (CA.Exists_Purview(session, "zhLook"))
            {
                NoPurview();
                return;
            }



            int MyCount = 20;

            // Convert.ToInt32 turns a missing Page value into 0 and throws FormatException on a
            // non-numeric one.
            int GetPage = Convert.ToInt32(Request.QueryString["Page"]);
         
            int pagerecords;
            int pageindex;
            int ccid;
            int.TryParse(q("id"), out ccid);
            // The filter is built from the parsed integer ccid, so a missing or invalid id lists
            // the entries with ccid 0.
            RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "JobFair_Company", "ccid='"+ccid+"'", "id", "id desc", GetPage, MyCount, out pagerecords, out pageindex);
            RP1.DataBind();
            paging.InnerHtml = ClassLibrary1.Paginator.wzPagination(GetPage, pageindex, pagerecords);

        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "zhDel"))
            {
                NoPurview();
                return;
            }
            // Each checked value is parsed to an integer and bad values become 0, so "3, x,7"
            // becomes "3,0,7" and the IN list holds only numbers.
            string ids = String.Join(",", Array.ConvertAll((Request["checkbox"] ?? "").Split(','), s => { int n; int.TryParse(s.Trim(), out n); return n.ToString(); }));
            MysqlExecute("delete from JobFair where id in (" + ids + ")");
            JsWindows("删除成功", "JobFair_Company.aspx");
        }
    }
}
