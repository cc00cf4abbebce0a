/*
 * Adds, renames and deletes rows of the Bumen table, each through a parameterized statement run by
 * DbHelper.ExecuteNonQuery with nothing returned. Add ties a new row to a company through the
 * qyname column, while Update and Delete find a row by its id alone.
 */
using System.Linq;
using BrivaNor.DAL.Basic;
using System.Data;
using System.Data.SqlClient;

namespace BrivaNor.DAL.Company
{
    public class Department
    {
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="pname">用户ID</param>
        /// <param name="DepartmentName">部门名称</param>
        public static void Add(string pname, string DepartmentName)
        {
            SqlParameter[] arParms = {
                                      new SqlParameter("@pname",pname),
                                      new SqlParameter("@DepartmentName",DepartmentName)
                                  };
            // The server's getdate() sets addtime at insert time, so the caller supplies no
            // timestamp.
            string str = "insert into Bumen (qyname,bumen_name,addtime) values (@pname,@DepartmentName,getdate())";
            DbHelper.ExecuteNonQuery(CommandType.Text, str, arParms);
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="ID">编号</param>
        /// <param name="DepartmentName">部门名称</param>
        public static void Update(int ID, string DepartmentName)
        {
            SqlParameter[] arParms = {
                                      new SqlParameter("@ID",ID),
                                      new SqlParameter("@DepartmentName",DepartmentName)
                                  };
            // Only the name changes, and qyname and addtime keep the values Add gave them. An ID
            // with no matching row affects no rows, and the row count is not checked.
            string str = "update Bumen set bumen_name=@DepartmentName where id=@ID";
            DbHelper.ExecuteNonQuery(CommandType.Text, str, arParms);

        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="ID">编号</param>
        public static void Delete(int ID)
        {
            SqlParameter[] arParms = {
                                      new SqlParameter("@ID",ID)
                                  };
            // An id with no matching row deletes nothing, and the affected row count is discarded.
            string str = "delete from Bumen where id=@id ";
            DbHelper.ExecuteNonQuery(CommandType.Text, str, arParms);
        }

    }
}
