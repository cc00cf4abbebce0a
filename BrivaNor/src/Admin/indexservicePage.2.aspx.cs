/*
 * Lets administrators edit the title and URL of indexservice rows. On a non-postback request,
 * action=write first saves the posted rows, and then the whole table is bound to the repeater.
 */
using System;
using System.Data;
using BrivaNor.Code;

/// <summary>
/// 推广页面
/// </summary>
namespace BrivaNor.Admin
{
    public class indexservicePage : Class1
    {
        private BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        private indexservice service = new indexservice();
        private string session;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater Manage_discuss;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"].Values["name"];
            if (!IsPostBack)
            {
                if (q("action") == "write")
                {
                    // Repeated id[] values come back from Request joined by commas, so splitting
                    // recovers them. Titles and URLs use GetValues so that commas inside them do
                    // not split entries.
                    string[] id = Request["id[]"].Split(',');
                    string[] title = Request.Params.GetValues("title[]");
                    string[] url = Request.Params.GetValues("url[]");
                    // Entries are matched by position, so title[] and url[] need at least as many
                    // values as id[]. The single service object is refilled before each Update.
                    for (int i = 0; i < id.Length; i++)
                    {
                        service.title =MyFormatstr(title[i].Trim());
                        service.url = MyFormatstr(url[i].Trim());
                        service.id = int.Parse(id[i]);
                        service.Update();
                    }
                    JsonWrite(0, "success");
                }
                string sql = "select * from indexservice";
                Manage_discuss.DataSource = DbHelper.ExecuteTable(CommandType.Text, sql);
                Page.DataBind();
            }

        }
    }
}
