/*
 * Reads news categories from Article_Class and article lists from Article_Content; the public
 * methods return model objects rather than tables. The three list methods share one pattern: build
 * filter fragments that each start with 'and', strip the first 'and', append an ORDER BY chosen
 * from NewsOrderType, run the query, then copy each row into a MinList numbered from 1. PopList
 * and PopListWithSummary take the first PopNum rows in a single query, while List hands the pieces
 * to DB.MyExecutePage for paging and adds a title keyword filter. ToIdList reduces the caller's
 * source list to integer text before it is embedded in the SQL.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;
using Dictionary = BrivaNor.Model.Dictionary.Model;
using Enums = BrivaNor.Model.News.Enums;
using Model = BrivaNor.Model.News.Model;

namespace BrivaNor.DAL.News
{
    public class News
    {
        /// <summary>
        /// Splits a comma list, drops blank items and reparses each item as an int, so only
        /// canonical integers reach the SQL; for example, " 3, ,007" gives "3,7". A non-numeric
        /// item throws FormatException and one beyond the int range throws OverflowException, which
        /// stops the calling query.
        /// </summary>
        private static string ToIdList(string ids)
        {
            List<string> items = new List<string>();
            foreach (string item in ids.Split(','))
            {
                if (item.Trim().Length > 0)
                {
                    items.Add(int.Parse(item.Trim()).ToString());
                }
            }
            return string.Join(",", items.ToArray());
        }
        public static Dictionary.DicItem GetNewsClasse(int ClassID)
        {
            // Only the first row is used, and when the id matches nothing the method returns null
            // instead of an empty item.
            DataTable dt = DbHelper.ExecuteTable("select id as ClassID,pid,Article_Class_Name as ClassName from Article_Class where id=" + ClassID);
            if (dt.Rows.Count > 0)
            {
                return new Dictionary.DicItem
                {
                     Value = dt.Rows[0]["ClassID"].ToString(),
                     Name = dt.Rows[0]["ClassName"].ToString(),
                     PID = dt.Rows[0]["pid"].ToString()
                };
            }
            else { return null; }
        }
        public static List<Dictionary.DicItem> GetNewsClasses(int? PID)
        {
            string sql = "select id as ClassID,pid,Article_Class_Name as ClassName from Article_Class";
            // A null PID returns every class; a value returns only that class's direct children.
            if (PID.HasValue)
            {
                sql += " where pid=" + PID.Value;
            }

            DataTable dt = DbHelper.ExecuteTable(sql);
            List<Dictionary.DicItem> NewsClasses = new List<Dictionary.DicItem>();
            int ii = 0;
            foreach (DataRow dr in dt.Rows)
            {
                ii++;
                Dictionary.DicItem  nc = new Dictionary.DicItem();
                nc.Value = dr["ClassID"].ToString();
                nc.Name = dr["ClassName"].ToString();
                nc.PID =dr["pid"].ToString();
                NewsClasses.Add(nc);
            }
            return NewsClasses;
        }

        public static List<Model.MinList> PopListWithSummary(int PopNum, int? NewsClasID, string host_class, Enums.NewsOrderType OrderBy)
        {
            string sql = "select top " + PopNum + " a.id,a.title,a.AddTime,a.image,a.summary,a.TitleColor from [Article_Content] a join Article_Class c on a.pid=c.id ";
            string where = "";
            // Matches articles in the given class and in its direct child classes, since either
            // c.pid or c.id may equal the value.
            if (NewsClasID.HasValue)
            {
                where += "and (c.pid = '" + NewsClasID.Value + "' or c.id = '" + NewsClasID.Value + "') ";
            }
            // An empty or null host_class limits the list to ArticleFrom -1; otherwise it is
            // limited to the listed sources.
            if (string.IsNullOrEmpty(host_class))
            {
                where += "and ArticleFrom =-1 ";
            }
            else
            {
                where += "and ArticleFrom in (" + ToIdList(host_class) + ") ";
            }
            // Substring(3) removes the leading 'and' but keeps its space, so "and x and y "
            // becomes " x and y ".
            if (where != "")
            {
                sql += " where " + where.Substring(3);
            }
            // NewsOrderType values other than Orders and Hot add no ORDER BY, which leaves SQL
            // Server to decide which PopNum rows come back.
            switch (OrderBy)
            {
                case Enums.NewsOrderType.Orders:
                    sql += " order by a.orders desc, a.id desc ";
                    break;
                case Enums.NewsOrderType.Hot:
                    sql += " order by a.LookCount desc ";
                    break;
            }

            DataTable dt = DbHelper.ExecuteTable(sql);
            List<Model.MinList> NewsList = new List<Model.MinList>();
            int ii = 0;
            foreach (DataRow dr in dt.Rows)
            {
                ii++;
                Model.MinList nl = new Model.MinList();
                nl.AddTime = System.Convert.ToDateTime(dr["AddTime"]);
                nl.ID = System.Convert.ToInt32(dr["ID"]);
                nl.Image = dr["Image"].ToString();
                // Index is the 1-based position in the returned list.
                nl.Index = ii;
                nl.Summary = dr["Summary"].ToString();
                nl.Title = dr["Title"].ToString();
                nl.Color = dr["TitleColor"].ToString();
                NewsList.Add(nl);
            }
            return NewsList;
        }

        /// <summary>
        /// Runs the same query as PopListWithSummary without the summary column, so Summary is left
        /// unset on each item.
        /// </summary>
        public static List<Model.MinList> PopList(int PopNum, int? NewsClasID, string host_class, Enums.NewsOrderType OrderBy)
        {
            //根据参数组合sql语句where条件
            string sql = "select top " + PopNum + " a.id,a.title,a.AddTime,a.image,a.TitleColor from [Article_Content] a join Article_Class c on a.pid=c.id ";
            string where = "";
            // NewsClasID is concatenated directly here; since HasValue is true, its text is the
            // number itself.
            if (NewsClasID.HasValue)
            {
                where += "and (c.pid = '" + NewsClasID + "' or c.id = '" + NewsClasID + "') ";
            }
            if (string.IsNullOrEmpty(host_class))
            {
                where += "and ArticleFrom =-1 ";
            }
            else
            {
                where += "and ArticleFrom in (" + ToIdList(host_class) + ") ";
            }
            if (where != "")
            {
                sql += " where " + where.Substring(3);
            }
            switch (OrderBy)
            {
                case Enums.NewsOrderType.Orders:
                    sql += " order by a.orders desc, a.id desc ";
                    break;
                case Enums.NewsOrderType.Hot:
                    sql += " order by a.LookCount desc ";
                    break;
            }

            DataTable dt = DbHelper.ExecuteTable(sql);
            List<Model.MinList> NewsList = new List<Model.MinList>();
            int ii = 0;
            foreach (DataRow dr in dt.Rows)
            {
                ii++;
                Model.MinList nl = new Model.MinList();
                nl.AddTime = System.Convert.ToDateTime(dr["AddTime"]);
                nl.ID = System.Convert.ToInt32(dr["ID"]);
                nl.Image = dr["Image"].ToString();
                nl.Index = ii;
                nl.Title = dr["Title"].ToString();
                nl.Color = dr["TitleColor"].ToString();
                NewsList.Add(nl);
            }
            return NewsList;
        }
        /// <summary>
        /// A paged form of PopList with an optional title keyword; DB.MyExecutePage overwrites
        /// RecordCount and PageCount whatever the caller passes in.
        /// </summary>
        public static List<Model.MinList> List(Model.SearchKey key, int Page,
            int PageSize, ref int RecordCount, ref int PageCount)
        {
            string Field = "a.id,a.title,a.AddTime,a.image,a.TitleColor ";
            string tablename = " [Article_Content] a join Article_Class c on a.pid=c.id  ";
            string strWhere = "";
            string strOrderBy = "";
            if (key.NewsClasID.HasValue)
            {
                strWhere += "and (c.pid = '" + key.NewsClasID + "' or c.id = '" + key.NewsClasID + "') ";
            }
            if (string.IsNullOrEmpty(key.host_class))
            {
                strWhere += "and ArticleFrom =-1 ";
            }
            else
            {
                strWhere += "and ArticleFrom in (" + ToIdList(key.host_class) + ") ";
            }
            if (!string.IsNullOrEmpty(key.keyword))
            {
                // Single quotes in the keyword are doubled so they stay inside the quoted LIKE
                // pattern.
                strWhere += "and a.title like '%" + key.keyword.Replace("'", "''") + "%' ";
            }
            // Substring(4) strips 'and ' together with its space, so "and (c.pid ...) and
            // ArticleFrom =-1 " becomes "(c.pid ...) and ArticleFrom =-1 ".
            if (strWhere != "")
            {
                strWhere = strWhere.Substring(4);
            }

            // For NewsOrderType values other than Orders and Hot, strOrderBy stays empty when it
            // is passed to DB.MyExecutePage.
            switch (key.OrderBy)
            {
                case Enums.NewsOrderType.Orders:
                    strOrderBy += "a.orders desc, a.id desc ";
                    break;
                case Enums.NewsOrderType.Hot:
                    strOrderBy += " a.LookCount desc ";
                    break;
            }

            DataTable dt = DB.MyExecutePage(Field, tablename, strWhere, "a.id", strOrderBy, Page, PageSize, out RecordCount, out PageCount);
            List<Model.MinList> NewsList = new List<Model.MinList>();
            int ii = 0;
            foreach (DataRow dr in dt.Rows)
            {
                ii++;
                Model.MinList nl = new Model.MinList();
                nl.AddTime = System.Convert.ToDateTime(dr["AddTime"]);
                nl.ID = System.Convert.ToInt32(dr["ID"]);
                nl.Image = dr["Image"].ToString();
                // ii starts again on each call, so on page 2 the first item still has Index 1.
                nl.Index = ii;
                nl.Title = dr["Title"].ToString();
                nl.Color = dr["TitleColor"].ToString();
                NewsList.Add(nl);
            }
            return NewsList;
        }
    }
}
