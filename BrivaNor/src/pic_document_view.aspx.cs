/*
 * Binds the hunter_manage row whose id matches the id query value to the show repeater and to the
 * page's other binding expressions.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;


namespace BrivaNor
{
    public class hunterzl : Class1
    {
        public string s_style;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected System.Web.UI.WebControls.Repeater show;
        protected ascx_PageFooter PageFooter;
        BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();
        protected void Page_Load(object sender, EventArgs e)
        {
            HHLimit.Model_Time.StartTime = System.DateTime.Now;
            s_style = UI.default_style;
            string session = q("id");
            int showId;
            // A missing or non-numeric id becomes 0, so the query runs as "id=0".
            int.TryParse(session, out showId);
            show.DataSource = MyDataSet("select * from hunter_manage where id="+ showId +"", "tb1").Tables[0].DefaultView;
            // Page.DataBind binds the whole page, including the repeater and any expressions that
            // read s_style.
            Page.DataBind();
        }
    }
}
