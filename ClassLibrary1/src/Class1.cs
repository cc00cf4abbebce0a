/*
 * Serves as a page base class that can also be created with new. It gathers request helpers, alert
 * and JSON output, database helpers built on C1_DBHelp, dropdown and tree binding, string
 * formatting, and cookie-based login checks. Request and response always come from
 * HttpContext.Current, so the methods work only inside a request. JSON goes out through WriteJson,
 * which ends the response and writes one answer per request. Readers from MyDataReader stay open
 * in a list until MyCloseConn closes them. The admin and hunter checks recompute an HMAC from the
 * site key and user agent and redirect when the cookie's key differs; the other checks test only
 * that their cookie exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using LitJson;

namespace ClassLibrary1
{
    /// <summary>
    /// 页面基类：取参数、提示、数据库操作、登录检查、Cookie
    /// 也可 new Class1() 后调用，故均经 HttpContext.Current 取 Request/Response
    /// </summary>
    public class Class1 : Page
    {
        /// <summary>
        /// Holds the readers opened by MyDataReader on this instance. They stay open until
        /// MyCloseConn is called.
        /// </summary>
        private List<SqlDataReader> readers = new List<SqlDataReader>();

        /// <summary>
        /// Static properties that read HttpContext.Current on each use, so a Class1 created with
        /// new still reaches the current request.
        /// </summary>
        private static HttpRequest CurrRequest { get { return HttpContext.Current.Request; } }
        private static HttpResponse CurrResponse { get { return HttpContext.Current.Response; } }

        #region 取参数

        /// <summary>
        /// 取地址栏参数，没有时取表单值，都没有时为空串
        /// </summary>
        public string q(string name)
        {
            // A query-string value wins over a form field of the same name. The result is never
            // null, so callers can call string methods on it directly.
            return CurrRequest.QueryString[name] ?? CurrRequest.Form[name] ?? "";
        }

        /// <summary>
        /// 取提交的正文（app以表单提交的json），已解码
        /// </summary>
        public string PostBody()
        {
            // The stream is rewound because ASP.NET may already have read it to fill Form;
            // otherwise ReadToEnd could return "". UrlDecode then uses the request encoding, so
            // "%7B%22a%22%3A1%7D" becomes {"a":1}, and a plus sign becomes a space.
            CurrRequest.InputStream.Position = 0;
            return HttpUtility.UrlDecode(new StreamReader(CurrRequest.InputStream, CurrRequest.ContentEncoding).ReadToEnd(), CurrRequest.ContentEncoding);
        }

        /// <summary>
        /// 取表单值
        /// </summary>
        public string F(string name)
        {
            // Unlike q, this returns null when the field is missing.
            return CurrRequest.Form[name];
        }

        #endregion

        #region 提示

        /// <summary>
        /// 弹出对话框，停留在本页
        /// </summary>
        public void JsWindows(string message)
        {
            // An empty gourl adds no navigation after the alert.
            JsWindows(message, "");
        }

        /// <summary>
        /// 弹出对话框后跳转到指定页面，gourl为back时返回上一页
        /// </summary>
        public void JsWindows(string message, string gourl)
        {
            // JavaScriptStringEncode escapes quotes and backslashes so the text stays inside the
            // alert string. The script is written into the output and the page continues
            // rendering.
            string js = "<script>alert('" + HttpUtility.JavaScriptStringEncode(message) + "');";
            // "back" is the only special value. Any other non-empty value becomes a
            // window.location assignment.
            if (gourl == "back")
            {
                js += "history.back();";
            }
            else if (!string.IsNullOrEmpty(gourl))
            {
                js += "window.location='" + HttpUtility.JavaScriptStringEncode(gourl) + "';";
            }
            CurrResponse.Write(js + "</script>");
        }

        /// <summary>
        /// 弹出对话框并关闭本页窗口
        /// </summary>
        public void JsWindowsAndClose(string message)
        {
            CurrResponse.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(message) + "');window.close();</script>");
            // End stops the page after the script, so nothing more is rendered.
            CurrResponse.End();
        }

        /// <summary>
        /// layui弹出层提示
        /// </summary>
        public void LayUIJsWindows(Page page, string message)
        {
            // With the fixed key, the first message registered in a request is the one emitted for
            // that page type; later calls with the same key are ignored. The page must load the
            // layer script.
            page.ClientScript.RegisterStartupScript(page.GetType(), "LayUIJsWindows", "layer.msg('" + HttpUtility.JavaScriptStringEncode(message) + "');", true);
        }

        /// <summary>
        /// 没有权限
        /// </summary>
        public void NoPurview()
        {
            // Sends the user back one page after the alert.
            JsWindows("对不起，您没有此项操作的权限！", "back");
        }

        /// <summary>
        /// 输出json：{"code":code,"msg":msg}，并结束输出
        /// </summary>
        public void JsonWrite(int code, string msg)
        {
            JsonData jd = new JsonData();
            jd["code"] = code;
            // A null msg is written as "".
            jd["msg"] = msg ?? "";
            WriteJson(jd.ToJson());
        }

        /// <summary>
        /// 输出json：{"code":code,"msg":数据}，并结束输出
        /// </summary>
        public void JsonWrite(int code, JsonData msg)
        {
            // A JsonData that has had nothing added has no type. Setting Array makes it serialize
            // as an empty array [].
            if (msg != null && msg.GetJsonType() == JsonType.None)
            {
                msg.SetJsonType(JsonType.Array);
            }
            else if (msg != null && msg.IsObject)
            {
                // 对象里未加入任何项的列表同样写成空数组
                foreach (string key in msg.Keys)
                {
                    // Only direct members of the object are checked. A typeless list nested deeper
                    // is left as it is.
                    if (msg[key] != null && msg[key].GetJsonType() == JsonType.None) msg[key].SetJsonType(JsonType.Array);
                }
            }
            JsonData jd = new JsonData();
            jd["code"] = code;
            jd["msg"] = msg;
            WriteJson(jd.ToJson());
        }

        private static void WriteJson(string json)
        {
            // the response ended with the first answer: a caller's catch that meets the end answers nothing more
            if (HttpContext.Current.Items["JsonWritten"] != null) return;
            // HttpContext.Items lasts only for the current request, so each request can send one
            // JSON answer.
            HttpContext.Current.Items["JsonWritten"] = true;
            HttpResponse response = CurrResponse;
            // Clear drops output already buffered, such as page markup, so the body holds only the
            // JSON. End then stops further processing.
            response.Clear();
            response.ContentType = "application/json";
            response.Write(json);
            response.End();
        }

        /// <summary>
        /// DataTable转为json数组，每行一个对象
        /// </summary>
        public JsonData JsonDataForDataTable(DataTable dt)
        {
            JsonData list = new JsonData();
            // Set to Array so an empty table still serializes as [].
            list.SetJsonType(JsonType.Array);
            foreach (DataRow dr in dt.Rows)
            {
                JsonData item = new JsonData();
                foreach (DataColumn col in dt.Columns)
                {
                    // Every value is written as a string, so a number 5 becomes "5" and DBNull
                    // becomes "".
                    item[col.ColumnName] = dr[col].ToString();
                }
                list.Add(item);
            }
            return list;
        }

        #endregion

        #region 数据库

        /// <summary>
        /// 执行SQL，返回受影响的行数
        /// </summary>
        public int MysqlExecute(string sql)
        {
            // The SQL runs as given. Callers must escape values, for example with MyFormatstr.
            return C1_DBHelp.ExecuteNonQuery(CommandType.Text, sql);
        }

        /// <summary>
        /// 执行查询，结果放入DataSet中名为tableName的表
        /// </summary>
        public DataSet MyDataSet(string sql, string tableName)
        {
            DataTable dt = C1_DBHelp.ExecuteTable(CommandType.Text, sql);
            // Renames the table and returns the DataSet that contains it, so the table is reached
            // as ds.Tables[tableName].
            dt.TableName = tableName;
            return dt.DataSet;
        }

        /// <summary>
        /// 执行查询，cache为true时结果缓存10分钟（RemoveAllCache清除）
        /// </summary>
        public DataSet MyDataSet(string sql, string tableName, bool cache)
        {
            if (!cache)
            {
                return MyDataSet(sql, tableName);
            }
            // The key holds both the table name and the full SQL text. The same query under two
            // table names is cached twice, and any change in the text creates a separate entry.
            string key = "Class1.MyDataSet:" + tableName + ":" + sql;
            DataSet ds = HttpRuntime.Cache[key] as DataSet;
            if (ds == null)
            {
                ds = MyDataSet(sql, tableName);
                // Expiry is absolute, ten minutes after insertion, with no sliding. Every caller
                // within that time gets the same DataSet object, so changes one caller makes to it
                // are seen by the others.
                HttpRuntime.Cache.Insert(key, ds, null, DateTime.Now.AddMinutes(10), Cache.NoSlidingExpiration);
            }
            return ds;
        }

        /// <summary>
        /// 执行查询，返回DataSet
        /// </summary>
        public DataSet GetDataSet(string sql)
        {
            // The result table is named "Table".
            return MyDataSet(sql, "Table");
        }

        /// <summary>
        /// 执行查询，返回SqlDataReader（关闭Reader即关闭连接）
        /// </summary>
        public SqlDataReader MyDataReader(string sql)
        {
            SqlDataReader dr = (SqlDataReader)C1_DBHelp.ExecuteReader(CommandType.Text, sql);
            // Recorded so that MyCloseConn can close it later.
            readers.Add(dr);
            return dr;
        }

        /// <summary>
        /// 关闭本页用MyDataReader打开的连接
        /// </summary>
        public void MyCloseConn()
        {
            foreach (SqlDataReader dr in readers)
            {
                // Readers already closed are skipped, and the list is emptied afterwards.
                if (!dr.IsClosed)
                {
                    dr.Close();
                }
            }
            readers.Clear();
        }

        /// <summary>
        /// 清除所有缓存
        /// </summary>
        public static void RemoveAllCache()
        {
            // Keys are collected first and removed afterwards, so the enumeration finishes before
            // the cache changes. Every entry in HttpRuntime.Cache is removed, not just those from
            // MyDataSet.
            List<string> keys = new List<string>();
            IDictionaryEnumerator en = HttpRuntime.Cache.GetEnumerator();
            while (en.MoveNext())
            {
                keys.Add(en.Key.ToString());
            }
            foreach (string key in keys)
            {
                HttpRuntime.Cache.Remove(key);
            }
        }

        /// <summary>
        /// 取查询结果中某列不重复的值（列值可为逗号分隔），最多count个，逗号连接
        /// </summary>
        public static string distinct(string sql, string column, int count)
        {
            List<string> list = new List<string>();
            foreach (DataRow dr in C1_DBHelp.ExecuteTable(CommandType.Text, sql).Rows)
            {
                // Each value is split on commas and trimmed, and blanks and duplicates are
                // skipped. With rows "a,b" and "b, c" and count 3, the result is "a,b,c". Once
                // count values are held, later values are ignored, though all rows are still read.
                foreach (string s in dr[column].ToString().Split(','))
                {
                    string v = s.Trim();
                    if (v != "" && !list.Contains(v) && list.Count < count)
                    {
                        list.Add(v);
                    }
                }
            }
            return string.Join(",", list.ToArray());
        }

        // 下拉框显示的名称列
        private static string NameColumn(DataTable dt)
        {
            // The first of these three columns present in the table wins. Otherwise the table's
            // second column is used.
            foreach (string name in new string[] { "name", "bumen_name", "Article_Class_Name" })
            {
                if (dt.Columns.Contains(name))
                {
                    return name;
                }
            }
            return dt.Columns[1].ColumnName;
        }

        /// <summary>
        /// 把树形表（id,pid,名称）从pid起逐级加入下拉框
        /// </summary>
        public void MyListDDLTree(int pid, string table, DropDownList ddl)
        {
            // The whole table is read once, ordered by id, and the tree is built in memory, so
            // siblings appear in id order.
            DataTable dt = C1_DBHelp.ExecuteTable(CommandType.Text, "select * from [" + table + "] order by id");
            AddTreeItems(dt, NameColumn(dt), pid, 0, ddl);
        }

        private static void AddTreeItems(DataTable dt, string nameColumn, int pid, int level, DropDownList ddl)
        {
            // Select returns the rows with the given pid. The recursion is depth-first, so each
            // row's children are listed directly under it.
            foreach (DataRow dr in dt.Select("pid=" + pid))
            {
                string prefix = level == 0 ? "" : new string('　', level) + "├";
                ddl.Items.Add(new ListItem(prefix + dr[nameColumn], dr["id"].ToString()));
                AddTreeItems(dt, nameColumn, Convert.ToInt32(dr["id"]), level + 1, ddl);
            }
        }

        /// <summary>
        /// 把树形表（id,pid,名称）绑定到TreeView，节点链接到该栏目的列表
        /// </summary>
        public void BindFreeViewhs(string sql, TreeView tree)
        {
            DataTable dt = C1_DBHelp.ExecuteTable(CommandType.Text, sql);
            tree.Nodes.Clear();
            // Roots are the rows with pid 0.
            AddTreeNodes(dt, NameColumn(dt), 0, tree.Nodes);
        }

        private static void AddTreeNodes(DataTable dt, string nameColumn, int pid, TreeNodeCollection nodes)
        {
            foreach (DataRow dr in dt.Select("pid=" + pid))
            {
                TreeNode node = new TreeNode(dr[nameColumn].ToString(), dr["id"].ToString());
                // Each node links to news_allid.aspx with its own id as pid.
                node.NavigateUrl = "news_allid.aspx?pid=" + dr["id"];
                nodes.Add(node);
                AddTreeNodes(dt, nameColumn, Convert.ToInt32(dr["id"]), node.ChildNodes);
            }
        }

        /// <summary>
        /// 查询结果加入下拉框（文字为名称列，值为id）
        /// </summary>
        public void DDL_ListItem(string sql, DropDownList ddl)
        {
            DataTable dt = C1_DBHelp.ExecuteTable(CommandType.Text, sql);
            string nameColumn = NameColumn(dt);
            foreach (DataRow dr in dt.Rows)
            {
                // The result needs an id column and a name column chosen by NameColumn. Items are
                // appended after any already in the list.
                ddl.Items.Add(new ListItem(dr[nameColumn].ToString(), dr["id"].ToString()));
            }
        }

        /// <summary>
        /// 查询结果加入下拉框，并选中第index项
        /// </summary>
        public void DDL_ListItem_2(string sql, DropDownList ddl, int index = 0)
        {
            DDL_ListItem(sql, ddl);
            // index counts all items, including any added before this call. An out-of-range index
            // leaves the selection as it was.
            if (index >= 0 && index < ddl.Items.Count)
            {
                ddl.SelectedIndex = index;
            }
        }

        /// <summary>
        /// 选中值为value的项
        /// </summary>
        public void DDL_SelectItem(DropDownList ddl, string value)
        {
            // A null value is searched as "". When nothing matches, the current selection is kept.
            ListItem item = ddl.Items.FindByValue(value ?? "");
            if (item != null)
            {
                // The old selection is cleared first because a DropDownList does not allow more
                // than one selected item.
                ddl.ClearSelection();
                item.Selected = true;
            }
        }

        /// <summary>
        /// 查询结果生成option列表，第一项为firstText
        /// </summary>
        public string selectOption(string sql, string firstText, string textField, string valueField)
        {
            // The first option has value -1. Texts are HTML-encoded and values are
            // attribute-encoded.
            StringBuilder sb = new StringBuilder("<option value='-1'>" + HttpUtility.HtmlEncode(firstText) + "</option>");
            foreach (DataRow dr in C1_DBHelp.ExecuteTable(CommandType.Text, sql).Rows)
            {
                sb.Append("<option value='" + HttpUtility.HtmlAttributeEncode(dr[valueField].ToString()) + "'>" + HttpUtility.HtmlEncode(dr[textField].ToString()) + "</option>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 生成广告版位JS：版位信息(Zone)、已审核的广告(ZoneAD)，后接模板，写入~/AD/版位JS名
        /// </summary>
        public void WriteJs(string template, string zoneID)
        {
            string templateFile = HttpContext.Current.Server.MapPath(template);
            // When the template is missing, a not-found message is written and nothing else
            // happens.
            if (!File.Exists(templateFile))
            {
                CurrResponse.Write("模板未找到");
                return;
            }
            DataTable zone = C1_DBHelp.ExecuteTable(CommandType.Text, "select * from AdZone where id=@id", new SqlParameter("@id", zoneID));
            // When the zone id is unknown, nothing is written.
            if (zone.Rows.Count == 0)
            {
                return;
            }
            // Only ads whose Passed column equals the approval mark are taken, newest id first.
            DataTable ads = C1_DBHelp.ExecuteTable(CommandType.Text, "select * from Advertisement where ZoneID=@id and Passed=@passed order by id desc",
                new SqlParameter("@id", zoneID), new SqlParameter("@passed", "√"));

            StringBuilder sb = new StringBuilder();
            // Zone is the first zone row as an object, and ZoneAD is the array of ads. The
            // template text follows these two lines so that it can use both variables.
            sb.Append("var Zone = " + JsonDataForDataTable(zone)[0].ToJson() + ";\r\n");
            sb.Append("var ZoneAD = " + JsonDataForDataTable(ads).ToJson() + ";\r\n");
            sb.Append(File.ReadAllText(templateFile, Encoding.UTF8));

            // The file name comes from the zone's ZoneJsName under ~/AD/. Each call overwrites the
            // file in UTF-8.
            string jsFile = HttpContext.Current.Server.MapPath("~/AD/" + zone.Rows[0]["ZoneJsName"]);
            Directory.CreateDirectory(Path.GetDirectoryName(jsFile));
            File.WriteAllText(jsFile, sb.ToString(), Encoding.UTF8);
        }

        #endregion

        #region 字符串

        /// <summary>
        /// 转义单引号，用于拼接SQL
        /// </summary>
        public string MyFormatstr(string str)
        {
            // For SQL string literals, single quotes are doubled, so it's becomes it''s. null
            // becomes "".
            return str == null ? "" : str.Replace("'", "''");
        }

        /// <summary>
        /// 去掉HTML标签和换行，双引号转为&amp;quot;
        /// </summary>
        public string MyFormatnoHtml(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            // Removes everything between < and >, turns &nbsp; into a space, drops CR and LF, and
            // encodes double quotes. For example, <b>A&nbsp;"B"</b> followed by a line break
            // becomes A &quot;B&quot;.
            str = Regex.Replace(str, "<[^>]*>", "");
            return str.Replace("&nbsp;", " ").Replace("\r", "").Replace("\n", "").Replace("\"", "&quot;");
        }

        /// <summary>
        /// 超过length个字时截取前cut个字加...
        /// </summary>
        public string FormatLeft(string str, int length, int cut)
        {
            return strClass.FormatLeft(str, length, cut);
        }

        /// <summary>
        /// 超过length个字时截取前cut个字（不加...）
        /// </summary>
        public string FormatLeft2(string str, int length, int cut)
        {
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            // "abcdef" with length 4 and cut 3 gives "abc"; with length 6 it is returned whole.
            // Math.Min keeps cut within the string length.
            return str.Length > length ? str.Substring(0, Math.Min(cut, str.Length)) : str;
        }

        /// <summary>
        /// 日期显示为 月-日
        /// </summary>
        public string FormatTime(string time)
        {
            DateTime dt;
            // Returns month and day. A string that does not parse as a date is returned unchanged.
            return DateTime.TryParse(time, out dt) ? dt.ToString("MM-dd") : time;
        }

        /// <summary>
        /// MD5（大写十六进制，与FormsAuthentication相同）
        /// </summary>
        public string md5(string str)
        {
            // HashPasswordForStoringInConfigFile returns uppercase hex, so the result can be
            // compared with hashes stored in that form. null is hashed as "".
            return FormsAuthentication.HashPasswordForStoringInConfigFile(str ?? "", "MD5");
        }

        #endregion

        #region 登录与Cookie

        private static void GoLogin(string url)
        {
            // ~ is resolved against the application path. Redirect with true ends the response, so
            // code after a failed login check does not run.
            CurrResponse.Redirect(VirtualPathUtility.ToAbsolute(url), true);
        }

        /// <summary>
        /// 后台管理员登录检查：AdminUser（name与key）和pruviewCookie，缺少或不符时转到后台登录页
        /// </summary>
        public void AdminLogin()
        {
            HttpCookie admin = CurrRequest.Cookies["AdminUser"];
            // Passing needs a name, a key equal to the HMAC recomputed for that name, and the
            // presence of pruviewCookie; pruviewCookie's value is not checked.
            if (admin == null || string.IsNullOrEmpty(admin["name"]) || admin["key"] != AdminKey(admin["name"])
                || CurrRequest.Cookies["pruviewCookie"] == null)
            {
                GoLogin("~/Admin/Default.aspx");
            }
        }

        // 管理员Cookie的key：HMAC-SHA256(sitekey, UserAgent + name)
        private static string AdminKey(string name)
        {
            object sitekey = HttpContext.Current.Application["sitekey"];
            if (sitekey == null)
            {
                return null;
            }
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(sitekey.ToString())))
            {
                // The user agent is part of the HMAC input, so a cookie moved to a browser with
                // another user agent fails. The hash becomes 64 uppercase hex characters with no
                // dashes.
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(CurrRequest.UserAgent + name));
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }

        /// <summary>
        /// 个人会员登录检查（Cookie：User）
        /// </summary>
        public void MyUserLogin()
        {
            // Only the presence of the cookie is checked.
            if (CurrRequest.Cookies["User"] == null)
            {
                GoLogin("~/login.aspx");
            }
        }

        /// <summary>
        /// 企业会员登录检查（Cookie：qyUser）
        /// </summary>
        public void MyqyLogin()
        {
            if (CurrRequest.Cookies["qyUser"] == null)
            {
                GoLogin("~/login.aspx");
            }
        }

        /// <summary>
        /// 学校登录检查（Cookie：slname）
        /// </summary>
        public void MySlLogin()
        {
            if (CurrRequest.Cookies["slname"] == null)
            {
                GoLogin("~/school");
            }
        }

        /// <summary>
        /// 猎头顾问登录检查（Cookie：hunter_person[id]与[key]）
        /// </summary>
        public void Hunter_Person_Login()
        {
            HttpCookie cookie = CurrRequest.Cookies["hunter_person"];
            // The id and key are subkeys of the single hunter_person cookie.
            if (cookie == null || string.IsNullOrEmpty(cookie["id"]) || cookie["key"] != HunterKey("hunter_person", cookie["id"]))
            {
                GoLogin("~/lietou_Person/login.aspx");
            }
        }

        // 猎头Cookie的key：HMAC-SHA256(sitekey, UserAgent + Cookie名 + id)，与 BrivaNor.BLL.Hunter.Account.FormatCookie 相同
        private static string HunterKey(string cookieName, string id)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(HttpContext.Current.Application["sitekey"].ToString())))
            {
                // Including the cookie name means a key made for hunter_person does not validate
                // for hunter_gs with the same id.
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(CurrRequest.UserAgent + cookieName + id));
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }

        /// <summary>
        /// 猎头公司登录检查（Cookie：hunter_gs与hunter_gs_key）
        /// </summary>
        public void Hunter_gs_Login()
        {
            HttpCookie cookie = CurrRequest.Cookies["hunter_gs"];
            HttpCookie key = CurrRequest.Cookies["hunter_gs_key"];
            // The company id is the value of hunter_gs, and its key is kept in the separate cookie
            // hunter_gs_key.
            if (cookie == null || string.IsNullOrEmpty(cookie.Value) || key == null || key.Value != HunterKey("hunter_gs", cookie.Value))
            {
                GoLogin("~/lietou_Company/login.aspx");
            }
        }

        /// <summary>
        /// 写个人会员登录Cookie：User[name]
        /// </summary>
        public void UserCookie(string name)
        {
            // No Expires is set, so this is a session cookie that lasts until the browser closes.
            HttpCookie cookie = new HttpCookie("User");
            cookie["name"] = name;
            CurrResponse.Cookies.Add(cookie);
        }

        /// <summary>
        /// 写企业会员登录Cookie：qyUser[name]
        /// </summary>
        public void qyCookie(string name)
        {
            HttpCookie cookie = new HttpCookie("qyUser");
            cookie["name"] = name;
            CurrResponse.Cookies.Add(cookie);
        }

        /// <summary>
        /// 写Cookie，hours小时后过期
        /// </summary>
        public void WriteCookie(string name, string value, int hours)
        {
            HttpCookie cookie = new HttpCookie(name, value);
            // The expiry is counted from now. A negative hours value gives a past expiry, which
            // makes the browser delete the cookie.
            cookie.Expires = DateTime.Now.AddHours(hours);
            CurrResponse.Cookies.Add(cookie);
        }

        #endregion
    }
}
