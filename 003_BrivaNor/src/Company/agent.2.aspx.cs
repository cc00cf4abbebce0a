using System;
using System.Data;
using BrivaNor.Code;

namespace BrivaNor.Company
{
    public class agent : Class1
    {
        private string session;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater eduRP;
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            if (q("action") == "edit")
            {
                string[] name = Request["eduname[]"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries); 
                string[] buy = Request["buy[]"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                string[] get_fj = Request["get_fj[]"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                string[] get_fjover = Request["get_fjover[]"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                string[] id = Request["id[]"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                string sql = null;
                for (int i = 0; i < id.Length; i++)
                {
                    sql += "update agent set name='" + MyFormatstr(name[i]) + "', buy='" + MyFormatstr(buy[i]) + "', get_fj='" + MyFormatstr(get_fj[i]) + "', get_fjover='" + MyFormatstr(get_fjover[i]) + "' where id=" + int.Parse(id[i]) + ";";
                }
                DbHelper.ExecuteNonQuery(CommandType.Text, sql);
                Response.Write(1); Response.End();
            }

            if (!IsPostBack)
            {
                DataTable dt = MyDataSet("select * from agent", "tb").Tables[0];
                eduRP.DataSource = dt;
                eduRP.DataBind();
            }
        }
    }
}
