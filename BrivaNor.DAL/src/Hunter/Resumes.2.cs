/*
 * Stores and manages hunter resumes in the Hunter_Resumes table. Add inserts a row with both dates
 * set to the server time and status ResumeStatus.Default. Get returns one resume joined with
 * display names for its job, marital, experience, education and salary codes. ChangeStatus and
 * Delete act on one row by Hunter_Resume_ID, and these last three write the integer id straight
 * into the SQL text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;
using BrivaNor.Model.Hunter.Enums;

namespace BrivaNor.DAL.Hunter
{
    public class Resumes
    {
        /// <summary>
        /// Some parameters map to columns with other names: Degree_Level_ID fills EducationTypeID,
        /// and Desire_Salary_Level_ID fills SalaryTypeID, which Get later joins back to
        /// Hunter_Salary_Level.
        /// </summary>
        public static void Add(string Resume, string DesireCity, string DesirePostDescription, string Email, string GootAt, string Hometown, string Mobile, string Name, DateTime Birthday, string NowCity, string NowPost, string Specialty, string Tel, int Degree_Level_ID, int Desire_Salary_Level_ID, int DesirePost, int Marriage, int Sex, int WorkYear)
        {
            string sql = @"insert into Hunter_Resumes (Name,Sex,Marriage,Birthday,NowPost,NowCity,Hometown,DesirePost,DesirePostDescription,DesireCity,WorkYear,EducationTypeID,Specialty,SalaryTypeID,Tel,Mobile,Email,GootAt,Resume,AddDate,UpdateDate,Status) values (@Name,@Sex,@Marriage,@Birthday,@NowPost,@NowCity,@Hometown,@DesirePost,@DesirePostDescription,@DesireCity,@WorkYear,@Degree_Level_ID,@Specialty,@Desire_Salary_Level_ID,@Tel,@Mobile,@Email,@GootAt,@Resume,getdate(),getdate(),@Status)";
            // Every new resume starts at ResumeStatus.Default, whatever the caller passes in the
            // other fields.
            SqlParameter[] ps = new SqlParameter[] {
				new SqlParameter("@Name",Name),
				new SqlParameter("@Sex",Sex),
				new SqlParameter("@Marriage",Marriage),
				new SqlParameter("@Birthday",Birthday),
				new SqlParameter("@NowPost",NowPost),
				new SqlParameter("@NowCity",NowCity),
				new SqlParameter("@Hometown",Hometown),
				new SqlParameter("@DesirePost",DesirePost),
				new SqlParameter("@DesirePostDescription",DesirePostDescription),
				new SqlParameter("@DesireCity",DesireCity),
				new SqlParameter("@WorkYear",WorkYear),
				new SqlParameter("@Degree_Level_ID",Degree_Level_ID),
				new SqlParameter("@Specialty",Specialty),
				new SqlParameter("@Desire_Salary_Level_ID",Desire_Salary_Level_ID),
				new SqlParameter("@Tel",Tel),
				new SqlParameter("@Mobile",Mobile),
				new SqlParameter("@Email",Email),
				new SqlParameter("@GootAt",GootAt),
				new SqlParameter("@Resume",Resume),
				new SqlParameter("@Status", ResumeStatus.Default)
			};
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, ps);
        }

        public static DataTable Get(int Hunter_Resume_ID)
        {
            // Left joins keep the resume when a code has no match, and isnull turns each missing
            // name into an empty string; WorkYear is looked up in ExperienceType, so it holds a
            // code and not a year count. An unknown id gives an empty table.
            return DbHelper.ExecuteTable(@"select 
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
 where Hunter_Resume_ID=" + Hunter_Resume_ID);
        }

        public static void ChangeStatus(int Hunter_Resume_ID, ResumeStatus Status)
        {
            // The status is stored as the enum's integer value.
            DbHelper.ExecuteNonQuery("update Hunter_Resumes set status=" + (int)Status + " where Hunter_Resume_ID=" + Hunter_Resume_ID);
        }

        public static void Delete(int Hunter_Resume_ID)
        {
            // Removes only this resume row; nothing here touches rows in other tables.
            DbHelper.ExecuteNonQuery("Delete from Hunter_Resumes where Hunter_Resume_ID=" + Hunter_Resume_ID);
        }
    }
}
