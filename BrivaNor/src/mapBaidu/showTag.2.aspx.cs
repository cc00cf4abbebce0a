/*
 * Returns a script fragment instead of a page for the map job search. It reads a bounding box, map
 * centre and search filters from the query string, then fetches up to 50 matching posts inside the
 * box. It writes calls to client functions that clear the map and place one marker per post, then
 * ends the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Text;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.Model.Company.Post.Enums;
using BrivaNor.Model.Company.Post.Model;

namespace BrivaNor.mapBaidu
{
    public partial class showTag : System.Web.UI.Page
    {
        public double cenx;
        public double ceny;
        public double cenz;
        public SqlDataReader MyReader;
        protected void Page_Load(object sender, EventArgs e)
        {
            double minX = string.IsNullOrEmpty(Request.QueryString["minX"]) ? 83.035472 : Convert.ToDouble(Request.QueryString["minX"]);
            double maxX = string.IsNullOrEmpty(Request.QueryString["maxX"]) ? 154.269806 : Convert.ToDouble(Request.QueryString["maxX"]);
            double minY = string.IsNullOrEmpty(Request.QueryString["minY"]) ? 13.520501 : Convert.ToDouble(Request.QueryString["minY"]);
            double maxY = string.IsNullOrEmpty(Request.QueryString["maxY"]) ? 58.624263 : Convert.ToDouble(Request.QueryString["maxY"]);
            cenx = Convert.ToDouble(Request.QueryString["cenx"]);
            ceny = Convert.ToDouble(Request.QueryString["ceny"]);
            cenz = Convert.ToDouble(Request.QueryString["cenz"]);

            PostSearchKey searchKey = new PostSearchKey();
            if (!string.IsNullOrEmpty(Request.QueryString["keytype"]))
            {
                searchKey.KeywordType = (PostSearchKeywordType)Convert.ToInt32(Request.QueryString["keytype"]);
            }
            searchKey.Keyword = StrEncode.FormatStr(Request.QueryString["Key"]);
            if (!string.IsNullOrEmpty(Request.QueryString["edu"]))
            {
                searchKey.Education = Convert.ToInt32(Request.QueryString["edu"]);
            }
            if (!string.IsNullOrEmpty(Request.QueryString["exp"]))
            {
                searchKey.Experience = Convert.ToInt32(Request.QueryString["exp"]);
            }
            if (!string.IsNullOrEmpty(Request.QueryString["jobtype"]))
            {
                // Only one job type can be sent, and it is wrapped in a one-item list.
                searchKey.JobType = new List<int>();
                searchKey.JobType.Add(Convert.ToInt32(Request.QueryString["jobtype"]));
            }
            if (!string.IsNullOrEmpty(Request.QueryString["salary"]))
            {
                searchKey.Salary = Convert.ToInt32(Request.QueryString["salary"]);
            }
            List<PostListItem4Map> posts = BLL.Company.Posts.List4Map(searchKey, 50, minX, maxX, minY, maxY);

            StringBuilder sb = new StringBuilder();
            sb.Append(@"
     <script type=""text/javascript"">");
            // clearAll receives the centre values as quoted strings, formatted in the server's
            // current culture.
            sb.Append(@"
     clearAll(""" + cenx + @""", """ + ceny + @""", """ + cenz + @""");");

            if (posts.Count == 0)
            {
                sb.Append(@"
     PopMessageBox(90, 300, ""消息提示"", ""没有符合条件的查询结果"");");
            }
            else
            {
                foreach (PostListItem4Map post in posts)
                {
                    // Text fields are JavaScript-encoded before going inside the double quotes.
                    // CompanyID goes in unencoded, and "15" is passed for every marker.
                    sb.Append(@"
     show_search(""" + post.CompanyID + @""", """ + HttpUtility.JavaScriptStringEncode(Convert.ToString(post.CompanyName)) + @""", """ + HttpUtility.JavaScriptStringEncode(Convert.ToString(post.map_x)) + @""", """ + HttpUtility.JavaScriptStringEncode(Convert.ToString(post.map_y)) + @""", ""15"", """ + HttpUtility.JavaScriptStringEncode(Convert.ToString(post.CompanyPname)) + @""");");
                }
            }
            sb.Append(@"
     </script>");
            // Clearing and then ending the response sends only the script and discards page
            // markup. Response.End also stops further processing.
            this.Response.Clear();
            this.Response.ClearContent();
            this.Response.Write(sb);
            this.Response.End();
        }
    }
}
