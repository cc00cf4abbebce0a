/*
 * Reads the industries marked show=1 from TradeTree, highest paixu first and newer ids first
 * within equal paixu.
 */
using System.Data;
using Maticsoft.DBUtility;

namespace BrivaNor.Code
{
    /// <summary>
    /// 行业（TradeTree表）
    /// </summary>
    public class TradeTreeModel
    {
        /// <summary>
        /// 显示的前top个行业
        /// </summary>
        public DataSet GetListTop(int top)
        {
            // top is an int placed into the SQL text. 0 returns no rows.
            return DbHelperSQL.Query("select top " + top + " * from TradeTree where show=1 order by paixu desc, id desc");
        }
    }
}
