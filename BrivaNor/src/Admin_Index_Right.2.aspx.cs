/*
 * On every request, including postbacks, the admin dashboard runs six COUNT queries. It stores the
 * results in public int fields for pending persons, companies and friend links.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.Code;


namespace BrivaNor
{
    public partial class Admin_Admin_Index_Right : Class1
    {
        public int Person_Vip;
        public int Person_yx;
        public int Company_sh;
        public int Company_tj;
        public int Company_pic;
        public int lj_n;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            // This throws if the AdminUser cookie is absent.
            Label1.Text = Request.Cookies["AdminUser"].Values["name"];

            // The direct int cast works because COUNT returns a SQL int. The status value is
            // concatenated into the query text, so this runs as "status=1".
            Person_Vip = (int)DbHelper.ExecuteScalar(CommandType.Text, "select  COUNT(id) from Person_Basemeans where status=" + 1 + "", null);
            Person_yx = (int)DbHelper.ExecuteScalar(CommandType.Text, "select  COUNT(id) from willjob where status=" + 1 + "", null);
            Company_sh = (int)DbHelper.ExecuteScalar(CommandType.Text, "select  COUNT(id) from Company_Basemeans where isPast=" + 0 + "", null);
            Company_tj = (int)DbHelper.ExecuteScalar(CommandType.Text, "select  COUNT(id) from Company_Basemeans where famous = " + 1 + "", null);
            Company_pic = (int)DbHelper.ExecuteScalar(CommandType.Text, "select  COUNT(id) from Company_Basemeans where piczp = " + 1 + "", null);
            // Friend sites are matched by the literal status text, so the count depends on that
            // exact string.
            lj_n = (int)DbHelper.ExecuteScalar(CommandType.Text, "select  COUNT(id) from FriendSite where PageOk = '未通过审核'", null);
        }
    }
}
