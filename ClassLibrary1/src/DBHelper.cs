/*
 * Runs SQL Server commands through static helpers that return a data reader, a filled DataTable or
 * an affected-row count. Each public method gets a SqlClient command and connection from the
 * factory methods of Provider_Class. It then hands them to PrepareCommand, which opens the
 * connection if needed and sets the command text, type, the shared Timeout and any non-null
 * parameters. Overloads without a connection string use CmsConString, which is read from
 * configuration when the class is first used.
 */
using System.Data;
using System.Configuration;
using System.Data.Common;
using System.Data.SqlClient;

namespace ClassLibrary1
{
    /// <summary>
    /// Factory methods that return SqlClient objects, the first two typed as their provider-neutral
    /// base classes; C1_DBHelp inherits them, so its helpers call them unqualified.
    /// </summary>
    public class Provider_Class
    {
        public static DbCommand CreateCommand()
        {
            return new SqlCommand();
        }
        public static DbConnection CreateConnection()
        {
            return new SqlConnection();
        }
        public static SqlDataAdapter CreateDataAdapter()
        {
            return new SqlDataAdapter();
        }
        public static SqlParameter CreateParameter()
        {
            return new SqlParameter();
        }
 
    }

    /// <summary>
    /// 数据库操作辅助类
    /// </summary>
    public class C1_DBHelp : Provider_Class
    {
        // database connection string 数据库连接字符串
        public static string CmsConString = System.Configuration.ConfigurationManager.ConnectionStrings["0745Job"].ConnectionString;


        // execute command timeout time  执行命令超时时间
        // default is 30 seconds 默认为 30秒
        public static int Timeout = 30;
        // set 'Timeout' default 设置默认时间 
        public static void SetTimeoutDefault()
        {
            // Restores the starting value; PrepareCommand reads Timeout on every call, so any
            // changed value applies to all later commands until this runs.
            C1_DBHelp.Timeout = 30;
        }

        // execute command and return DataReader  执行命令返回SQLDataReader对象
        public static DbDataReader ExecuteReader(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            return ExecuteReader(C1_DBHelp.CmsConString, cmdType, cmdText, commandParameters);
        }

        // execute command and return DataReader  执行命令返回SQLDataReader对象
        public static DbDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DbCommand cmd = CreateCommand();
            DbConnection conn = CreateConnection();
            // The connection is not in a using block because the returned reader needs it open; it
            // closes when the caller closes or disposes the reader (CloseConnection), or in the
            // catch below if preparing or executing fails.
            conn.ConnectionString = connectionString;
            try
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                DbDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // Clearing detaches the caller's SqlParameter objects from this command, since a
                // SqlParameter may belong to only one parameter collection at a time.
                cmd.Parameters.Clear();
                return rdr;
            }
            catch
            {
                // Closes the connection that no reader will own, then rethrows the original
                // exception unchanged.
                conn.Close();
                throw;
            }
        }

        // execute command and return DataTable  执行命令返回DataTable对象
        public static DataTable ExecuteTable(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            return ExecuteTable(C1_DBHelp.CmsConString, cmdType, cmdText, commandParameters);
        }

        // execute command and return DataTable  执行命令返回DataTable对象
        public static DataTable ExecuteTable(string connectionString, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DbCommand cmd = CreateCommand();

            // The using block closes the connection once Fill has buffered every row in memory, so
            // the returned table stays usable afterwards.
            using (DbConnection conn = CreateConnection())
            {
                conn.ConnectionString = connectionString;
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);

                DbDataAdapter adp = CreateDataAdapter();
                adp.SelectCommand = cmd;

                DataSet ds = new DataSet();
                // Only the table named Result is returned; further result sets, which Fill stores
                // under other names, are dropped with the DataSet.
                adp.Fill(ds, "Result");

                cmd.Parameters.Clear();
                return ds.Tables["Result"];
            }
        }

        // execute command and return DataTable  执行命令返回DataTable对象
        public static DataTable ExecuteTable(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DbCommand cmd = CreateCommand();
            // The caller owns this connection: PrepareCommand opens it if it is not open, and
            // nothing here closes it, so it is left open on return.
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            DbDataAdapter adp = CreateDataAdapter();
            adp.SelectCommand = cmd;

            DataSet ds = new DataSet();
            adp.Fill(ds, "Result");

            cmd.Parameters.Clear();
            return ds.Tables["Result"];
        }

        // execute command and return affected rows  执行命令返回受影响的行数
        public static int ExecuteNonQuery(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DbCommand cmd = CreateCommand();

            using (DbConnection conn = CreateConnection())
            {
                // Always runs against CmsConString; no overload of this method takes a connection
                // string or connection.
                conn.ConnectionString = C1_DBHelp.CmsConString;
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                int val = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return val;
            }
        }

        // prepare command  准备命令
        private static void PrepareCommand(DbCommand cmd, DbConnection conn, DbTransaction trans, CommandType cmdType, string cmdText, DbParameter[] cmdParms)
        {
            // open connection if closed  如果连接关闭则打开连接
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            // set transaction  设置事务
            if (trans != null)
                cmd.Transaction = trans;
            cmd.CommandType = cmdType;
            // CommandTimeout is taken in seconds from the shared static Timeout, so a change made
            // by any caller affects every later command in the process.
            cmd.CommandTimeout = C1_DBHelp.Timeout;

            // when command parameters not null  存在参数时设置参数
            if (cmdParms != null)
            {
                // Null entries are skipped instead of added; calling with no parameters gives an
                // empty array and adds nothing, while an explicit null array is caught by the
                // check above.
                foreach (DbParameter parm in cmdParms)
                    if (parm != null)
                        cmd.Parameters.Add(parm);
            }
        }
    }

}
