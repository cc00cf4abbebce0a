/*
 * Reads news categories from Article_Class and article lists from Article_Content joined to their
 * category. The three list methods share one filter: a category matches itself or its direct
 * children. The ArticleFrom filter comes from host_class after ToIdList turns it into a
 * comma-separated list of integers, or falls back to -1 when host_class is empty. PopList and
 * PopListWithSummary fetch the first N rows with TOP, while List adds a title keyword and passes
 * the pieces to DB.MyExecutePage for one page. Each result row becomes a MinList whose Index is
 * its 1-based position among the returned rows.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using BrivaNor.DAL.Basic;
using System.Collections.Generic;
using BrivaNor.Model.News.Model;
using BrivaNor.Model.Dictionary.Model;
namespace BrivaNor.DAL.News
{
    /// <summary>
    /// Only static query methods, with no state kept between calls.
    /// </summary>
    public class News
    {
        /// <summary>
        /// Makes host_class fit an IN list by keeping only whole integers. For example " '3', 7 ,,"
        /// becomes "3,7", and any part that is not an integer throws ArgumentException before a
        /// query is built.
        /// </summary>
        private static string ToIdList(string values)
        {
            var ids = new List<string>();
            foreach (var s in values.Split(','))
            {
                // Whitespace is trimmed both outside and inside the single quotes, so " '12' " and
                // "12" both give 12.
                var t = s.Trim().Trim('\'').Trim();
                if (t.Length == 0) continue;
                long n;
                // Parsing with the invariant culture and writing the number back out means each
                // part reaches the SQL as a plain integer: "+5" becomes 5, "007" becomes 7, and
                // "3a" throws.
                if (!long.TryParse(t, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
                    throw new ArgumentException("host_class");
                ids.Add(n.ToString(CultureInfo.InvariantCulture));
            }
            // A value made only of commas, spaces or quotes, such as ",,", leaves nothing to match
            // and also throws.
            if (ids.Count == 0) throw new ArgumentException("host_class");
            return string.Join(",", ids.ToArray());
        }

        /// <summary>
        /// 根据ID来获取指定的资讯类别
        /// </summary>
        public static DicItem GetNewsClasse(int ClassID)
        {
            // Only the first row is used, and with no matching id the method returns null rather
            // than an empty item.
            var dt = DbHelper.ExecuteTable("select id as ClassID,pid,Article_Class_Name as ClassName from Article_Class where id=" + ClassID.ToString());
            if (dt.Rows.Count > 0)
            {
                return new DicItem { Value = dt.Rows[0]["ClassID"].ToString(), Name = dt.Rows[0]["ClassName"].ToString(), PID = dt.Rows[0]["pid"].ToString() };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取指定的资讯类别列表
        /// </summary>
        public static List<DicItem> GetNewsClasses(int? PID)
        {
            string strSQL = "select id as ClassID,pid,Article_Class_Name as ClassName from Article_Class";
            // With PID null every category is returned; otherwise only the categories whose pid
            // equals it, which is one level of the tree.
            if (PID.HasValue)
            {
                strSQL += " where pid=" + PID.Value.ToString();
            }

            var dt = DbHelper.ExecuteTable(strSQL);

            var lst = new List<DicItem>();
            int i = 0;
            foreach (DataRow r in dt.Rows)
            {
                i++;
                lst.Add(new DicItem { Value = r["ClassID"].ToString(), Name = r["ClassName"].ToString(), PID = r["pid"].ToString() });
            }

            return lst;
        }



        /// <summary>
        /// 弹出指定条数的新闻列表，并且每条显示序号及摘要
        /// </summary>
        public static List<MinList> PopListWithSummary(int PopNum, int? NewsClasID, string host_class, Model.News.Enums.NewsOrderType OrderBy)
        {
            // PopNum goes straight into TOP: 0 gives an empty list and a negative number makes SQL
            // Server reject the query.
            string strSQL = "select top " + PopNum.ToString() + " a.id,a.title,a.AddTime,a.image,a.summary,a.TitleColor from [Article_Content] a join Article_Class c on a.pid=c.id ";
            string strWhere = "";
            if (NewsClasID.HasValue)
            {
                // Matches articles filed under the category itself or under any category whose
                // parent it is, one level deep only; the number is compared as a quoted literal.
                strWhere += "and (c.pid = '" + NewsClasID.Value.ToString() + "' or c.id = '" + NewsClasID.Value.ToString() + "') ";
            }
            // An empty or null host_class limits results to ArticleFrom -1. A non-empty one must
            // pass ToIdList, which throws on bad input before any query runs.
            if (string.IsNullOrEmpty(host_class))
            {
                strWhere += "and ArticleFrom =-1 ";
            }
            else
            {
                strWhere += "and ArticleFrom in (" + ToIdList(host_class) + ") ";
            }

            if (strWhere != "")
            {
                // Every clause starts with "and", so Substring(3) drops that word. The host_class
                // branch always adds a clause, so a where clause is always applied.
                strSQL += " where " + strWhere.Substring(3);
            }

            // Values other than Default and LookCount add no ORDER BY, which leaves the choice of
            // rows taken by TOP to the server.
            switch (OrderBy)
            {
                case Model.News.Enums.NewsOrderType.Default:
                    strSQL += " order by a.orders desc, a.id desc ";
                    break;
                case Model.News.Enums.NewsOrderType.LookCount:
                    strSQL += " order by a.LookCount desc ";
                    break;
            }

            var dt = DbHelper.ExecuteTable(strSQL);

            var lst = new List<MinList>();
            int i = 0;


            // Lookups of a column by name ignore case, so "ID" reads the selected id column; a
            // NULL AddTime or id makes Convert throw.
            foreach (DataRow r in dt.Rows)
            {
                i++;
                lst.Add(new MinList
                {
                    AddTime = Convert.ToDateTime(r["AddTime"]),
                    ID = Convert.ToInt32(r["ID"]),
                    Image = r["Image"].ToString(),
                    Index = i,
                    Summary = r["Summary"].ToString(),
                    Title = r["Title"].ToString(),
                    Color = r["TitleColor"].ToString()
                });
            }

            return lst;
        }

        /// <summary>
        /// 弹出指定条数的热门头条
        /// </summary>
        public static List<MinList> PopList(int PopNum, int? NewsClasID, string host_class, Model.News.Enums.NewsOrderType OrderBy)
        {
            // This is the PopListWithSummary query without the summary column, so Summary is left
            // unset on these items.
            string strSQL = "select top " + PopNum.ToString() + " a.id,a.title,a.AddTime,a.image,a.TitleColor from [Article_Content] a join Article_Class c on a.pid=c.id ";

            string strWhere = "";
            if (NewsClasID.HasValue)
            {
                strWhere += "and (c.pid = '" + NewsClasID.Value.ToString() + "' or c.id = '" + NewsClasID.Value.ToString() + "') ";
            }
            if (string.IsNullOrEmpty(host_class))
            {
                strWhere += "and ArticleFrom =-1 ";
            }
            else
            {
                strWhere += "and ArticleFrom in (" + ToIdList(host_class) + ") ";
            }

            if (strWhere != "")
            {
                strSQL += " where " + strWhere.Substring(3);
            }

            switch (OrderBy)
            {
                case Model.News.Enums.NewsOrderType.Default:
                    strSQL += " order by a.orders desc, a.id desc ";
                    break;
                case Model.News.Enums.NewsOrderType.LookCount:
                    strSQL += " order by a.LookCount desc ";
                    break;
            }

            var dt = DbHelper.ExecuteTable(strSQL);

            var lst = new List<MinList>();
            int i = 0;
            foreach (DataRow r in dt.Rows)
            {
                i++;
                lst.Add(new MinList
                {
                    AddTime = Convert.ToDateTime(r["AddTime"]),
                    ID = Convert.ToInt32(r["ID"]),
                    Image = r["Image"].ToString(),
                    Index = i,
                    Title = r["Title"].ToString(),
                    Color = r["TitleColor"].ToString()
                });
            }

            return lst;
        }



        /// <summary>
        /// 根据查询的条件获取简要的列表
        /// </summary>
        public static List<MinList> List(SearchKey key, int Page, int PageSize, out int RecordCount, out int PageCount)
        {
            string p_cols = "a.id,a.title,a.AddTime,a.image,a.TitleColor ";
            string p_table = " [Article_Content] a join Article_Class c on a.pid=c.id  ";
            string p_where = "";
            string p_order = "";

            if (key.NewsClasID.HasValue)
            {
                p_where += "and (c.pid = '" + key.NewsClasID.ToString() + "' or c.id = '" + key.NewsClasID.ToString() + "') ";
            }

            if (string.IsNullOrEmpty(key.host_class))
            {
                p_where += "and ArticleFrom =-1 ";
            }
            else
            {
                p_where += "and ArticleFrom in (" + ToIdList(key.host_class) + ") ";
            }

            // Single quotes are doubled so the literal stays intact; % and _ in the keyword still
            // act as LIKE wildcards.
            if (!string.IsNullOrEmpty(key.keyword))
            {
                p_where += "and a.title like '%" + key.keyword.Replace("'", "''") + "%' ";
            }

            if (p_where != "")
            {
                // Substring(4) removes "and " because p_where is handed on without the where
                // keyword.
                p_where = p_where.Substring(4);
            }




            switch (key.OrderBy)
            {
                case Model.News.Enums.NewsOrderType.Default:
                    p_order += "a.orders desc, a.id desc ";
                    break;
                case Model.News.Enums.NewsOrderType.LookCount:
                    p_order += " a.LookCount desc ";
                    break;
            }


            // The column list, table text, filter, key column a.id and order text go to
            // DB.MyExecutePage with Page and PageSize. Its out values are written into the
            // caller's RecordCount and PageCount.
            var dt = DB.MyExecutePage(p_cols, p_table, p_where, "a.id", p_order, Page, PageSize, out RecordCount, out PageCount);



            var lst = new List<MinList>();
            int i = 0;
            // Index starts again at 1 on every page, so the second page of size 10 still numbers
            // its rows 1 to 10.
            foreach (DataRow r in dt.Rows)
            {
                i++;
                lst.Add(new MinList
                {
                    AddTime = Convert.ToDateTime(r["AddTime"]),
                    ID = Convert.ToInt32(r["ID"]),
                    Image = r["Image"].ToString(),
                    Index = i,
                    Title = r["Title"].ToString(),
                    Color = r["TitleColor"].ToString()
                });
            }

            return lst;
        }
    }
}
