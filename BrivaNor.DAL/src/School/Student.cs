/*
 * Reads and deletes School_Student rows, where slname holds the owning school's user name. The
 * layout follows the message access methods: a count and a list per school, a lookup by id alone,
 * and a lookup and delete that also require slname to match. The owner-checked pair lets callers
 * limit access to a school's own students.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.Common;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.School
{
    public class Student
    {
        /// <summary>
        /// count(id) gives 0 when the school has no students.
        /// </summary>
        public static int GetStudentsNum(string UserName)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@username", UserName) };
            string sql = @"select count(id) from School_Student where slname=@username";
            return Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, sql, parameters));
        }

        /// <summary>
        /// No owner filter; returns null for an unknown id.
        /// </summary>
        public static DataRow Get(int ID)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@ID", ID) };
            string sql = @"select * from School_Student where ID=@ID";
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, parameters);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Null covers both an unknown id and one owned by another school.
        /// </summary>
        public static DataRow Get(int ID, string UserName)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@ID", ID), new SqlParameter("@username", UserName) };
            string sql = @"select * from School_Student where ID=@ID and slname=@username";
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, parameters);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Deletes nothing when the id belongs to another user, and reports nothing either way.
        /// </summary>
        public static void Delete(int ID, string UserName)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@ID", ID), new SqlParameter("@username", UserName) };
            string sql = @"delete from School_Student where ID=@ID and slname=@username";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// An unknown user gives an empty table, not null.
        /// </summary>
        public static DataTable List(string UserName)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@username", UserName) };
            string sql = @"select * from School_Student where slname=@username";
            return DbHelper.ExecuteTable(CommandType.Text, sql, parameters);
        }
    }
}
