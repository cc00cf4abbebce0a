/*
 * Stands for the DbHelperSQL class of the code generator's DBUtility library, which the generated
 * DAL classes (WillJobClass, systemMsg) and some web classes call. Written from those callers: it
 * runs their SQL on the site's database through BrivaNor.DAL.Basic.DbHelper.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;

namespace Maticsoft.DBUtility
{
    public class DbHelperSQL
    {
        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            return DbHelper.ExecuteNonQuery(CommandType.Text, SQLString, cmdParms);
        }

        /// <summary>
        /// 执行查询，返回第一行第一列；没有结果或为空时返回null
        /// </summary>
        public static object GetSingle(string SQLString, params SqlParameter[] cmdParms)
        {
            object obj = DbHelper.ExecuteScalar(CommandType.Text, SQLString, cmdParms);
            if (obj == null || obj == DBNull.Value)
                return null;
            return obj;
        }

        /// <summary>
        /// 执行计数查询，结果大于0时返回true
        /// </summary>
        public static bool Exists(string SQLString, params SqlParameter[] cmdParms)
        {
            object obj = GetSingle(SQLString, cmdParms);
            if (obj == null)
                return false;
            int count;
            return int.TryParse(obj.ToString(), out count) ? count > 0 : true;
        }

        /// <summary>
        /// 执行查询，返回DataSet
        /// </summary>
        public static DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection conn = new SqlConnection(DbHelper.ConnectionString))
            {
                SqlCommand cmd = new SqlCommand(SQLString, conn);
                if (cmdParms != null)
                {
                    foreach (SqlParameter parm in cmdParms)
                        if (parm != null)
                            cmd.Parameters.Add(parm);
                }
                DataSet ds = new DataSet();
                new SqlDataAdapter(cmd).Fill(ds, "ds");
                cmd.Parameters.Clear();
                return ds;
            }
        }
    }
}
