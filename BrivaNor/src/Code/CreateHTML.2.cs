using System;
using System.Text;
using ClassLibrary1;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Xml;

namespace BrivaNor.Code
{
    /// <summary>
    /// The reader, writer, XML and HTML buffer are static and thread-local, so each request thread
    /// that calls these methods has its own copy.
    /// </summary>
    public class CreateHTML
    {
        /// <summary>
        /// A [ThreadStatic] initializer runs only for the first thread that touches the class, so
        /// other threads start with null; the method resets this buffer to empty on each call
        /// anyway, dropping the previous page.
        /// </summary>
        [ThreadStatic]
        private static string HTMLCode = "";
        [ThreadStatic]
        private static StreamReader sr;
        [ThreadStatic]
        private static StreamWriter sw;
        [ThreadStatic]
        private static XmlDocument xml;
        [ThreadStatic]
        private static SqlDataReader dr;
        
        public static string ReaderTemplate_Article(string _TemplateCode, string Action, string id)
        {
            HTMLCode = "";
            string strsql = "";
            SqlParameter[] prams = null;
            // "Add" takes the article with the highest id; "Edit" takes the one whose id is given,
            // with a null id sent as DBNull.
            if (Action == "Add")
            {
                strsql = "select top 1 * from Article_Content order by id desc";
            }
            else if (Action == "Edit")
            {
                strsql = "select * from [Article_Content] where id=@id";
                prams = new SqlParameter[] { new SqlParameter("@id", (object)id ?? DBNull.Value) };
            }
            //读取头模板
            sr = new StreamReader(HttpContext.Current.Server.MapPath("../HTML/HTMLTemplate/Head.htm"), Encoding.Default);
            HTMLCode += sr.ReadToEnd();
            sr.Close();
            //特殊处理
            dr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, strsql, prams);
            // These replacements run before the middle and footer templates are appended, so they
            // only affect placeholders in the head template.
            if (dr.Read())
            {
                HTMLCode = HTMLCode.Replace("$title$", dr["Title"].ToString());
                HTMLCode = HTMLCode.Replace("$PageName$", (string)HttpContext.Current.Application["PageTitle"]);
                HTMLCode = HTMLCode.Replace("$keywords$", (string)HttpContext.Current.Application["PageKeywords"]);
                HTMLCode = HTMLCode.Replace("$Descript$", (string)HttpContext.Current.Application["Pagede"]);
            }
            dr.Close();
            //获取风格数据
            xml = new XmlDocument();
            xml.Load(HttpContext.Current.Server.MapPath("../Config/UIConfig.config"));
            string css = xml.SelectSingleNode("configuration/appSettings/add[@key='default_style']").Attributes["value"].Value;
            HTMLCode = HTMLCode.Replace("$css$", css);
            //获取右上角广告
            dr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select top 1 [title] from [Fast_AD] where type='top'", null);
            if (dr.Read())
            {
                HTMLCode = HTMLCode.Replace("$top_GG$", dr["title"].ToString());
            }
            dr.Close();
            //获取LOGO区广告数据
            dr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select top 1 * from fast_ad where type='1' and end_time>getdate() order by OrderID desc, id desc", null);
            if (dr.Read())
            {
                HTMLCode = HTMLCode.Replace("$logo_url$", dr["go_url"].ToString());
                HTMLCode = HTMLCode.Replace("$logo_pic$", dr["img_url"].ToString());
                HTMLCode = HTMLCode.Replace("$logo_text$", dr["alt"].ToString());
            }
            dr.Close();
            //获取分站导航
            string FZDHText = "";
            DataTable dt;
            // Only sub-regions (pid not 0) get a link, ordered by orderID descending and then by
            // id.
            dt = DbHelper.ExecuteTable(CommandType.Text, "select * from FromTree where pid <> 0 order by orderID desc, id asc", null);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                FZDHText += string.Format("<div class=\"From_PR_Class\"><a href=\"/from-{1}.html\">{0}</a></div>\n", dt.Rows[i]["name"].ToString(), dt.Rows[i]["id"].ToString());
            }
            HTMLCode = HTMLCode.Replace("$fzdh$", FZDHText);
            //读取中间模板
            sr = new StreamReader(_TemplateCode, Encoding.Default);
            HTMLCode += sr.ReadToEnd();
            sr.Close();
            //读取底部模板
            sr = new StreamReader(HttpContext.Current.Server.MapPath("../HTML/HTMLTemplate/Footer.htm"), Encoding.Default);
            HTMLCode += sr.ReadToEnd();
            sr.Close();
            //获取版本号
            xml = new XmlDocument();
            xml.Load(HttpContext.Current.Server.MapPath("../Config/Version.xml"));
            string Version = xml.SelectSingleNode("appSettings/add[@key='Version']").Attributes["value"].Value;
            HTMLCode = HTMLCode.Replace("$Copyright$", "Powered by <a href=\"http://www.vendor.example\"><strong>vendor.example</strong></a> "+Version+"<div class=\"Copyright2\">&copy; 2007-2009 <a href=http://www.vendor.example alt='人才招聘系统'>Vendorsoft</a> Inc.");
            //特殊处理
            HTMLCode = HTMLCode.Replace("$time$", DateTime.Now.ToString());
            return HTMLCode;
        }
        
        public static void WriteTemplate(string _fileUrl, string overTemplate)
        {
            // Passing false overwrites any existing file; the text is written with the same
            // default encoding used to read the templates.
            sw = new StreamWriter(_fileUrl, false, Encoding.Default);
            sw.Write(overTemplate);
            sw.Flush();
            sw.Close();
        }
    }

}
