using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.IO;

namespace BrivaNor.Code
{
    public class CreateHTML
    {
        //静态化HTML公共方法
        static StreamReader sr;  //读取
        static StreamWriter sw;  //写入
        static XmlDocument xml;
        static SqlDataReader dr;
        /// <summary>
        /// The page text is built in a local of each call, so callers do not share it; it starts
        /// empty on each call.
        /// </summary>
        static string HTMLCode = "";

        /// <summary>
        /// 读取企业文章HTML模板(文章类)
        /// </summary>
        /// <param name="_TemplateCode">文章正文模板路径</param>
        /// <param name="Action">控制方式</param>
        /// <param name="id">需要更改的文章ID</param>
        public static string ReaderTemplate_Article(string _TemplateCode, string Action, string id)
        {
            string sql = "";
            SqlParameter[] parms = null;
            // "Add" picks the article with the highest id, and "Edit" picks the one with the given
            // id; a null id is sent as DBNull.
            if (Action == "Add")
            {
                sql = "select top 1 * from Article_Content order by id desc";
            }
            else if (Action == "Edit")
            {
                sql = "select * from [Article_Content] where id=@id";
                parms = new SqlParameter[] { new SqlParameter("@id", (object)id ?? DBNull.Value) };
            }
            string HTMLCode = "";
            //读取头部文档
            StreamReader sr = new StreamReader(HttpContext.Current.Server.MapPath("../HTML/HTMLTemplate/Head.htm"), Encoding.Default);
            HTMLCode += sr.ReadToEnd();
            sr.Close();
            //数据库相关替换
            SqlDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sql, parms);
            // Head placeholders are filled only when the article row is found; otherwise $title$
            // and the three application values stay in the text. A null application value removes
            // its placeholder.
            if (dr.Read())
            {
                HTMLCode = HTMLCode.Replace("$title$", dr["Title"].ToString());
                HTMLCode = HTMLCode.Replace("$PageName$", (string)HttpContext.Current.Application["PageTitle"]);
                HTMLCode = HTMLCode.Replace("$keywords$", (string)HttpContext.Current.Application["PageKeywords"]);
                HTMLCode = HTMLCode.Replace("$Descript$", (string)HttpContext.Current.Application["Pagede"]);
            }
            dr.Close();
            //css风格替换
            XmlDocument xml = new XmlDocument();
            xml.Load(HttpContext.Current.Server.MapPath("../Config/UIConfig.config"));
            // The value of the default_style key in UIConfig.config replaces $css$.
            string _css = xml.SelectSingleNode("configuration/appSettings/add[@key='default_style']").Attributes["value"].Value;
            HTMLCode = HTMLCode.Replace("$css$", _css);
            //切换广告
            dr = DbHelper.ExecuteReader(CommandType.Text, "select top 1 [title] from [Fast_AD] where type='top'", null);
            if (dr.Read())
            {
                HTMLCode = HTMLCode.Replace("$top_GG$", dr["title"].ToString());
            }
            dr.Close();
            //LOGO广告
            dr = DbHelper.ExecuteReader(CommandType.Text, "select top 1 * from fast_ad where type='1' and end_time>getdate() order by OrderID desc, id desc", null);
            if (dr.Read())
            {
                HTMLCode = HTMLCode.Replace("$logo_url$", dr["go_url"].ToString());
                HTMLCode = HTMLCode.Replace("$logo_pic$", dr["img_url"].ToString());
                HTMLCode = HTMLCode.Replace("$logo_text$", dr["alt"].ToString());
            }
            dr.Close();
            //获取同类导航
            string _DH = "";
            // Only FromTree nodes with a nonzero pid are listed, ordered by orderID descending and
            // then by id. Example: name N and id 7 produce a From_PR_Class div containing a link
            // with the text N to /from-7.html.
            DataTable zwfl = DbHelper.ExecuteTable(CommandType.Text, "select * from FromTree where pid <> 0 order by orderID desc, id asc", null);
            for (int i = 0; i < zwfl.Rows.Count; i++)
            {
                _DH += string.Format("<div class=\"From_PR_Class\"><a href=\"/from-{1}.html\">{0}</a></div>\n", zwfl.Rows[i]["name"].ToString(), zwfl.Rows[i]["id"].ToString());
            }
            // These replacements happen before the article and footer templates are appended, so
            // the same markers inside those two files are left untouched.
            HTMLCode = HTMLCode.Replace("$fzdh$", _DH);
            //读取正文文档
            sr = new StreamReader(_TemplateCode, Encoding.Default);
            HTMLCode += sr.ReadToEnd();
            sr.Close();
            //读取底部文档
            sr = new StreamReader(HttpContext.Current.Server.MapPath("../HTML/HTMLTemplate/Footer.htm"), Encoding.Default);
            HTMLCode += sr.ReadToEnd();
            sr.Close();
            //版权
            xml = new XmlDocument();
            xml.Load(HttpContext.Current.Server.MapPath("../Config/Version.xml"));
            string _Version = xml.SelectSingleNode("appSettings/add[@key='Version']").Attributes["value"].Value;
            HTMLCode = HTMLCode.Replace("$Copyright$",
                "Powered by <a href=\"http://www.recruitsoft.example\"><strong>Recruitsoft.example</strong></a> " + _Version +
                "<div class=\"Copyright2\">&copy; 2007-2009 <a href=http://www.recruitsoft.example alt='人才招聘系统'>Recruitsoft</a> Inc.");
            HTMLCode = HTMLCode.Replace("$time$", DateTime.Now.ToString());

            return HTMLCode;
        }

        //写入文档
        public static void WriteTemplate(string _fileUrl, string overTemplate)
        {
            // append is false, so any existing file at that path is overwritten. The stream is
            // flushed and closed before the method returns.
            StreamWriter sw = new StreamWriter(_fileUrl, false, Encoding.Default);
            sw.Write(overTemplate);
            sw.Flush();
            sw.Close();
        }
    }
}
