/*
 * Lists, adds and deletes records of table Pgzp. AutoFillPostSearchKey reads a search keyword from
 * the request. List calls List4Show, which assembles the table, WHERE and ORDER BY fragments and
 * hands them to DB.MyExecutePage; List then maps the returned rows into PostListItem objects. Add
 * filters and truncates each text value before passing it to the data layer, and Delete forwards
 * the ID directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.DAL.Basic;
using BrivaNor.Model._1ZP;
using System.Web;

namespace BrivaNor.BLL._1zp
{
    /// <summary>
    /// 一站式招聘用户申请操作类
    /// </summary>
    public class _1Zp
    {
        public static PostSearchKey AutoFillPostSearchKey()
        {
            PostSearchKey _key = new PostSearchKey();
            var _ctx = HttpContext.Current;
            // The request value "key" is URL-decoded and then cut to its first 10 characters, so a
            // longer search term matches only on that prefix.
            _key.key = string.IsNullOrEmpty(_ctx.Request["key"]) ? "" : _ctx.Server.UrlDecode(_ctx.Request["key"]);
            if (!string.IsNullOrEmpty(_key.key))
            {
                _key.key = _key.key.Length > 10 ? _key.key.Substring(0, 10) : _key.key;
            }
            return _key;
        }

        /// <summary>
        /// 一站式招聘用户申请列表
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Page"></param>
        /// <param name="PageSize"></param>
        /// <param name="RecordCount"></param>
        /// <param name="PageCount"></param>
        /// <returns></returns>
        public static List<PostListItem> List(PostSearchKey Key, int Page, int PageSize, out int RecordCount, out int PageCount)
        {
            // All columns are selected, and the loop below reads its fields by column name;
            // Convert throws on a DBNull in ID, PCount or AddTime.
            string _sqlAllFields = " * ";
            DataTable dt = List4Show(Key, Page, PageSize, _sqlAllFields, out RecordCount, out PageCount);
            List<PostListItem> Posts = new List<PostListItem>();
            foreach (DataRow row in dt.Rows)
            {
                Posts.Add(new PostListItem()
                {
                    ID = Convert.ToInt32(row["ID"]),
                    Zw = row["Zw"].ToString(),
                    Company = row["Company"].ToString(),
                    PCount = Convert.ToInt32(row["PCount"]),
                    Yaoqiu =row["Yaoqiu"].ToString(),
                    Lxr = row["Lxr"].ToString(),
                    Mobile = row["Mobile"].ToString(),
                    Dizhi = row["Dizhi"].ToString(),
                    AddTime = Convert.ToDateTime(row["AddTime"])
                });
            }
            return Posts;
        }

        /// <summary>
        /// 一站式招聘用户申请列表
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Page"></param>
        /// <param name="PageSize"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        private static DataTable List4Show(PostSearchKey Key, int Page, int PageSize, string sqlAllFields, out int RecordCount, out int PageCount)
        {
            #region 表名

            // The WHERE and ORDER BY fragments use alias a, so they must change if the alias
            // changes.
            string _tableName = " Pgzp a ";

            #endregion

            #region 查询条件

            string _where = "";
            if (!string.IsNullOrEmpty(Key.key))
            {
                // Single quotes are doubled so the value stays inside the SQL string literal; each
                // condition starts with " and", which the Substring(4) below strips from the first
                // one.
                _where = _where + " and a.zw like '%" + StrEncode.FormatStr(Key.key).Replace("'", "''") + "%'  ";
            }
            if (_where != "")
            {
                _where = _where.Substring(4);
            }

            #endregion

            #region 排序

            // Rows are ordered newest first by id, and "a.id" is also passed to the pager as the
            // key column.
            string _orderBy = " a.id desc";

            #endregion

            // RecordCount and PageCount come back from DB.MyExecutePage through the out
            // parameters.
            return DB.MyExecutePage(sqlAllFields, _tableName, _where, "a.id", _orderBy, Page, PageSize, out RecordCount, out PageCount);
        }

        /// <summary>
        /// 添加一站式招聘用户申请
        /// </summary>
        /// <param name="Zw"></param>
        /// <param name="Company"></param>
        /// <param name="PCount"></param>
        /// <param name="Yaoqiu"></param>
        /// <param name="Lxr"></param>
        /// <param name="Mobile"></param>
        /// <param name="Dizhi"></param>
        /// <returns></returns>
        public static void Add(string Zw, string Company, int PCount, string Yaoqiu, string Lxr, string Mobile, string Dizhi)
        {
            //过滤非法字符
            Zw = StrEncode.FormatStr(Zw);
            // Each value is filtered by StrEncode.FormatStr and then cut to a length limit: 200
            // for Zw, Company and Dizhi, 500 for Yaoqiu, 50 for Lxr and 20 for Mobile. Truncation
            // runs after filtering, so each limit applies to the filtered text.
            Zw = Zw.Length>200 ? Zw.Substring(0, 200) : Zw;
            Company = StrEncode.FormatStr(Company);
            Company = Company.Length>200 ? Company.Substring(0, 200) : Company;
            Yaoqiu = StrEncode.FormatStr(Yaoqiu);
            Yaoqiu = Yaoqiu.Length> 500 ? Yaoqiu.Substring(0, 500) : Yaoqiu;
            Lxr = StrEncode.FormatStr(Lxr);
            Lxr = Lxr.Length>50 ? Lxr.Substring(0, 50) : Lxr;
            Mobile = StrEncode.FormatStr(Mobile);
            Mobile = Mobile.Length>20 ? Mobile.Substring(0, 20) : Mobile;
            Dizhi = StrEncode.FormatStr(Dizhi);
            Dizhi = Dizhi.Length>200 ? Dizhi.Substring(0, 200) : Dizhi;

            DAL._1zp._1Zp.Add(Zw, Company, PCount, Yaoqiu, Lxr, Mobile, Dizhi);
        }

        /// <summary>
        /// 删除一站式招聘用户申请
        /// </summary>
        /// <param name="ID"></param>
        public static void Delete(int ID)
        {
            DAL._1zp._1Zp.Delete(ID);
        }
    }
}
