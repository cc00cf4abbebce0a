/*
 * Writes and reads candidate résumés in Hunter_Resumes. Add stores a new résumé with status
 * NotViewed and Get returns it with its lookup names filled in. ChangeStatus and Delete each act
 * on one row chosen by Hunter_Resume_ID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.Hunter
{
    public class Resumes
    {
        public static void Add(string Resume, string DesireCity, string DesirePostDescription, string Email, string GootAt, string Hometown, string Mobile, string Name, DateTime Birthday, string NowCity, string NowPost, string Specialty, string Tel, int Degree_Level_ID, int Desire_Salary_Level_ID, int DesirePost, int Marriage, int Sex, int WorkYear)
        {
            // The parameter names do not match every column: Degree_Level_ID fills EducationTypeID
            // and Desire_Salary_Level_ID fills SalaryTypeID. AddDate and UpdateDate both take the
            // server's current time.
            var sql = @"insert into Hunter_Resumes (Name,Sex,Marriage,Birthday,NowPost,NowCity,Hometown,DesirePost,DesirePostDescription,DesireCity,WorkYear,EducationTypeID,Specialty,SalaryTypeID,Tel,Mobile,Email,GootAt,Resume,AddDate,UpdateDate,Status) values (@Name,@Sex,@Marriage,@Birthday,@NowPost,@NowCity,@Hometown,@DesirePost,@DesirePostDescription,@DesireCity,@WorkYear,@Degree_Level_ID,@Specialty,@Desire_Salary_Level_ID,@Tel,@Mobile,@Email,@GootAt,@Resume,getdate(),getdate(),@Status)";


            // String arguments are passed as given, with no ?? "" step, so a null leaves its
            // parameter without a value and SQL Server rejects the insert.
            var paras = new SqlParameter[]{
                new SqlParameter("@Name", Name),
                new SqlParameter("@Sex", Sex),
                new SqlParameter("@Marriage", Marriage),
                new SqlParameter("@Birthday", Birthday),
                new SqlParameter("@NowPost", NowPost),
                new SqlParameter("@NowCity", NowCity),
                new SqlParameter("@Hometown", Hometown),
                new SqlParameter("@DesirePost", DesirePost),
                new SqlParameter("@DesirePostDescription", DesirePostDescription),
                new SqlParameter("@DesireCity", DesireCity),
                new SqlParameter("@WorkYear", WorkYear),
                new SqlParameter("@Degree_Level_ID", Degree_Level_ID),
                new SqlParameter("@Specialty", Specialty),
                new SqlParameter("@Desire_Salary_Level_ID", Desire_Salary_Level_ID),
                new SqlParameter("@Tel", Tel),
                new SqlParameter("@Mobile", Mobile),
                new SqlParameter("@Email", Email),
                new SqlParameter("@GootAt", GootAt),
                new SqlParameter("@Resume", Resume),
                new SqlParameter("@Status", Model.Hunter.Enums.ResumeStatus.NotViewed)
            };
            DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, sql, paras);
        }

        public static DataTable Get(int Hunter_Resume_ID)
        {
            // Each lookup is a left join wrapped in isnull, so a résumé whose code has no match is
            // still returned, with that name as ''. WorkYear is looked up in ExperienceType.
            var strSQL =
@"select 
	r.*, 
	isnull(j.name,'') as DesirePostName, 
	isnull(m.name,'') as MarriageStatusName, 
	isnull(ex.name,'') as ExperienceTypeName, 
	isnull(edu.name,'') as EducationTypeName, 
	isnull(sa.Hunter_Salary_Level_Name,'') as SalaryTypeName 
 from Hunter_Resumes r 
 left join Jobtree j on j.id=r.DesirePost 
 left join MaritalStatus m on m.id=r.Marriage 
 left join ExperienceType ex on ex.id=r.WorkYear 
 left join EducationType edu on edu.id=r.EducationTypeID 
 left join Hunter_Salary_Level sa on sa.Hunter_Salary_Level_ID=r.SalaryTypeID
 where Hunter_Resume_ID=" + Hunter_Resume_ID.ToString();

            return DbHelper.ExecuteTable(strSQL);
        }

        public static void ChangeStatus(int Hunter_Resume_ID, Model.Hunter.Enums.ResumeStatus Status)
        {
            // Stores the enum's integer value in status.
            string strSQL = "update Hunter_Resumes set status=" + ((int)Status).ToString() + " where Hunter_Resume_ID=" + Hunter_Resume_ID.ToString();
            DbHelper.ExecuteNonQuery(strSQL);
        }

        public static void Delete(int Hunter_Resume_ID)
        {
            string strSQL = "Delete from Hunter_Resumes where Hunter_Resume_ID=" + Hunter_Resume_ID.ToString();
            DbHelper.ExecuteNonQuery(strSQL);
        }
    }
}
