/*
 * Binds every EducationType row to a repeater on first load. When q("action") is "edit", it
 * updates the name and integral columns from posted arrays in one batch, then writes 1 and ends
 * the response.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor
{
    /// <summary>
    /// 学历层次管理
    /// </summary>
    public partial class Education : BasePage
	{
        Code.Admin CA = new Code.Admin();
		string session;        
		protected void Page_Load(object sender, EventArgs e)
		{
            AdminLogin();
            if (q("action") == "edit")
            {
                // The arrays are matched by index and the loop runs over id, so name and integral
                // need at least as many entries; integral keeps empty entries so its positions
                // line up with id.
                string[] name = Request.Params.GetValues("eduname[]");
                string[] integral = Request["eduint[]"].Split(new string[] { "," }, StringSplitOptions.None);
                string[] id = Request["id[]"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                string sqlText = null;
                for (int i = 0; i < id.Length; i++)
                {
                    sqlText = sqlText + "update EducationType set name='" + MyFormatstr(name[i]) + "', integral='" + MyFormatstr(integral[i]) + "' where id=" + Convert.ToInt32(id[i]) + ";";
                }
                Code.DbHelper.ExecuteNonQuery(CommandType.Text, sqlText, null);
                Response.Write(1);
                Response.End();
            }
            if (!IsPostBack)
            {
                DataTable dt = MyDataSet("select * from EducationType", "tb").Tables[0];
                eduRP.DataSource = dt;
                eduRP.DataBind();
            }
           
		}
	}
}
