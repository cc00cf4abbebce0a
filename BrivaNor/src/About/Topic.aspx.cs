/*
 * Maps the Action query value to one PageAbout column and a heading stored in _title, then reads
 * that column from the first row into Content. A missing, empty or unrecognised Action falls back
 * to the AboutMe column.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.DAL.Basic;

namespace BrivaNor.About
{
    public partial class Topic : System.Web.UI.Page
    {
        public string s_style;
        public string _wheresql;
        public string _title, Content;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Action is trimmed, so " Service " still matches. The switch cases compare
            // case-sensitively, so "service" falls to the default.
            string UrlAction = string.IsNullOrEmpty(Request.QueryString["Action"]) ? "" : Request.QueryString["Action"].ToString().Trim();
            switch (UrlAction)
            {
                case "AboutMe":
                    // Each column name keeps a space on both sides because it is joined directly
                    // between "select" and "from" in the query below.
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
                default: //默认关于我们列
                    _wheresql = " AboutMe ";
                    _title = "关于我们";
                    break;
            }

            // The query text is always one of five fixed strings. For example, Action=Service
            // gives "select Service from PageAbout". Content stays null when the table has no
            // rows.
            DataTable dt = DbHelper.ExecuteTable("select" + _wheresql + "from PageAbout");
            if (dt.Rows.Count > 0)
            {
                Content = dt.Rows[0][0].ToString();
            }
        }
    }
}
