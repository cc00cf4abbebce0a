/*
 * Lists rows of the agent table filtered by an optional where clause.
 */
using System;
using System.Data;
using Maticsoft.DBUtility;

namespace BrivaNor.Code
{
    /// <summary>
    /// 代理商价格（agent表）：name 代理级别，buy 购买价，get_fj 返点，get_fjover 超额返点
    /// </summary>
    public class agent
    {
        /// <summary>
        /// 按条件取记录
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string sql = "select * from agent";
            // A blank strWhere lists all rows and null throws on Trim. Other text is used as the
            // SQL condition as given.
            if (strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            return DbHelperSQL.Query(sql);
        }
    }
}
