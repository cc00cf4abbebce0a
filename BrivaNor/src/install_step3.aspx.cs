/*
 * Runs the SQL Server part of the installer using the datasource, database, userid, password and
 * type query values. When type is sqlserver it creates the database if absent, rewrites the
 * jaldeRex connection string in web.config, and then runs the MSSQL.txt script against that
 * database. Each helper returns an empty string on success or an exception message on failure.
 * Page_Load writes either that message or a link to step four, then ends the response. A copy of
 * this page under images/install marks a finished install and blocks a rerun.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Data.SqlClient;
using System.Xml.XPath;
using System.IO;
using ClassLibrary1;


namespace BrivaNor
{
    public partial class install_step3 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (File.Exists(Server.MapPath("~/images/install/install_step3.aspx")))//第四步已把安装文件移入images/install：网站已安装
            {
                Response.Write("网站已经安装，不能再次安装！");
                Response.End();
            }
            string datasource = install_Page.quest("datasource");
            string database = install_Page.quest("database");
            string userid = install_Page.quest("userid");
            string password = install_Page.quest("password");
            if (install_Page.quest("type") == "sqlserver")
            {
                // CreateDataBase runs here and again inside setWebConfig. The IF NOT EXISTS guard
                // makes the second run do nothing once the database exists.
                string RydCreateDataBase = CreateDataBase(datasource, database, userid, password);
                if (setWebConfig(datasource, database, userid, password) != "")
                {
                    // The error text comes from a second setWebConfig call, which repeats the
                    // database check and the config write.
                    Response.Write(setWebConfig(datasource, database, userid, password) + "请联系网站管理员！出现错误&nbsp; &nbsp; <a href=\"javascript:closediv();\"> <span style=\"color:Blue\">重新操作</span>");
                    Response.End();
                }
                else if (RydCreateDataBase != "")
                {
                    Response.Write(CreateDataBase(datasource, database, userid, password) + "！请联系IDC管理员创建数据库未能完成&nbsp; &nbsp; <a href=\"javascript:closediv();\"> <span style=\"color:Blue\">重新操作</span>");
                    Response.End();
                }
                else
                {
                    string rydCreateDataTable = CreateDataTable(datasource, database, userid, password);
                    if (rydCreateDataTable != "")
                    {
                        Response.Write(rydCreateDataTable + "请检查MsSQL.Txt文件！创建数据库未能完成&nbsp; &nbsp; <a href=\"javascript:closediv();\"> <span style=\"color:Blue\">重新操作</span>");
                        Response.End();
                    }
                    else
                    {
                        Response.Write("<span style=\"font-weight:bold;font-size:14px;color:Green;\">恭喜！操作成功!</span><a href=\"install_step4.aspx\"> &nbsp; <span style=\"color:blue\">进行下一步操作</span>");
                        Response.End();
                    }
                }
            }
        }

 

        protected string setWebConfig(string server, string dbname, string user, string pwd)
        {
            string rydResult = "";
            string rydConfigs = Server.MapPath("web.config");
            try
            {
                XmlDocument xDoc = new XmlDocument();
                // With XmlResolver set to null, Load does not fetch external DTDs or entities
                // referenced by the file.
                xDoc.XmlResolver = null;
                xDoc.Load(rydConfigs);
                // web.config is rewritten only when the database exists or could be created.
                // Otherwise this returns an empty string, and Page_Load then reports the creation
                // error instead.
                if (CreateDataBase(server, dbname, user, pwd) == "")
                {
                    // If the connectionStrings section is missing, or an add element has no name
                    // attribute, an exception is thrown here, caught, and returned as the message.
                    XmlNode xNode = xDoc["configuration"]["connectionStrings"];
                    foreach (XmlNode xNodes in xNode)
                    {
                        if (xNodes.Name == "add")
                        {
                            if (xNodes.Attributes["name"].Value == "jaldeRex")
                            {
                                xNodes.Attributes["connectionString"].Value = string.Format("server={0};DataBase={1};uid={2};pwd={3}", server, dbname, user, pwd);
                            }
                        }
                    }
                    xDoc.Save(rydConfigs);
                }
            }
            catch (Exception ex) { rydResult = ex.Message; }
            return rydResult;
        }

        protected string CreateDataBase(string server, string dbname, string user, string pwd)
        {//创建数据库
            string rydResult = "";
            // This connection string names no database, so the existence check queries
            // master.dbo.sysdatabases explicitly.
            string conn = string.Format("server={0};uid={1};pwd={2}", server, user, pwd);
            SqlConnection cn = new SqlConnection(conn);
            string safeName = dbname ?? "";
            // Single quotes are doubled for the string literal and closing brackets are doubled
            // for the identifier. For example, a'b]c becomes N'a''b]c' in the check and [a'b]]c]
            // in CREATE DATABASE.
            string rydCommand = "IF Not EXISTS (select name from master.dbo.sysdatabases where name = N'" + safeName.Replace("'", "''") + "') CREATE DATABASE [" + safeName.Replace("]", "]]") + "]";
            SqlCommand cmd = new SqlCommand(rydCommand, cn);
            try
            {
                cn.Open();
                cmd.ExecuteNonQuery();
                cn.Close();
            }

            catch (Exception ex) { rydResult = ex.Message; }
            cn.Close();
            cn.Dispose();
            return rydResult;
        }
        protected string CreateDataTable(string server, string dbname, string user, string pwd)
        {//创建数据表
            string rydResult = "";
            // This connection targets the named database, so the script's objects are created
            // there.
            string conn = string.Format("server={0};DataBase={1};uid={2};pwd={3}", server, dbname, user, pwd);
            SqlConnection cn = new SqlConnection(conn);
            string rydText = Server.MapPath("MSSQL.txt");
            if (File.Exists(rydText))
            {
                StreamReader rydDatas = File.OpenText(rydText);
                string RydSqlText = rydDatas.ReadToEnd();
                rydDatas.Close();
                // The whole file is sent as one command, so the script must be a single batch with
                // no GO separators.
                SqlCommand cmd = new SqlCommand(RydSqlText, cn);
                try
                {
                    cn.Open();
                    cmd.ExecuteNonQuery();
                    cn.Close();
                }
                catch (Exception ex) { rydResult = ex.Message; }
                cn.Dispose();
            }
            else
            {
                // Page_Load puts this text in front of its own error message.
                rydResult = "文件不存在，";
            }
            return rydResult;
        }

    }
}
