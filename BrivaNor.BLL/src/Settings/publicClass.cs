/*
 * Expands a comma-separated list of ids from a given table so that any top-level id (pid "0") is
 * replaced by its direct children followed by itself. Ids that are not top-level pass through as
 * given, and ids with no matching row are dropped. For example, with "3,7", where 3 has pid 0 and
 * children 10 and 11, and 7 is a child, the result is "10,11,3,7". Duplicates are not removed, so
 * listing a parent and one of its children yields that child twice.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BrivaNor.Model;
using BrivaNor.DAL.Basic;
using System.Data.SqlClient;

namespace BrivaNor.BLL.Settings
{
    /// <summary>
    /// 公共方法
    /// </summary>
    public class publicClass
    {
        /// <summary>
        /// 根据父级编号获取下级编号,若是下级的，则返回结果原样
        /// </summary>
        /// <param name="idString">需要查找的父级编号</param>
        /// <param name="Table">读取的表名</param>
        /// <returns></returns>
        public static string ParentIDtoChildID(string idString, string Table)
        {
            List<string> reString = new List<string>();
            try
            {
                // Empty entries are dropped, so "3,,7" and a trailing comma behave like "3,7"; an
                // empty input gives an empty result.
                IEnumerable<string> temp = idString.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).AsEnumerable();
                foreach (var id in temp)
                {
                    using (SqlDataReader pdr = DbHelper.ExecuteReader(CommandType.Text, "select * from " + Table + " where id=@id", new DbParameter[] { new SqlParameter("@id", id) }))
                    {
                        if (pdr.Read())
                        {
                            // Only one level is expanded: children of a top-level id are added but
                            // their own children are not looked up.
                            if (pdr["pid"].ToString() == "0")//父级
                            {
                                var dt = DbHelper.ExecuteTable(CommandType.Text, "select id from " + Table + " where pid=@pid", new DbParameter[] { new SqlParameter("@pid", id) });
                                foreach (DataRow child in dt.Rows)
                                {
                                    reString.Add(child[0].ToString());
                                }
                                reString.Add(id);
                            }
                            else
                                reString.Add(id);
                        }
                        else
                            continue;
                    }
                }
            }
            catch
            {
                // Any failure during the lookups returns the original input unchanged, discarding
                // ids already collected.
                return idString;
            }
            return string.Join(",", reString.ToArray());
        }
    }
}
