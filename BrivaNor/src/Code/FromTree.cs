/*
 * Looks up regions in the FromTree table through DbHelper. The constructor fills id, pid and name
 * from the first region whose name starts with a given prefix. RandomID picks one region id at
 * random.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace BrivaNor.Code
{
    /// <summary>
    /// 地区（FromTree表）
    /// </summary>
    public class FromTree
    {
        public int id { get; set; }
        public int pid { get; set; }
        public string name { get; set; }

        /// <summary>
        /// 取名称以name开头的地区（采集时按地区名的前两个字查找）
        /// </summary>
        public FromTree(string name)
        {
            // The LIKE pattern is the prefix plus "%", and a null name becomes "", which gives "%"
            // and matches any row. Rows with a larger pid come first, then a smaller id. With no
            // match the properties stay 0 and null.
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select top 1 id,pid,name from FromTree where name like @name order by pid desc,id",
                new SqlParameter("@name", (name ?? "") + "%"));
            if (dt.Rows.Count > 0)
            {
                id = Convert.ToInt32(dt.Rows[0]["id"]);
                pid = Convert.ToInt32(dt.Rows[0]["pid"]);
                this.name = dt.Rows[0]["name"].ToString();
            }
        }

        /// <summary>
        /// 随机取一个地区编号
        /// </summary>
        public static int RandomID()
        {
            object id = DbHelper.ExecuteScalar(CommandType.Text, "select top 1 id from FromTree order by newid()");
            return id == null ? 0 : Convert.ToInt32(id);
        }
    }
}
