/*
 * Supplies rows for pages: each query method runs one SELECT through C1_DBHelp.ExecuteTable on the
 * configured connection and returns the rows as a DataRow array. Phone instead reads a setting
 * from an XML file inside the web application. Most queries are built by concatenating a row count
 * into TOP and a caller-supplied ORDER BY clause, with a fixed WHERE condition chosen by a type
 * argument in some methods. Only invite_info and FriendSite pass values as SQL parameters. Each
 * result is held in a per-thread static table before being turned into rows.
 */
using System;
using System.IO;
using System.Web;
using System.Xml;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace ClassLibrary1
{
    public class Template
    {
        /// <summary>
        /// ThreadStatic gives every thread its own dt, so methods running on different threads
        /// never overwrite each other's table; it only holds the latest result and every method
        /// reassigns it before reading.
        /// </summary>
        [ThreadStatic]
        static DataTable dt;

        public static DataRow[] Article_Class(int _count, string _order)
        {
            // Example: Article_Class(5, "id desc") sends select top 5 * from [Article_Class] order
            // by id desc; _order is inserted as written, so it must be a valid ORDER BY list for
            // the table.
            dt = C1_DBHelp.ExecuteTable(CommandType.Text, "select top " + _count + @" * from [Article_Class] order by " + _order);
            // Select() with no filter returns all rows of the table as an array.
            return dt.Select(); ;
        }

        public static DataRow[] Article_Content(int _count, string _order, int _Type)
        {
            // _Type filters on pid; for example (10, "id desc", 3) yields select top 10 * from
            // [Article_Content] where pid=3 order by id desc.
            dt = C1_DBHelp.ExecuteTable(CommandType.Text, "select top " + _count + @" * from [Article_Content] where pid=" + _Type + @" order by " + _order);
            return dt.Select(); ;
        }

        public static DataRow[] Article_Content(int _count, string _order)
        {
            dt = C1_DBHelp.ExecuteTable(CommandType.Text, "select top " + _count + @" * from [Article_Content] order by " + _order);
            return dt.Select(); ;
        }

        public static DataRow[] Article_Content_Marquee(int _count, string _order)
        {
            // Returns every row whose marquee column is '1', highest id first.
            dt = C1_DBHelp.ExecuteTable(CommandType.Text, "select * from [Article_Content] where marquee = '1' order by id desc");
            return dt.Select(); ;
        }

        public static DataRow[] Article_Content_Q(int _count, string _order)
        {
            // Reads from the marqueeFont table rather than Article_Content.
            dt = C1_DBHelp.ExecuteTable(CommandType.Text, "select top " + _count + @" * from marqueeFont order by " + _order);
            return dt.Select(); ;
        }

        public static DataRow[] Company_Basemeans(int _count, string _order)
        {
            // Keeps companies with famous = '普通' whose pname also occurs as qyname in invite_info;
            // when no match exists the subquery yields null and the equality drops the row. Only
            // the start of _order is prefixed with t1., so it should begin with a
            // Company_Basemeans column.
            dt = C1_DBHelp.ExecuteTable(CommandType.Text, "select top " + _count + @" t1.* from [Company_Basemeans] t1 where t1.famous = '普通' and t1.pname=(select top 1 qyname from invite_info t2 where t2.qyname=t1.pname) order by t1." + _order);
            return dt.Select();
        }

        public static DataRow[] invite_info(int _count, string _order, object _name)
        {
            // Convert.ToString turns a null _name into an empty string, so the query then matches
            // only rows whose qyname2 is empty.
            dt = C1_DBHelp.ExecuteTable(CommandType.Text, "select top " + _count + @" * from [invite_info] where [famous] = '普通' and qyname2 =@name order by " + _order, new SqlParameter("@name", Convert.ToString(_name)));
            return dt.Select(); ;
        }
        
        public static DataRow[] invite_info_Type(int _count, string _order, string _Type)
        {
            string strWhere;
            // Each of the three known type words selects one fixed condition; any other value,
            // null included, leaves strWhere empty, so the whole table is queried.
            switch (_Type)
            {
                case "高薪":
                    strWhere = "where height='高薪职位'";
                    break;
                case "热门":
                    strWhere = "where hot='热门职位'";
                    break;
                case "紧急":
                    strWhere = "where urgent='紧急招聘'";
                    break;
                default:
                    strWhere = "";
                    break;
            }
            
            dt = C1_DBHelp.ExecuteTable(CommandType.Text, "select top " + _count + @" * from [invite_info] "+ strWhere +" order by " + _order);
            return dt.Select();
        }
        
        public static DataRow[] Fast_AD(int _count, string _order)
        {
            dt = C1_DBHelp.ExecuteTable(CommandType.Text, "select top " + _count + @" * from [Fast_AD] order by " + _order);
            return dt.Select(); ;
        }

        public static DataRow[] FriendSite(int _count, string _order, string _Type)
        {
            // Only rows with PageOk = '已通过审核' are returned; a null _Type is sent as an empty
            // string, matching only rows whose PageType is empty.
            dt = C1_DBHelp.ExecuteTable(CommandType.Text, "select top " + _count + @" * from [FriendSite] where PageOk='已通过审核' and PageType=@type order by " + _order, new SqlParameter("@type", _Type ?? ""));
            return dt.Select(); ;
        }

        public static DataRow[] Person_Basemeans(int _count, string _order)
        {
            dt = C1_DBHelp.ExecuteTable(CommandType.Text, "select top " + _count + @" * from [Person_Basemeans] order by " + _order);
            return dt.Select(); ;
        }

        public static DataRow[] Person_Basemeans_Type(int _count, string _order, string _Type)
        {
            string strWhere;
            // Only the exact value '推荐' selects recommended rows; any other value, null included,
            // falls back to status='普通'.
            if (_Type == "推荐")
                strWhere = "where status='推荐'";
            else
                strWhere = "where status='普通'";
            dt = C1_DBHelp.ExecuteTable(CommandType.Text, "select top " + _count + @" * from [Person_Basemeans] " + strWhere + " order by " + _order);
            return dt.Select(); ;
        }

        public static DataRow[] WillJob(int _count, string _order)
        {
            dt = C1_DBHelp.ExecuteTable(CommandType.Text, "select top " + _count + @" * from [WillJob] order by " + _order);
            return dt.Select(); ;
        }
        public static DataRow[] WillJob_Type(int _count, string _order)
        {
            // Restricts the rows to status = '意向推荐中'.
            dt = C1_DBHelp.ExecuteTable(CommandType.Text, @"select top " + _count + " * from WillJob where status='意向推荐中' order by " + _order);
            return dt.Select();
        }

        /// <summary>
        /// 头条
        /// </summary>
        /// <returns></returns>
        public static DataRow[] TopNews()
        {
            // Reads the title of at most one Fast_AD row of type top; the array is empty when no
            // such row exists.
            dt = C1_DBHelp.ExecuteTable(CommandType.Text, @"select top 1 [title] from [Fast_AD] where type='top'");
            return dt.Select();
        }

        /// <summary>
        /// 热门搜索
        /// </summary>
        /// <returns></returns>
        public static DataRow[] HotSearch()
        {
            // Returns id and name of every JobTree row with indexSearch=1, with no row limit.
            dt = C1_DBHelp.ExecuteTable(CommandType.Text, @"select id,name from JobTree where indexSearch=1");
            return dt.Select();
        }

        public static string Phone()
        {
            string _phone = null;
            string _path = @"~/Config/UIConfig.config";
            // MapPath resolves the app-relative path through HttpContext.Current, which is only
            // set while a web request is being handled.
            string _UIConfig = HttpContext.Current.Server.MapPath(_path);
            // When the file is absent the method returns null.
            if (File.Exists(_UIConfig))
            {
                XmlDocument _docUIConfig = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities referenced by
                // the file.
                _docUIConfig.XmlResolver = null;
                _docUIConfig.Load(_UIConfig);
                // The file must contain configuration/appSettings/add with key Phone and a value
                // attribute; otherwise SelectSingleNode or the attribute lookup returns null and
                // this access throws.
                _phone = _docUIConfig.SelectSingleNode("configuration/appSettings/add[@key='Phone']").Attributes["value"].Value;
            }
            return _phone;
        }

    }

}
