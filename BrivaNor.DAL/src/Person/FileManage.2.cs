/*
 * Reads and writes the picture column of a person's Person_Basemeans row, keyed by pname.
 * UpdatePhoto first runs the same lookup that GetPhoto uses, then either inserts a new row or
 * updates the existing one. This means a photo can be stored before any other profile data exists
 * for that name.
 */
using System.Linq;
using System.Data;
using BrivaNor.Model.Person.Resume;
using BrivaNor.Model.Person;
using BrivaNor.Model.Common;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;
using System.Web.UI.WebControls;


namespace BrivaNor.DAL.Person
{
    public class FileManage
    {
        /// <summary>
        /// 获取Photo
        /// </summary>
        /// <param name="PName"></param>
        /// <returns></returns>
        public static string GetPhoto(string PName)
        {
            // A null name is bound as an empty string, so the query still runs and matches only
            // rows whose pname is empty.
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@pname",PName ?? "")
            };
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select picture from Person_Basemeans where pname=@pname", parameters);
            // Only the first row is read. A NULL picture comes back as DBNull, whose ToString
            // gives an empty string, the same result as when no row exists.
            if (dt.Rows.Count > 0)
                return dt.Rows[0]["picture"].ToString();

            return "";
        }


        /// <summary>
        /// 更改图片信息
        /// </summary>
        /// <param name="PName"></param>
        /// <param name="NewPhotoName"></param>
        /// <returns></returns>
        public static bool UpdatePhoto(string PName, string NewPhotoName)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@pname",PName ?? ""),
                new SqlParameter("@picture",NewPhotoName ?? "")
            };
            if (DbHelper.ExecuteTable(CommandType.Text, "select picture from Person_Basemeans where pname=@pname", parameters).Rows.Count == 0)
            {
                DbHelper.ExecuteNonQuery(CommandType.Text, "insert into Person_Basemeans (pname,picture,Addtime,LatestUpdate) values (@pname,@picture,getdate(),getdate())", parameters);
            }
            else
            {
                DbHelper.ExecuteNonQuery(CommandType.Text, "update Person_Basemeans set picture=@picture,LatestUpdate=getdate() where pname=@pname", parameters);
            }
            return true;
        }

    }
}
