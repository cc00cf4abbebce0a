/*
 * Picks one text column of the PageAbout table from the Action query value, then exposes that text
 * and a page title through public fields that the markup reads. Page_Load records the start time
 * and chooses the column name and title in the switch. It then reads the first field of the first
 * row into Content.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor.About
{
    public class AboutMe : Class1
    {
        System.Data.SqlClient.SqlDataReader dr;
        public string s_style;
        BrivaNor.BLL.Config.UIConfig UIConfig1 = new BrivaNor.BLL.Config.UIConfig();
        public string _wheresql;
        public string _title;
        public string Content;
        protected HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected BrivaNor.ascx.AboutList List;
        protected ascx_PageFooter PageFooter;
        protected void Page_Load(object sender, EventArgs e)
        {
            HHLimit.Model_Time.StartTime = System.DateTime.Now;
            s_style = UIConfig1.default_style;
            // Action selects a column, not a row. For example, Action=Service runs "select Service
            // from PageAbout". A missing or unknown value falls back to the AboutMe column.
            switch (q("Action"))
            { 

                case "AboutMe":
                    // The spaces around the name let it be concatenated directly between "select"
                    // and "from".
                    _wheresql = " AboutMe ";
                    _title = "关于我们";
                    break;
                case "StateMent":
                    _wheresql = " StateMent ";
                    _title = "网站声明";
                    break;
                case "Service":
                    _wheresql = " Service ";
                    _title = "服务中心";
                    break;
                case "PageMap":
                    _wheresql = " PageMap ";
                    _title = "网站地图";
                    break;
                case "Contace":
                    _wheresql = " Contace ";
                    _title = "联系我们";
                    break;
                default:
                    _wheresql = " AboutMe ";
                    _title = "关于我们";
                    break;
            }
            dr = MyDataReader("select" + _wheresql + "from PageAbout");
            // Only the first row is read. If the table has no rows, Content stays null.
            if (dr.Read())
            {
                Content = dr[0].ToString();
            }
            dr.Close();
            dr.Dispose();
        }
    }
}    
