/*
 * Edits the homepage service entries. On a first load with action=write, it updates each posted
 * id, title and url through the indexservice object and answers with JSON; every first load binds
 * all indexservice rows to the repeater.
 */
using System;
using System.Data;

namespace BrivaNor.Admin
{
    public partial class indexservicePage : Class1
    {
        Code.Admin CA = new Code.Admin();
        Code.indexservice service=new Code.indexservice();
        private string session;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"].Values["name"];
            if (!IsPostBack)
            {
                if (q("action") == "write")
                {
                    // The three arrays are matched by position, so they must be posted in the same
                    // order, and a shorter title or url array throws.
                    string[] Id = Request["id[]"].Split(',');
                    string[] title = Request.Params.GetValues("title[]");
                    string[] url = Request.Params.GetValues("url[]");
                    for (int i = 0; i < Id.Length; i++)
                    {
                        service.title = MyFormatstr(title[i].Trim());
                        service.url = MyFormatstr(url[i].Trim());
                        // int.Parse throws on a non-numeric id, unlike the ToId helpers of the
                        // other pages.
                        service.id = int.Parse(Id[i]);
                        service.Update();
                    }

                    JsonWrite(0, "success");
                }
                Manage_discuss.DataSource = Code.DbHelper.ExecuteTable(CommandType.Text, "select * from indexservice", null);
                Page.DataBind();
            }
        }
    }
}
