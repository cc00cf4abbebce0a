/*
 * Keeps track, in the qyDownWillJob table, of which resumes (by WillJobID) a company identified by
 * CompanyPName has downloaded. Add inserts a record stamped with the server time, the two query
 * methods count records, and Delete removes one. Add does not look for an existing record, so
 * adding the same pair twice stores two rows, and DownloadedResumeNum counts both.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace BrivaNor.DAL.Company
{
	/// <summary>
	///企业下载人才
	/// </summary>
	public class Download
	{
		/// <summary>
		/// 公司已经下载人才数量
		/// </summary>
		public static int DownloadedResumeNum(string CompanyPName)
		{
			SqlParameter[] paras = { new SqlParameter("@CompanyPName", CompanyPName) };

			// count(*) is never null, so a company with no records simply yields 0.
			return Convert.ToInt32(Basic.DbHelper.ExecuteScalar(CommandType.Text, "select isnull((select count(*) from qyDownWillJob where CompanyPName=@CompanyPName),0)", paras));
		}

		/// <summary>
		///之前是否已经下载了人才
		/// </summary>
		public static bool HaveDownloadedResume(string CompanyPName, int WillJobID)
		{
            SqlParameter[] paras = { 
									   new SqlParameter("@CompanyPName", CompanyPName),
									   new SqlParameter("@WillJobID", WillJobID)
									   };

			// Any count of one or more means the resume was downloaded before.
			if (Convert.ToInt32(Basic.DbHelper.ExecuteScalar(CommandType.Text, "select isnull((select count(*) from qyDownWillJob where CompanyPName=@CompanyPName and WillJobID=@WillJobID),0)", paras)) <= 0)
				return false;
			else
				return true;
		}

		/// <summary>
		/// 删除下载列表中的人才
		/// </summary>
		public static bool Delete(int ID, string CompanyPName)
		{
			SqlParameter[] paras = { 
									   new SqlParameter("@ID", ID),
									   new SqlParameter("@CompanyPName",CompanyPName)
									   };

			// A row is removed only when its id also belongs to the given company; otherwise
			// nothing is deleted. True is returned either way.
			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, "delete from QyDownWillJob where id=@ID and [CompanyPName]=@CompanyPName", paras);

			return true;
		}

		/// <summary>
		/// 下载人才时调用，添加一个下载人才纪录
		/// </summary>
		public static bool Add(string CompanyPName, int WillJobID)
		{
			SqlParameter[] paras = { 
									   new SqlParameter("@WillJobID", WillJobID),
									   new SqlParameter("@CompanyPName", CompanyPName)
									   };

			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, "insert into QyDownWillJob (WillJobID,CompanyPName,DownloadDate) values(@WillJobID,@CompanyPName,getdate())", paras);

			return true;
		}
	}
}
