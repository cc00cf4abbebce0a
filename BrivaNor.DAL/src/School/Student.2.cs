/*
 * Reads and deletes rows of School_Student, each owned by the account named in its slname column,
 * returning a count, a single DataRow or a DataTable. The owner-checked Get and Delete overloads
 * add slname to the filter, so a wrong owner behaves just like a missing id.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Data.SqlClient;
using System.Data;


using BrivaNor.DAL.Basic;
using BrivaNor.Model;

namespace BrivaNor.DAL.School
{
    public class Student
    {
        public static int GetStudentsNum(string UserName)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@username", UserName)
                                   };
            string sql = "select count(id) from School_Student where slname=@username";
            // count(id) counts non-null ids, so a user with no students gives 0.
            return Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, sql, parms));
        }        

        /// <summary>
        /// Returns null when no row has this id; the owner is not checked.
        /// </summary>
        public static DataRow Get(int ID)
        {   
            SqlParameter[] parms = { 
                                    new SqlParameter("@ID", ID)
                                   };
            string sql = "select * from School_Student where ID=@ID";
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, parms);
            if (dt.Rows.Count > 0)
                return dt.Rows[0];
            else
                return null;
        }
        /// <summary>
        /// Also returns null when the id exists but belongs to another slname.
        /// </summary>
        public static DataRow Get(int ID,string UserName)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@ID", ID),
                                    new SqlParameter("@username", UserName)
                                   };
            string sql = "select * from School_Student where ID=@ID and slname=@username";
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, parms);
            if (dt.Rows.Count > 0)
                return dt.Rows[0];
            else
                return null;
        }

        public static void Delete(int ID,string UserName)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@ID", ID),
                                    new SqlParameter("@username", UserName)
                                   };
            // Deletes nothing, and reports nothing, unless the id and slname match in the same
            // row.
            string sql = "delete from School_Student where ID=@ID and slname=@username";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);            
        }

        public static DataTable List(string UserName)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@username", UserName)
                                   };
            // No ordering is applied, so rows come back in whatever order the database returns
            // them.
            string sql = "select * from School_Student where slname=@username";
            return DbHelper.ExecuteTable(CommandType.Text, sql, parms);
        }

        
    }
}
