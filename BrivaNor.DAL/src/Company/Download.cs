/*
 * Static methods run parameterized SQL through DbHelper against the qyDownWillJob table, where
 * each row records one company downloading one resume. Counting and the existence check both use a
 * count wrapped in isnull. Add inserts a row stamped with the server's current date. Delete
 * removes a row only when both its id and its company match. No state is shared between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;
using System.Data.Common;

namespace BrivaNor.DAL.Company
{
    public class Download
    {
        /// <summary>
        /// 已下载的人才数
        /// </summary>
        public static int DownloadedResumeNum(string CompanyPName)
        {
            DbParameter[] parms = new DbParameter[1];
            parms[0] = new SqlParameter("@CompanyPName", CompanyPName);
            // The count is converted to an int, and zero matching rows yields 0.
            return Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, "select isnull((select count(*) from qyDownWillJob where CompanyPName=@CompanyPName),0)", parms));
        }
        /// <summary>
        /// 是否下载该简历
        /// </summary>
        public static bool HaveDownloadedResume(string CompanyPName, int WillJobID)
        {
            DbParameter[] parms = new DbParameter[2];
            parms[0] = new SqlParameter("@CompanyPName", CompanyPName);
            parms[1] = new SqlParameter("@WillJobID", WillJobID);
            // Any matching row counts as downloaded, including duplicate rows left by repeated Add
            // calls.
            if (Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, "select isnull((select count(*) from qyDownWillJob where CompanyPName=@CompanyPName and WillJobID=@WillJobID),0)", parms)) > 0)
                return true;
            else
                return false;
        }
        public static bool Delete(int ID, string CompanyPName)
        {
            DbParameter[] parms = new DbParameter[2] {
                new SqlParameter("@ID",ID),
                new SqlParameter("@CompanyPName",CompanyPName)
            };
            // The CompanyPName condition limits deletion to that company's own rows, so a
            // mismatched pair deletes nothing.
            string strSql = "delete from QyDownWillJob where id=@ID and [CompanyPName]=@CompanyPName";
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parms);
            // Returns true however many rows were affected, including none.
            return true;
        }
        public static bool Add(string CompanyPName, int WillJobID)
        {
            DbParameter[] parms = new DbParameter[2] { 
                new SqlParameter("@WillJobID",WillJobID),
                new SqlParameter("@CompanyPName",CompanyPName)
            };
            // getdate() takes the date from the database server's clock, and nothing here stops a
            // second row for the same pair.
            string strSql = "insert into QyDownWillJob (WillJobID,CompanyPName,DownloadDate) values(@WillJobID,@CompanyPName,getdate())";
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parms);
            return true;
        }

    }
}
