/*
 * Picks one PageAbout column by the Action query value, then loads the text of its first row into
 * Content. It also sets a matching heading in _title for the markup.
 */
using System;
using System.Data;
using BrivaNor.DAL.Basic;

    namespace BrivaNor.About
    {
        public class Topic : System.Web.UI.Page
        {
            public string s_style;
            public string _wheresql;
            public string _title;
            public string Content;
            protected void Page_Load(object sender, EventArgs e)
            {
                // A null or empty Action becomes "", and any value outside the five names falls to
                // AboutMe; matching is case-sensitive after trimming.
                switch (string.IsNullOrEmpty(Request.QueryString["Action"])?"":Request.QueryString["Action"].ToString().Trim())
                {
                    case "AboutMe":
                        _wheresql = " " + "AboutMe" + " ";
                        _title = "关于我们";
                        break;
                    case "StateMent":
                        _wheresql = " " + "StateMent" + " ";
                        _title = "网站声明";
                        break;
                    case "Service":
                        _wheresql = " " + "Service" + " ";
                        _title = "企业服务";
                        break;
                    case "PageMap":
                        _wheresql = " " + "PageMap" + " ";
                        _title = "网站地图";
                        break;
                    case "Contace":
                        _wheresql = " " + "Contace" + " ";
                        _title = "联系我们";
                        break;
                    default:
                        _wheresql = " " + "AboutMe" + " ";
                        _title = "关于我们";
                        break;
                }
                // _wheresql carries its own spaces, so Action=Service builds "select Service from
                // PageAbout"; only the switch's fixed column names ever reach the SQL text.
                DataTable dt = DbHelper.ExecuteTable("select" + _wheresql + "from PageAbout");
                if (dt.Rows.Count>0)
                 {
                     // With no rows Content stays null, while _title is still set.
                     this.Content=dt.Rows[0][0].ToString();
                 }
            }
        }
    }
