/*
 * Keeps Word-file resumes in Hunter_WordResumes. Add stores contact details and the file name with
 * the current time and ResumeStatus.Default, and Get, ChangeStatus and Delete each act on one row
 * by Hunter_WordResume_ID, the same way Resumes works for typed resumes.
 */
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;
using BrivaNor.Model.Hunter.Enums;

namespace BrivaNor.DAL.Hunter
{
    public class WordResumes
    {
        public static void Add(string Name, string NowPost, string Tel, string Mobile, string Email, string WordFileName)
        {
            // Only the file name is stored; the file itself is not read or written here.
            string sql = @"insert into Hunter_WordResumes (Name,NowPost,Tel,Mobile,Email,WordFileName,AddDate,Status) values (@Name,@NowPost,@Tel,@Mobile,@Email,@WordFileName,getdate(),@Status)";
            SqlParameter[] ps = new SqlParameter[] {
				new SqlParameter("@Name",Name),
				new SqlParameter("@NowPost",NowPost),
				new SqlParameter("@Tel",Tel),
				new SqlParameter("@Mobile",Mobile),
				new SqlParameter("@Email",Email),
				new SqlParameter("@WordFileName",WordFileName),
				new SqlParameter("@Status", ResumeStatus.Default)
			};
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, ps);
        }

        public static DataTable Get(int Hunter_WordResume_ID)
        {
            // Returns every column of the matching row, or an empty table when the id is unknown.
            return DbHelper.ExecuteTable(@"select * from Hunter_WordResumes where Hunter_WordResume_ID=" + Hunter_WordResume_ID);
        }

        public static void ChangeStatus(int Hunter_WordResume_ID, ResumeStatus Status)
        {
            // The status is written as the enum's integer value.
            DbHelper.ExecuteNonQuery("update Hunter_WordResumes set status=" + (int)Status + " where Hunter_WordResume_ID=" + Hunter_WordResume_ID);
        }

        public static void Delete(int Hunter_WordResume_ID)
        {
            DbHelper.ExecuteNonQuery("Delete from Hunter_WordResumes where Hunter_WordResume_ID=" + Hunter_WordResume_ID);
        }
    }
}
