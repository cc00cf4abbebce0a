/*
 * Reads and saves a person's photo file name in Person_Basemeans.picture, keyed by pname.
 * UpdatePhoto reads first, then either inserts a new profile row holding only the name, picture
 * and timestamps, or updates the existing row. A photo can therefore be saved before any other
 * profile data exists.
 */
using System;
using System.Web;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.Person
{
    public class FileManage
    {
        /// <summary>
        /// A null PName is sent as DBNull and never matches; a missing row and a null picture both
        /// give an empty string.
        /// </summary>
        public static string GetPhoto(string PName)
        {
            var dt = new DataTable();
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@pname", (object)PName ?? DBNull.Value) };
            dt = DbHelper.ExecuteTable(CommandType.Text, @"select picture from Person_Basemeans where pname=@pname", parameters);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["picture"].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Always returns true; an update refreshes only LatestUpdate, while an insert sets Addtime
        /// and LatestUpdate together.
        /// </summary>
        public static bool UpdatePhoto(string PName, string NewPhotoName)
        {
            var dt = new DataTable();
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@pname", (object)PName ?? DBNull.Value) };
            dt = DbHelper.ExecuteTable(CommandType.Text, @"select picture from Person_Basemeans where pname=@pname", parameters);
            SqlParameter[] saveParameters = new SqlParameter[] { new SqlParameter("@pname", (object)PName ?? DBNull.Value), new SqlParameter("@picture", (object)NewPhotoName ?? DBNull.Value) };
            if (dt.Rows.Count <= 0)
            {
                DbHelper.ExecuteNonQuery(CommandType.Text, @"insert into Person_Basemeans (pname,picture,Addtime,LatestUpdate) values (@pname,@picture,getdate(),getdate())", saveParameters);
            }
            else
            {
                DbHelper.ExecuteNonQuery(CommandType.Text, @"update Person_Basemeans set picture=@picture,LatestUpdate=getdate() where pname=@pname", saveParameters);
            }
            return true;
        }
    }
}
