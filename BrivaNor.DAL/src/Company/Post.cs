/*
 * Handles job posts stored in Invite_Info. Each post is tied to its company through the qyname
 * column, which holds the company's pname. Add inserts a post and hands back its new id through a
 * ref argument, and Update rewrites its fields by id. Publish, Refresh and Stop each change a few
 * time or state columns, and the Change methods set one status column from an enum. Delete removes
 * the applications in Person_YPmanage before the post itself.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace BrivaNor.DAL.Company
{
	/// <summary>
	/// 职位
	/// </summary>
	public class Post
	{
		/// <summary>
		/// 是否可以发布职位
		/// </summary>
		public static DataTable CanAddPost(string CompanyPname)
		{
			SqlParameter[] paras = { new SqlParameter("@CompanyPname", CompanyPname) };

			// Returns one row with two columns. Published counts every post of the company,
			// whatever its state. MaxPostNum comes from Company_Login.baoCount, or 0 when the
			// company has no login row. For example, 3 posts and a baoCount of 5 give
			// {Published=3, MaxPostNum=5}, and comparing the two is up to the caller.
			string cmdText = "select isnull((select count(*) from Invite_Info where qyname=@CompanyPname),0) as Published,isnull((select baoCount from Company_Login where qyname=@CompanyPname),0) as MaxPostNum";
			return Basic.DbHelper.ExecuteTable(CommandType.Text, cmdText, paras);
		}

		/// <summary>
		/// 添加职位
		/// </summary>
		public static void Add(string bigjobClass, string CompanyPname, string Address, int AgeMax, int AgeMin, string Email, string Huji, string Mobile, string Other, string Person, int PersonNum, string PostName, string Professional, string LanguageLevel, string Sex, string Bumen, int JobType, int Edu, int WorkExperience, int Language, int Salary, int PoliticalLandscape, string WorkCity, string JobTree, ref int PostID)
		{
			SqlParameter[] paras = { new SqlParameter("@Address", Address),
									   new SqlParameter("@AgeMax", AgeMax),
									   new SqlParameter("@AgeMin", AgeMin),
									   new SqlParameter("@Email", Email),
									   new SqlParameter("@Huji", Huji),
									   new SqlParameter("@Mobile", Mobile),
									   new SqlParameter("@Other", Other),
									   new SqlParameter("@Person", Person),
									   new SqlParameter("@PersonNum", PersonNum),
									   new SqlParameter("@PostName", PostName),
									   new SqlParameter("@Professional", Professional),
									   new SqlParameter("@LanguageLevel", LanguageLevel),
									   new SqlParameter("@Sex", Sex),
									   new SqlParameter("@Bumen", Bumen),
									   new SqlParameter("@JobType", JobType),
									   new SqlParameter("@Edu", Edu),
									   new SqlParameter("@WorkExperience", WorkExperience),
									   new SqlParameter("@Language", Language),
									   new SqlParameter("@Salary", Salary),
									   new SqlParameter("@PoliticalLandscape", PoliticalLandscape),
									   new SqlParameter("@WorkCity", WorkCity),
									   new SqlParameter("@JobTree", JobTree),
                                       new SqlParameter("@CompanyPname",CompanyPname),
                                       new SqlParameter("@bigjobclass",bigjobClass)
									   };

			// A new post gets addtime, uptime and overtime set to now, and lookcount, hiddle and
			// ispast set to 0. Parameters map to short column names; for example, Address goes
			// into qylxfs, WorkCity into zpfromid, and JobTree into zpzwid.
			string cmdText = "insert into Invite_Info (bigjobclass,qyname,addtime,uptime,overtime,qylxfs,zpmaxyear,zpminyear,zpemail,zphk,zpmobile,zpother,zpman,zprs,zpzw,zpzy,langlevel,zpsex,bumen,gztype,EducationTypeID,ExperienceID,langid,SalaryTypeID,zpzz,zpfromid,zpzwid,lookcount,hiddle,ispast) values(@bigjobclass,@CompanyPname,getdate(),getdate(),getdate(),@Address,@AgeMax,@AgeMin,@Email,@Huji,@Mobile,@Other,@Person,@PersonNum,@PostName,@Professional,@LanguageLevel,@Sex,@Bumen,@JobType,@Edu,@WorkExperience,@Language,@Salary,@PoliticalLandscape,@WorkCity,@JobTree, 0, 0, 0);";
			// The select in the same batch returns the new identity value, which ExecuteScalar
			// reads and which is written to PostID through the ref argument.
			cmdText += "select @@identity";
			PostID = Convert.ToInt32(Basic.DbHelper.ExecuteScalar(CommandType.Text, cmdText, paras));
		}

		/// <summary>
		/// 更新职位
		/// </summary>
		public static void Update(string BigJobClass,int ID, string Address, int AgeMax, int AgeMin, string Email, string Huji, string Mobile, string Other, string Person, int PersonNum, string PostName, string Professional, string LanguageLevel, string Sex, string Bumen, int JobType, int Edu, int WorkExperience, int Language, int Salary, int PoliticalLandscape, string WorkCity, string JobTree)
		{
			SqlParameter[] paras = {new SqlParameter("@Address", Address),
									   new SqlParameter("@AgeMax", AgeMax),
									   new SqlParameter("@AgeMin", AgeMin),
									   new SqlParameter("@Email", Email),
									   new SqlParameter("@Huji", Huji),
									   new SqlParameter("@Mobile", Mobile),
									   new SqlParameter("@Other", Other),
									   new SqlParameter("@Person", Person),
									   new SqlParameter("@PersonNum", PersonNum),
									   new SqlParameter("@PostName", PostName),
									   new SqlParameter("@Professional", Professional),
									   new SqlParameter("@LanguageLevel", LanguageLevel),
									   new SqlParameter("@Sex", Sex),
									   new SqlParameter("@Bumen", Bumen),
									   new SqlParameter("@JobType", JobType),
									   new SqlParameter("@Edu", Edu),
									   new SqlParameter("@WorkExperience", WorkExperience),
									   new SqlParameter("@Language", Language),
									   new SqlParameter("@Salary", Salary),
									   new SqlParameter("@PoliticalLandscape", PoliticalLandscape),
									   new SqlParameter("@WorkCity", WorkCity),
									   new SqlParameter("@JobTree", JobTree),
									   new SqlParameter("@ID", ID),
                                       new SqlParameter("@BigJobClass",BigJobClass) };

			// The post is matched by id alone. Company, addtime, overtime, ispast and lookcount
			// are left unchanged, while uptime is set to now.
			string cmdText = "update Invite_Info set bigJobClass=@BigJobClass, uptime=getdate(), qylxfs=@Address, zpmaxyear=@AgeMax, zpminyear=@AgeMin, zpemail=@Email, zphk=@Huji, zpmobile=@Mobile, zpother=@Other, zpman=@Person, zprs=@PersonNum, zpzw=@PostName, zpzy=@Professional, langlevel=@LanguageLevel, zpsex=@Sex, bumen=@Bumen, gztype=@JobType, EducationTypeID=@Edu, ExperienceID=@WorkExperience, langid=@Language, SalaryTypeID=@Salary, zpzz=@PoliticalLandscape, zpfromid=@WorkCity, zpzwid=@JobTree where id=@ID;";
			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, paras);
		}



		/// <summary>
		/// 获取一个职位信息
		/// </summary>
		public static DataRow Get(int ID)
		{
			SqlParameter[] paras = { new SqlParameter("@ID", ID) };

			string cmdText = "select * from Invite_Info where id=@ID";
			DataTable dt = Basic.DbHelper.ExecuteTable(CommandType.Text, cmdText, paras);
			// Returns the first matching row, or null when no post has this id.
			if (dt.Rows.Count > 0)
				return dt.Rows[0];
			return null;
		}

		public static DataRow Get(int ID, string CompanyPName)
		{
			SqlParameter[] paras = { 
									   new SqlParameter("@ID", ID),
									   new SqlParameter("@CompanyPName", CompanyPName)
									   };

			// The extra qyname condition means a post that belongs to a different company yields
			// null, just like a missing id.
			string cmdText = "select * from Invite_Info where id=@ID and qyname=@CompanyPName";
			DataTable dt = Basic.DbHelper.ExecuteTable(CommandType.Text, cmdText, paras);
			if (dt.Rows.Count > 0)
				return dt.Rows[0];
			return null;
		}

		/// <summary>
		/// 删除一个职位
		/// </summary>
		/// <param name="ID"></param>
		public static void Delete(int ID)
		{
			SqlParameter[] sqlParams = {
										   new SqlParameter("@ID", ID)
									   };

			// Applications pointing at the post are deleted first, then the post itself, in a
			// single batch.
			string cmdText = "delete from Person_YPmanage where PostID=@ID;delete from Invite_Info where id=@ID;";
			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, sqlParams);
		}

		/// <summary>
		/// 刷新职位
		/// </summary>
		public static void Refresh(int ID)
		{
			SqlParameter[] paras = { 
									    new SqlParameter("@ID", ID)
									   };

			// Only uptime moves to the current time; every other column keeps its value.
			string cmdText = "update Invite_Info set uptime=getdate() where id=@ID";
			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, paras);
		}

		/// <summary>
		/// 停止招聘
		/// </summary>
		public static void Stop(int ID)
		{
			SqlParameter[] paras = { 
									 new SqlParameter("@ID", ID) };

			// Stopping sets uptime to null. Refresh or Publish set it back to a time later.
			string cmdText = "update Invite_Info set uptime=null where id=@ID";
			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, paras);
		}

		/// <summary>
		/// 紧急职位
		/// </summary>
		public static void ChangeUrgentJobStatus(int ID, Model.Company.Post.Enums.UrgentJobStatus Status)
		{
			SqlParameter[] sqlParams = { 
								   new SqlParameter("@ID", ID),
			                        new SqlParameter("@Status",(int)Status)
								   };

			string cmdText = "update Invite_Info set Urgent=@Status where id=@ID";
			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, sqlParams);
		}

		/// <summary>
		/// 热门职位
		/// </summary>
		public static void ChangeHotJobStatus(int ID, Model.Company.Post.Enums.HotJobStatus Status)
		{
			SqlParameter[] sqlParams = { 
								   new SqlParameter("@ID", ID),
			                        new SqlParameter("@Status",(int)Status)
								   };

			string cmdText = "update Invite_Info set Hot=@Status where id=@ID";
			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, sqlParams);
		}

		/// <summary>
		/// 重点职位
		/// </summary>
		public static void ChangeHeightJobStatus(int ID, Model.Company.Post.Enums.HeightJobStatus Status)
		{
			SqlParameter[] sqlParams = { 
								   new SqlParameter("@ID", ID),
			                        new SqlParameter("@Status",(int)Status)
								   };

			string cmdText = "update Invite_Info set Height=@Status where id=@ID";
			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, sqlParams);
		}

		/// <summary>
		/// 发布职位
		/// </summary>
		public static void Publish(int ID, DateTime AddTime, DateTime OverTime)
		{
			SqlParameter[] sqlParams = { 
								   new SqlParameter("@ID", ID),
                                   new SqlParameter("@AddTime",AddTime),
                                   new SqlParameter("@OverTime",OverTime)
								   };

			// AddTime and OverTime come from the caller, ispast goes back to 0, and uptime is
			// stamped with the server time.
			string cmdText = "update Invite_Info set uptime=getdate(),AddTime=@AddTime,OverTime=@OverTime, ispast=0 where id=@ID";
			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, sqlParams);
		}
	}
}
