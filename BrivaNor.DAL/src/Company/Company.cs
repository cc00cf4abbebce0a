/*
 * Reads and writes a company's record in Company_Basemeans, keyed by the pname value, along with a
 * few related rows in other tables. Every method builds its own SqlParameter array and a text
 * command and hands both to Basic.DbHelper, so no state is kept between calls.
 * CreateDefaultCompanyDetails inserts the row that the update methods later change by pname. An
 * update for a pname with no row changes nothing. Map coordinates are written twice: once as one
 * text value on the company row, and once as separate values in the mapkey table.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace BrivaNor.DAL.Company
{
	/// <summary>
	/// 公司信息
	/// </summary>
	public class Company
	{
		/// <summary>
		/// 删除公司
		/// </summary>
		public static void Delete(string pname)
		{
            // The three statements run as one batch, and their order matters. Person_YPmanage rows
            // are found through a subquery on invite_info, so they must be deleted before the
            // invite_info rows. If the order were reversed, the subquery would match nothing.
            // Posts are matched by invite_info.qyname, which holds the company's pname.
            SqlParameter[] parameters = {
					new SqlParameter("@pname", pname)};
			string strSql = "delete from Company_Basemeans where pname=@pname;delete from Person_YPmanage where PostID in (select id from invite_info where qyname=@pname);delete from invite_info where qyname=@pname";
			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters);
		}



		/// <summary>
		/// 获取公司详细信息
		/// </summary>
		public static DataTable GetCompanyDetails(string pname)
		{
			// Returns every column of the company row. The table is empty when no row has this
			// pname.
			SqlParameter[] parameters = { new SqlParameter("@pname", pname) };
			string cmdText = "select * from [Company_Basemeans] where pname=@pname";
			return Basic.DbHelper.ExecuteTable(CommandType.Text, cmdText, parameters);
		}

		/// <summary>
		/// 新公司注册时，创建一个空白的公司信息
		/// </summary>
		public static Boolean CreateDefaultCompanyDetails(string username)
		{
			// The value named CompanySizeTypeID is bound to @ispast and stored in the isPast
			// column. All three numeric fields start at 0.
			int CompanySizeTypeID = 0;
			int piczp = 0;
			int famous = 0;


			// The username is bound twice: once as pname and once as @email, so the login name
			// also becomes the initial qyemail value.
			SqlParameter[] paras = { new SqlParameter("@username", username),
				                       new SqlParameter("@ispast", CompanySizeTypeID),
									   new SqlParameter("@piczp", piczp),
									   new SqlParameter("@famous", famous),
				                       new SqlParameter("@email",username)};

			string cmdText = "";
			cmdText += "insert into [Company_Basemeans] (pname,qyimg,qylxbm,qylookcount,isPast,piczp,famous,up_time,overtime,qyemail,ShoworDisable)";
			// The row starts with an empty logo, a fixed department text, and a view count of '0'.
			// Both up_time and overtime are set to the server's current time.
			cmdText += "values (@username,'','人力部','0',@ispast,@piczp,@famous,getdate(),getdate(),@email,'s_lxdh,s_email');";

			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, paras);
			// The method always returns true, and the number of inserted rows is not checked.
			return true;
		}

		public static String GetCompanyCity(string pname)
		{
			SqlParameter[] paras = { new SqlParameter("@pname", pname)
									   };

			// This is an inner join, so if the company has no row, or its qyfromid matches no
			// fromtree id, no row comes back. Convert.ToString turns a null or DBNull result into
			// an empty string. The isnull only covers a matched city whose name is null.
			string cmdText = "select isnull(city.name,'') as CityName from Company_Basemeans c join fromtree city on c.qyfromid=city.id where pname=@pname";
			object res = Basic.DbHelper.ExecuteScalar(CommandType.Text, cmdText, paras);
			return Convert.ToString(res);
		}

		public static void UpdateContact(string pname, string Person, string Bumen, string Post, string Mobile, string Fax, string QQ, string Address, string WebSite)
		{
			SqlParameter[] paras = { new SqlParameter("@pname", pname),
									   new SqlParameter("@Person", Person),
									   new SqlParameter("@Bumen", Bumen),
									   new SqlParameter("@Post", Post),
									   new SqlParameter("@Mobile", Mobile),
									   new SqlParameter("@Fax", Fax),
									   new SqlParameter("@QQ", QQ),
									   new SqlParameter("@Address", Address),
									   new SqlParameter("@WebSite", WebSite)};

			// Writes the contact fields and stamps up_time. Bumen lands in qylxbm, the column that
			// CreateDefaultCompanyDetails seeds with a fixed value.
			string cmdText = " update [Company_Basemeans] set qylxr=@Person,qylxbm=@Bumen,qylxrzw=@Post,qylxmobile=@Mobile,qycz=@Fax,qyqq=@QQ,qydizhi=@Address,qyhttp=@WebSite,up_time=getdate() where pname=@pname ";
			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, paras);
		}

		public static void UpdateDetails(string pname, int CompanySizeTypeID, int TradeID, int CompanyTypeID, int CityID, DateTime CompanyStartDate, string CompanyName, int RegisterMoney, string Introduce, string Fuli)
		{
			SqlParameter[] paras = { new SqlParameter("@pname", pname),
									   new SqlParameter("@CompanySizeTypeID", CompanySizeTypeID),
									   new SqlParameter("@TradeID", TradeID),
									   new SqlParameter("@CompanyTypeID", CompanyTypeID),
									   new SqlParameter("@CityID", CityID),
									   new SqlParameter("@CompanyStartDate", CompanyStartDate),
									   new SqlParameter("@CompanyName", CompanyName),
									   new SqlParameter("@RegisterMoney", RegisterMoney),
									   new SqlParameter("@Introduce", Introduce),
									   new SqlParameter("@Fuli", Fuli) };

			// Unlike UpdateContact, this statement does not touch up_time. CityID is stored in
			// qyfromid, which GetCompanyCity joins against fromtree.
			string cmdText = " update [Company_Basemeans] set CompanySizeTypeID=@CompanySizeTypeID,TradeID=@TradeID,CompanyTypeID=@CompanyTypeID,qyfromid=@CityID,qycltime=@CompanyStartDate,qyname=@CompanyName,qymoney=@RegisterMoney,qyjj=@Introduce,bztx=@Fuli where pname=@pname ";
			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, paras);
		}

		public static void UpdateDetails4Register(string pname, string CompanyName, string ContactPerson, string ContactPersonMobile, string BusinessLicense)
		{
			SqlParameter[] paras = { new SqlParameter("@pname", pname),
									   new SqlParameter("@CompanyName", CompanyName),
									   new SqlParameter("@ContactPerson", ContactPerson),
									   new SqlParameter("@ContactPersonMobile", ContactPersonMobile),
									   new SqlParameter("@BusinessLicense", BusinessLicense) };

			// Only the registration fields are set here, and up_time is left as it was.
			string cmdText = " update [Company_Basemeans] set qyname=@CompanyName,yyzz=@BusinessLicense,qylxr=@ContactPerson,qylxmobile=@ContactPersonMobile where pname=@pname ";
			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, paras);
		}

		public static string GetLogo(string pname)
		{
			SqlParameter[] paras = { new SqlParameter("@pname", pname) };

			// Wrapping the subquery in isnull means one row always comes back. A missing company
			// and a null logo both yield '', so res is never a database null and ToString gives an
			// empty string.
			string cmdText = "select isnull((select qyimg from [Company_Basemeans] where pname=@pname),'')";
			object res = Basic.DbHelper.ExecuteScalar(CommandType.Text, cmdText, paras);
			return res.ToString();
		}

		public static void UpdateLogo(string pname, string Logo)
		{
			SqlParameter[] paras = { new SqlParameter("@pname", pname),
									   new SqlParameter("@Logo", Logo) };

			string cmdText = " update [Company_Basemeans] set qyimg=@Logo where pname=@pname ";
			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, paras);
		}

		public static string GetBusinessLicense(string pname)
		{
			SqlParameter[] paras = { new SqlParameter("@pname", pname) };

			// Uses the same isnull-on-subquery pattern as GetLogo, so an empty string is returned
			// when there is no row or no licence.
			string cmdText = "select isnull((select yyzz from [Company_Basemeans] where pname=@pname),'')";
			object res = Basic.DbHelper.ExecuteScalar(CommandType.Text, cmdText, paras);
			return res.ToString();
		}

		public static void UpdateBusinessLicense(string pname, string BusinessLicense)
		{
			SqlParameter[] paras = { new SqlParameter("@pname", pname),
									   new SqlParameter("@BusinessLicense", BusinessLicense) };

			string cmdText = " update [Company_Basemeans] set yyzz=@BusinessLicense where pname=@pname ";
			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, paras);
		}

		public static void UpdateMapKey(string pname, double x, double y)
		{
			// Joins the two coordinates into one text value; for example, x=116.4 and y=39.9 give
			// "116.4,39.9".
			string mapkey = x + "," + y;
			SqlParameter[] paras = { new SqlParameter("@pname", pname),
			                           new SqlParameter("@mapkey", mapkey) };

			string cmdText = " update [Company_Basemeans] set mapkey=@mapkey where pname=@pname ";
			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, paras);

			// The mapkey table keeps x and y in separate columns per username. An existing row is
			// looked for first, then either an insert or an update is chosen, so the two writes
			// are not one atomic step.
			SqlParameter[] selectParas = { new SqlParameter("@pname", pname) };
			cmdText = "select top 1 * from mapkey where username=@pname";
			if (Basic.DbHelper.ExecuteTable(CommandType.Text, cmdText, selectParas).Rows.Count == 0)
				cmdText = "insert into mapkey (map_x,map_y,username) values(@map_x,@map_y,@pname)  ";
			else
				cmdText = "update mapkey set map_x=@map_x, map_y=@map_y where username=@pname";

			// The coordinates are passed as strings produced by double.ToString, not as numeric
			// parameters.
			SqlParameter[] mapParas = { new SqlParameter("@pname", pname),
			                              new SqlParameter("@map_x", x.ToString()),
			                              new SqlParameter("@map_y", y.ToString()) };
			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, mapParas);
		}
		/// <summary>
		/// 是否开放
		/// </summary>
		public static bool IsOpenGuestBook(string CompanyPName)
		{
			SqlParameter[] sqlParams = { new SqlParameter("@CompanyPName", CompanyPName)};
			// The flag lives in Company_Login, whose qyname column is compared with the company's
			// pname.
			DataTable dt = Basic.DbHelper.ExecuteTable(CommandType.Text, "select GuestBook from Company_Login where qyname=@CompanyPName", sqlParams);
			if (dt.Rows.Count > 0)
			{
				// Only the text "1" counts as open. A 0, a database null (whose ToString is
				// empty), or any other value returns false.
				if (dt.Rows[0][0].ToString() == "1")
					return true;
				else
					return false;
			}
			// A company with no Company_Login row is treated as closed.
			return false;
		}

		/// <summary>
		/// 开放公司留言
		/// </summary>
		public static void OpenGuestBook(string CompanyPName, bool OpenGuestBook)
		{
			// The bool is stored as 1 or 0, which matches the "1" test in IsOpenGuestBook.
			SqlParameter[] sqlParams = { new SqlParameter("@CompanyPName", CompanyPName),
										   new SqlParameter("@OpenGuestBook", OpenGuestBook?1:0)
									   };

			Basic.DbHelper.ExecuteNonQuery(CommandType.Text, "update Company_Login set GuestBook=@OpenGuestBook where qyname=@CompanyPName", sqlParams);
		}
	}
}
