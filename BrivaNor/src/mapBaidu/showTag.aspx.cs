/*
 * Answers a map query with a JavaScript fragment rather than a page. Page_Load reads the map
 * bounds, centre and filter values from the query string, builds a PostSearchKey, and asks
 * List4Map for posts inside the bounds. It writes a script block that first calls clearAll with
 * the centre. The script then either pops a no-results message or calls show_search once per post.
 * The response is cleared and ended so only that fragment is sent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.Model.Company.Post.Model;
using BrivaNor.Model.Company.Post.Enums;

namespace BrivaNor.mapBaidu
{
    public class showTag : System.Web.UI.Page
    {
        public System.Data.SqlClient.SqlDataReader MyReader;
        public double cenx;
        public double ceny;
        public double cenz;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Any bound left out of the query falls back to its fixed default. A bound that is
            // present but non-numeric throws FormatException.
            double minX = string.IsNullOrEmpty(Request.QueryString["minX"]) ? 83.035472 : Convert.ToDouble(Request.QueryString["minX"]); //地图左下角经线
            double maxX = string.IsNullOrEmpty(Request.QueryString["maxX"]) ? 154.269806 : Convert.ToDouble(Request.QueryString["maxX"]); //地图右上角经线
            double minY = string.IsNullOrEmpty(Request.QueryString["minY"]) ? 13.520501 : Convert.ToDouble(Request.QueryString["minY"]); //地图左下角纬线
            double maxY = string.IsNullOrEmpty(Request.QueryString["maxY"]) ? 58.624263 : Convert.ToDouble(Request.QueryString["maxY"]) ;//地图右上角纬线

            // Missing centre values convert to 0, and parsing follows the server's current
            // culture.
            cenx = Convert.ToDouble(Request.QueryString["cenx"]);
            ceny = Convert.ToDouble(Request.QueryString["ceny"]);
            cenz = Convert.ToDouble(Request.QueryString["cenz"]);
            PostSearchKey searchKey = new PostSearchKey();

            if (!string.IsNullOrEmpty(Request.QueryString["keytype"]))
            {
                // An enum cast accepts any integer, including values with no named member.
                searchKey.KeywordType = (PostSearchKeywordType)Convert.ToInt32(Request.QueryString["keytype"]);
            }
            // Keyword is set even when Key is absent; FormatStr receives whatever the query holds.
            searchKey.Keyword = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Request.QueryString["Key"]);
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
                // The query carries one job type, so the list holds a single entry when this
                // filter is set.
                searchKey.JobType = new List<int>();
                searchKey.JobType.Add(Convert.ToInt32(Request.QueryString["jobtype"]));
            }
            if (!string.IsNullOrEmpty(Request.QueryString["salary"]))
            {
                searchKey.Salary = Convert.ToInt32(Request.QueryString["salary"]);
            }

            // The four bounds are passed through unchanged, together with the value 50.
            List<PostListItem4Map> posts = BrivaNor.BLL.Company.Posts.List4Map(searchKey, 50, minX, maxX, minY, maxY);

            StringBuilder sb = new StringBuilder();
            sb.Append(@"
     <script type=""text/javascript"">");
            // The centre values go into the script unencoded, as their double ToString text.
            sb.Append(@"
     clearAll(""" + cenx.ToString() + @""", """ + ceny.ToString() + @""", """ + cenz.ToString() + @""");");
            if (posts.Count == 0)
            {
                sb.Append(@"
     PopMessageBox(90, 300, ""消息提示"", ""没有符合条件的查询结果"");");
            }
            else
            {
                foreach (PostListItem4Map post in posts)
                {

                    // Text values go through JavaScriptStringEncode, which escapes quotes and
                    // backslashes so each value stays inside its double-quoted literal. CompanyID
                    // is written as its ToString text, and the fifth argument is always "15".
                    sb.Append(@"
     show_search(""" + post.CompanyID.ToString() + @""", """ + HttpUtility.JavaScriptStringEncode(Convert.ToString(post.CompanyName)) + @""", """ + HttpUtility.JavaScriptStringEncode(Convert.ToString(post.map_x)) + @""", """ + HttpUtility.JavaScriptStringEncode(Convert.ToString(post.map_y)) + @""", ""15"", """
                    + HttpUtility.JavaScriptStringEncode(Convert.ToString(post.CompanyPname)) + @""");");
                }
            }
            sb.Append(@"
     </script>");
            // Clearing discards anything already buffered. Response.End then stops the page from
            // rendering its own markup after the script.
            Response.Clear();
            Response.ClearContent();
            Response.Write(sb.ToString());
            Response.End();
        }
    }
}
