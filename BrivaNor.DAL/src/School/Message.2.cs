/*
 * Manages rows in School_Message, where each message belongs to the account named in its slname
 * column. Reads return a count, a single DataRow or a DataTable, and writes return nothing. Get
 * and Delete each have an overload that also requires slname to match, which limits the row to one
 * owner. Update and the one-argument Get and Delete act on the id alone.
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
    public class Message
    {
        public static int GetMessageesNum(string UserName)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@username", UserName)
                                   };
            string sql = "select count(id) from School_Message where slname=@username";
            // count(id) counts non-null ids, so a user with no messages gives 0.
            return Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, sql, parms));
        }

        /// <summary>
        /// Returns null, not an empty row, when no message has this id; the owner is not checked.
        /// </summary>
        public static DataRow Get(int ID)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@ID", ID)
                                   };
            string sql = "select * from School_Message where ID=@ID";
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, parms);
            if (dt.Rows.Count > 0)
                return dt.Rows[0];
            else
                return null;
        }

        /// <summary>
        /// Null results both when the id is unknown and when it belongs to another slname, so
        /// callers cannot tell the two cases apart.
        /// </summary>
        public static DataRow Get(int ID,string UserName)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@ID", ID),
                                    new SqlParameter("@username", UserName)
                                   };
            string sql = "select * from School_Message where ID=@ID and slname=@username";
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, parms);
            if (dt.Rows.Count > 0)
                return dt.Rows[0];
            else
                return null;
        }
        public static DataTable List(string UserName)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@username", UserName)
                                   };
            // No order by clause, so rows come back in whatever order the database returns them.
            string sql = "select * from School_Message where slname=@username";
            return DbHelper.ExecuteTable(CommandType.Text, sql, parms);
        }

        public static void Add(string UserName,string Title,string Content)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@slname", UserName),
                                    new SqlParameter("@sl_title",Title),
                                    new SqlParameter("@sl_Content",Content)
                                   };
            // sl_time is stamped by the server and sl_color starts as an empty string. The
            // statement runs through ExecuteScalar, and its result is discarded.
            string sql = "insert into School_Message (slname,sl_title,sl_Content,sl_time,sl_color) values (@slname,@sl_title,@sl_Content,getdate(),'')";
            DbHelper.ExecuteScalar(CommandType.Text, sql, parms);
        }

        public static void Update(int ID,string Title,string Content)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@ID", ID),
                                    new SqlParameter("@Title",Title),
                                    new SqlParameter("@Content",Content)
                                   };
            // Only title and content change; sl_time, sl_color and slname keep their values.
            string sql = "update School_Message set sl_title=@Title,sl_Content=@Content where id=@ID";
            DbHelper.ExecuteScalar(CommandType.Text, sql, parms);
        }

        public static void Delete(int ID)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@ID", ID)
                                   };
            // Deletes by id whoever owns the row. The overload below also requires slname to
            // match.
            string sql = "delete from School_Message where ID=@ID";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        public static void Delete(int ID,string UserName)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@ID", ID),
                                    new SqlParameter("@username", UserName)
                                   };
            // If the id belongs to another slname, no row is deleted and nothing reports it.
            string sql = "delete from School_Message where ID=@ID and slname=@username";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);   
        }
    }


}
