/*
 * The data access helper every DAL class (and the BLL and the web) runs its SQL through. Each call
 * opens its own SqlConnection on the "jaldeRex" connection string, the entry the installer writes
 * into web.config, runs one command and closes the connection again; ExecuteReader leaves the
 * connection open until the caller closes the reader.
 */
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace BrivaNor.DAL.Basic
{
    /// <summary>
    /// 数据库操作辅助类
    /// </summary>
    public class DbHelper
    {
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["jaldeRex"].ConnectionString; }
        }

        /// <summary>
        /// 执行命令，返回影响的行数
        /// </summary>
        public static int ExecuteNonQuery(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, commandParameters);
                int rows = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return rows;
            }
        }

        public static int ExecuteNonQuery(string cmdText)
        {
            return ExecuteNonQuery(CommandType.Text, cmdText);
        }

        /// <summary>
        /// 执行命令，返回第一行第一列
        /// </summary>
        public static object ExecuteScalar(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, commandParameters);
                object value = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return value;
            }
        }

        /// <summary>
        /// 执行命令，返回SqlDataReader，关闭Reader时关闭连接
        /// </summary>
        public static SqlDataReader ExecuteReader(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            SqlConnection conn = new SqlConnection(ConnectionString);
            try
            {
                SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, commandParameters);
                SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return reader;
            }
            catch
            {
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// 执行命令，返回DataTable
        /// </summary>
        public static DataTable ExecuteTable(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, commandParameters);
                // 表属于一个DataSet：调用者经 .DataSet 取多条语句的各个结果集
                DataSet ds = new DataSet();
                new SqlDataAdapter(cmd).Fill(ds);
                cmd.Parameters.Clear();
                return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
            }
        }

        public static DataTable ExecuteTable(string cmdText)
        {
            return ExecuteTable(CommandType.Text, cmdText);
        }

        private static SqlCommand PrepareCommand(SqlConnection conn, CommandType cmdType, string cmdText, DbParameter[] commandParameters)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            SqlCommand cmd = new SqlCommand(cmdText, conn);
            cmd.CommandType = cmdType;
            if (commandParameters != null)
            {
                foreach (DbParameter parm in commandParameters)
                    if (parm != null)
                        cmd.Parameters.Add(parm);
            }
            return cmd;
        }
    }
}
