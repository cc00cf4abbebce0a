using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using BrivaNor.BLL;
using BrivaNor.Code;

namespace BrivaNor.Admin.Company
{
    public partial class GuestBook : Class1
    {
        string _check;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.AdminLogin();
            _check = Request["Checkbox"];
            if (!IsPostBack)
            {
                if (q("Action") == "Del")
                {
                    this.MysqlExecute("delete from GuestBook where id = " + Convert.ToInt32(q("id")) + "");

                }

                int PageSize = 30;
                int PageCount, RecordCount;
                int currentPage = Convert.ToInt32(Request.QueryString["Page"]);
                ManageGuest.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "GuestBook", "id", "id desc", currentPage, PageSize, out RecordCount, out PageCount);
                ManageGuest.DataBind();
                pading.InnerHtml = ClassLibrary1.Paginator.Pagination(currentPage, PageCount, RecordCount);
            }
        }

        private static string IdList(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return string.Join(",", value.Split(',').Select(v => v.Trim()).Where(v => { int n; return int.TryParse(v, out n); }));
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (_check != null)
            {
                this.MysqlExecute("delete from GuestBook where id in (" + IdList(_check) + ")");
                JsWindows("删除成功", "GuestBook.aspx");
            }

        }
    }
}
