/*
 * Records uploaded Word résumés in Hunter_WordResumes by storing the contact fields and
 * WordFileName; these methods never read or write the file itself. New rows start as NotViewed,
 * and Get, ChangeStatus and Delete each act on one row chosen by Hunter_WordResume_ID.
 */
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.Hunter
{
    public class WordResumes
    {
        public static void Add(string Name, string NowPost, string Tel, string Mobile, string Email, string WordFileName)
        {
            // AddDate takes the server's time. As in Resumes.Add, a null string argument leaves
            // its parameter without a value and the insert fails.
            var sql = @"insert into Hunter_WordResumes (Name,NowPost,Tel,Mobile,Email,WordFileName,AddDate,Status) values (@Name,@NowPost,@Tel,@Mobile,@Email,@WordFileName,getdate(),@Status)";


            var paras = new SqlParameter[]{
                new SqlParameter("@Name", Name),
                new SqlParameter("@NowPost", NowPost),
                new SqlParameter("@Tel", Tel),
                new SqlParameter("@Mobile", Mobile),
                new SqlParameter("@Email", Email),
                new SqlParameter("@WordFileName", WordFileName),
                new SqlParameter("@Status", Model.Hunter.Enums.ResumeStatus.NotViewed)
            };
            DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, sql, paras);
        }

        public static DataTable Get(int Hunter_WordResume_ID)
        {
            var strSQL = @"select * from Hunter_WordResumes where Hunter_WordResume_ID=" + Hunter_WordResume_ID.ToString();

            return DbHelper.ExecuteTable(strSQL);
        }

        public static void ChangeStatus(int Hunter_WordResume_ID, Model.Hunter.Enums.ResumeStatus Status)
        {
            // Stores the enum's integer value in status.
            string strSQL = "update Hunter_WordResumes set status=" + ((int)Status).ToString() + " where Hunter_WordResume_ID=" + Hunter_WordResume_ID.ToString();
            DbHelper.ExecuteNonQuery(strSQL);
        }

        public static void Delete(int Hunter_WordResume_ID)
        {
            // Removes only the database row; nothing here deletes the file named by WordFileName.
            string strSQL = "Delete from Hunter_WordResumes where Hunter_WordResume_ID=" + Hunter_WordResume_ID.ToString();
            DbHelper.ExecuteNonQuery(strSQL);
        }
    }
}
