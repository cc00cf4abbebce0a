/*
 * Data access for the Hunter_Person table through Maticsoft.DBUtility.DbHelperSQL. It offers
 * existence checks by login or by login plus password, an insert that returns the new identity, a
 * full-row update by id, a single fetch by id and a list query with where text supplied by the
 * caller. Add, Update and the selects share the same 36 data columns, and the selects and the
 * update key add id. GetModel maps its row back to a model through DataRowToModel. Every query
 * except GetList binds its values as SqlParameters.
 */
namespace BrivaNor.BLL
{
	using Maticsoft.DBUtility;
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;
	/// <summary>
	/// 猎头个人（表 Hunter_Person）
	/// </summary>
	public class Hunter_Person
	{
		/// <summary>
		/// Counts the rows with this login, and DbHelperSQL.Exists turns that count into the bool
		/// result.
		/// </summary>
		public bool Exists(string login)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select count(1) from Hunter_Person");
			builder.Append(" where login=@login");
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@login", SqlDbType.NVarChar, 50) };
			// login is sent as a parameter value, so quotes in it need no escaping.
			commandParameters[0].Value = login;
			return DbHelperSQL.Exists(builder.ToString(), commandParameters);
		}

		/// <summary>
		/// Works like the one-argument Exists but matches login and pwd together; pwd is compared
		/// exactly as passed, so any trimming or hashing has to happen before the call.
		/// </summary>
		public bool Exists(string login, string pwd)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select count(1) from Hunter_Person");
			builder.Append(" where login=@login and pwd=@pwd");
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@login", SqlDbType.NVarChar, 50), new SqlParameter("@pwd", SqlDbType.NVarChar, 50) };
			commandParameters[0].Value = login;
			commandParameters[1].Value = pwd;
			return DbHelperSQL.Exists(builder.ToString(), commandParameters);
		}

		/// <summary>
		/// Inserts one row from every model field except id and returns the new id, or 0 when the
		/// query gives back no value.
		/// </summary>
		public int Add(BrivaNor.Model.Hunter_Person model)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("insert into Hunter_Person(");
			// The SQL text matches parameters by name, but values are set below by array index, so
			// the parameter array and the assignments must keep the same order or values land in
			// the wrong columns.
			builder.Append("login,pwd,UserName,headimg,isOpen,Company,sure,sex,email,phone,addressID,address,workingTime,currentTitle,TradeID,TradeText,JobID,JobText,congyeSure,congyeSureText,jianjie,hezuoCompany,sfzImg,sfzSure,sfzSureText,zigeImg,CompanySure,CompanySureText,CompanyImg,Level,Level_guanzhu,Level_zhiweiCount,Level_downJL,qiandao,addtime,groupID)");
			builder.Append(" values (");
			builder.Append("@login,@pwd,@UserName,@headimg,@isOpen,@Company,@sure,@sex,@email,@phone,@addressID,@address,@workingTime,@currentTitle,@TradeID,@TradeText,@JobID,@JobText,@congyeSure,@congyeSureText,@jianjie,@hezuoCompany,@sfzImg,@sfzSure,@sfzSureText,@zigeImg,@CompanySure,@CompanySureText,@CompanyImg,@Level,@Level_guanzhu,@Level_zhiweiCount,@Level_downJL,@qiandao,@addtime,@groupID)");
			// @@IDENTITY returns the last identity created in the session, so an insert trigger
			// that creates its own identity row would change the value returned.
			builder.Append(";select @@IDENTITY");
			// The declared sizes bound the text sent: NVarChar 50 for most strings and 500 for the
			// image paths and jianjie; SqlClient cuts longer values down to the declared size.
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@login", SqlDbType.NVarChar, 50), new SqlParameter("@pwd", SqlDbType.NVarChar, 50), new SqlParameter("@UserName", SqlDbType.NVarChar, 50), new SqlParameter("@headimg", SqlDbType.NVarChar, 500), new SqlParameter("@isOpen", SqlDbType.Int, 4), new SqlParameter("@Company", SqlDbType.NVarChar, 50), new SqlParameter("@sure", SqlDbType.Int, 4), new SqlParameter("@sex", SqlDbType.NVarChar, 50), new SqlParameter("@email", SqlDbType.NVarChar, 50), new SqlParameter("@phone", SqlDbType.NVarChar, 50), new SqlParameter("@addressID", SqlDbType.NVarChar, 50), new SqlParameter("@address", SqlDbType.NVarChar, 50), new SqlParameter("@workingTime", SqlDbType.NVarChar, 50), new SqlParameter("@currentTitle", SqlDbType.NVarChar, 50), new SqlParameter("@TradeID", SqlDbType.NVarChar, 50), new SqlParameter("@TradeText", SqlDbType.NVarChar, 50), new SqlParameter("@JobID", SqlDbType.NVarChar, 50), new SqlParameter("@JobText", SqlDbType.NVarChar, 50), new SqlParameter("@congyeSure", SqlDbType.Int, 4), new SqlParameter("@congyeSureText", SqlDbType.NVarChar, 50), new SqlParameter("@jianjie", SqlDbType.NVarChar, 500), new SqlParameter("@hezuoCompany", SqlDbType.NVarChar, 50), new SqlParameter("@sfzImg", SqlDbType.NVarChar, 500), new SqlParameter("@sfzSure", SqlDbType.Int, 4), new SqlParameter("@sfzSureText", SqlDbType.NVarChar, 50), new SqlParameter("@zigeImg", SqlDbType.NVarChar, 500), new SqlParameter("@CompanySure", SqlDbType.Int, 4), new SqlParameter("@CompanySureText", SqlDbType.NVarChar, 50), new SqlParameter("@CompanyImg", SqlDbType.NVarChar, 500), new SqlParameter("@Level", SqlDbType.Int, 4), new SqlParameter("@Level_guanzhu", SqlDbType.Int, 4), new SqlParameter("@Level_zhiweiCount", SqlDbType.Int, 4), new SqlParameter("@Level_downJL", SqlDbType.Int, 4), new SqlParameter("@qiandao", SqlDbType.DateTime), new SqlParameter("@addtime", SqlDbType.DateTime), new SqlParameter("@groupID", SqlDbType.Int, 4) };
			// A property left null gives its parameter a null Value, which SqlClient treats as a
			// parameter not supplied, and the command then fails.
			commandParameters[0].Value = model.login;
			commandParameters[1].Value = model.pwd;
			commandParameters[2].Value = model.UserName;
			commandParameters[3].Value = model.headimg;
			commandParameters[4].Value = model.isOpen;
			commandParameters[5].Value = model.Company;
			commandParameters[6].Value = model.sure;
			commandParameters[7].Value = model.sex;
			commandParameters[8].Value = model.email;
			commandParameters[9].Value = model.phone;
			commandParameters[10].Value = model.addressID;
			commandParameters[11].Value = model.address;
			commandParameters[12].Value = model.workingTime;
			commandParameters[13].Value = model.currentTitle;
			commandParameters[14].Value = model.TradeID;
			commandParameters[15].Value = model.TradeText;
			commandParameters[16].Value = model.JobID;
			commandParameters[17].Value = model.JobText;
			commandParameters[18].Value = model.congyeSure;
			commandParameters[19].Value = model.congyeSureText;
			commandParameters[20].Value = model.jianjie;
			commandParameters[21].Value = model.hezuoCompany;
			commandParameters[22].Value = model.sfzImg;
			commandParameters[23].Value = model.sfzSure;
			commandParameters[24].Value = model.sfzSureText;
			commandParameters[25].Value = model.zigeImg;
			commandParameters[26].Value = model.CompanySure;
			commandParameters[27].Value = model.CompanySureText;
			commandParameters[28].Value = model.CompanyImg;
			commandParameters[29].Value = model.Level;
			commandParameters[30].Value = model.Level_guanzhu;
			commandParameters[31].Value = model.Level_zhiweiCount;
			commandParameters[32].Value = model.Level_downJL;
			commandParameters[33].Value = model.qiandao;
			commandParameters[34].Value = model.addtime;
			commandParameters[35].Value = model.groupID;
			// @@IDENTITY comes back as a decimal, which Convert.ToInt32 turns into the int id; a
			// null result gives 0.
			object single = DbHelperSQL.GetSingle(builder.ToString(), commandParameters);
			if (single == null)
			{
				return 0;
			}
			return Convert.ToInt32(single);
		}

		/// <summary>
		/// Overwrites every column, login and pwd included, of the row whose id equals model.id; it
		/// returns true if at least one row was affected and false when no row has that id.
		/// </summary>
		public bool Update(BrivaNor.Model.Hunter_Person model)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("update Hunter_Person set ");
			builder.Append("login=@login,");
			builder.Append("pwd=@pwd,");
			builder.Append("UserName=@UserName,");
			builder.Append("headimg=@headimg,");
			builder.Append("isOpen=@isOpen,");
			builder.Append("Company=@Company,");
			builder.Append("sure=@sure,");
			builder.Append("sex=@sex,");
			builder.Append("email=@email,");
			builder.Append("phone=@phone,");
			builder.Append("addressID=@addressID,");
			builder.Append("address=@address,");
			builder.Append("workingTime=@workingTime,");
			builder.Append("currentTitle=@currentTitle,");
			builder.Append("TradeID=@TradeID,");
			builder.Append("TradeText=@TradeText,");
			builder.Append("JobID=@JobID,");
			builder.Append("JobText=@JobText,");
			builder.Append("congyeSure=@congyeSure,");
			builder.Append("congyeSureText=@congyeSureText,");
			builder.Append("jianjie=@jianjie,");
			builder.Append("hezuoCompany=@hezuoCompany,");
			builder.Append("sfzImg=@sfzImg,");
			builder.Append("sfzSure=@sfzSure,");
			builder.Append("sfzSureText=@sfzSureText,");
			builder.Append("zigeImg=@zigeImg,");
			builder.Append("CompanySure=@CompanySure,");
			builder.Append("CompanySureText=@CompanySureText,");
			builder.Append("CompanyImg=@CompanyImg,");
			builder.Append("Level=@Level,");
			builder.Append("Level_guanzhu=@Level_guanzhu,");
			builder.Append("Level_zhiweiCount=@Level_zhiweiCount,");
			builder.Append("Level_downJL=@Level_downJL,");
			builder.Append("qiandao=@qiandao,");
			builder.Append("addtime=@addtime,");
			builder.Append("groupID=@groupID");
			builder.Append(" where id=@id");
			// These are the same 36 parameters in the same order as in Add, with @id added at
			// index 36 for the where clause.
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@login", SqlDbType.NVarChar, 50), new SqlParameter("@pwd", SqlDbType.NVarChar, 50), new SqlParameter("@UserName", SqlDbType.NVarChar, 50), new SqlParameter("@headimg", SqlDbType.NVarChar, 500), new SqlParameter("@isOpen", SqlDbType.Int, 4), new SqlParameter("@Company", SqlDbType.NVarChar, 50), new SqlParameter("@sure", SqlDbType.Int, 4), new SqlParameter("@sex", SqlDbType.NVarChar, 50), new SqlParameter("@email", SqlDbType.NVarChar, 50), new SqlParameter("@phone", SqlDbType.NVarChar, 50), new SqlParameter("@addressID", SqlDbType.NVarChar, 50), new SqlParameter("@address", SqlDbType.NVarChar, 50), new SqlParameter("@workingTime", SqlDbType.NVarChar, 50), new SqlParameter("@currentTitle", SqlDbType.NVarChar, 50), new SqlParameter("@TradeID", SqlDbType.NVarChar, 50), new SqlParameter("@TradeText", SqlDbType.NVarChar, 50), new SqlParameter("@JobID", SqlDbType.NVarChar, 50), new SqlParameter("@JobText", SqlDbType.NVarChar, 50), new SqlParameter("@congyeSure", SqlDbType.Int, 4), new SqlParameter("@congyeSureText", SqlDbType.NVarChar, 50), new SqlParameter("@jianjie", SqlDbType.NVarChar, 500), new SqlParameter("@hezuoCompany", SqlDbType.NVarChar, 50), new SqlParameter("@sfzImg", SqlDbType.NVarChar, 500), new SqlParameter("@sfzSure", SqlDbType.Int, 4), new SqlParameter("@sfzSureText", SqlDbType.NVarChar, 50), new SqlParameter("@zigeImg", SqlDbType.NVarChar, 500), new SqlParameter("@CompanySure", SqlDbType.Int, 4), new SqlParameter("@CompanySureText", SqlDbType.NVarChar, 50), new SqlParameter("@CompanyImg", SqlDbType.NVarChar, 500), new SqlParameter("@Level", SqlDbType.Int, 4), new SqlParameter("@Level_guanzhu", SqlDbType.Int, 4), new SqlParameter("@Level_zhiweiCount", SqlDbType.Int, 4), new SqlParameter("@Level_downJL", SqlDbType.Int, 4), new SqlParameter("@qiandao", SqlDbType.DateTime), new SqlParameter("@addtime", SqlDbType.DateTime), new SqlParameter("@groupID", SqlDbType.Int, 4), new SqlParameter("@id", SqlDbType.Int, 4) };
			commandParameters[0].Value = model.login;
			commandParameters[1].Value = model.pwd;
			commandParameters[2].Value = model.UserName;
			commandParameters[3].Value = model.headimg;
			commandParameters[4].Value = model.isOpen;
			commandParameters[5].Value = model.Company;
			commandParameters[6].Value = model.sure;
			commandParameters[7].Value = model.sex;
			commandParameters[8].Value = model.email;
			commandParameters[9].Value = model.phone;
			commandParameters[10].Value = model.addressID;
			commandParameters[11].Value = model.address;
			commandParameters[12].Value = model.workingTime;
			commandParameters[13].Value = model.currentTitle;
			commandParameters[14].Value = model.TradeID;
			commandParameters[15].Value = model.TradeText;
			commandParameters[16].Value = model.JobID;
			commandParameters[17].Value = model.JobText;
			commandParameters[18].Value = model.congyeSure;
			commandParameters[19].Value = model.congyeSureText;
			commandParameters[20].Value = model.jianjie;
			commandParameters[21].Value = model.hezuoCompany;
			commandParameters[22].Value = model.sfzImg;
			commandParameters[23].Value = model.sfzSure;
			commandParameters[24].Value = model.sfzSureText;
			commandParameters[25].Value = model.zigeImg;
			commandParameters[26].Value = model.CompanySure;
			commandParameters[27].Value = model.CompanySureText;
			commandParameters[28].Value = model.CompanyImg;
			commandParameters[29].Value = model.Level;
			commandParameters[30].Value = model.Level_guanzhu;
			commandParameters[31].Value = model.Level_zhiweiCount;
			commandParameters[32].Value = model.Level_downJL;
			commandParameters[33].Value = model.qiandao;
			commandParameters[34].Value = model.addtime;
			commandParameters[35].Value = model.groupID;
			// id only selects the row; the update never changes it.
			commandParameters[36].Value = model.id;
			return (DbHelperSQL.ExecuteSql(builder.ToString(), commandParameters) > 0);
		}

		/// <summary>
		/// Returns the model for the row with this id, or null when there is none; top 1 keeps only
		/// the first row even if an id were repeated.
		/// </summary>
		public BrivaNor.Model.Hunter_Person GetModel(int id)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select  top 1 id,login,pwd,UserName,headimg,isOpen,Company,sure,sex,email,phone,addressID,address,workingTime,currentTitle,TradeID,TradeText,JobID,JobText,congyeSure,congyeSureText,jianjie,hezuoCompany,sfzImg,sfzSure,sfzSureText,zigeImg,CompanySure,CompanySureText,CompanyImg,Level,Level_guanzhu,Level_zhiweiCount,Level_downJL,qiandao,addtime,groupID from Hunter_Person ");
			builder.Append(" where id=@id");
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@id", SqlDbType.Int, 4) };
			commandParameters[0].Value = id;
			// Only the first table of the returned DataSet is read.
			DataSet set = DbHelperSQL.Query(builder.ToString(), commandParameters);
			if (set.Tables[0].Rows.Count > 0)
			{
				return this.DataRowToModel(set.Tables[0].Rows[0]);
			}
			return null;
		}

		/// <summary>
		/// strWhere is appended word for word after where, so the caller must build a complete SQL
		/// condition; an empty or blank string returns all rows, and null throws at Trim.
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select id,login,pwd,UserName,headimg,isOpen,Company,sure,sex,email,phone,addressID,address,workingTime,currentTitle,TradeID,TradeText,JobID,JobText,congyeSure,congyeSureText,jianjie,hezuoCompany,sfzImg,sfzSure,sfzSureText,zigeImg,CompanySure,CompanySureText,CompanyImg,Level,Level_guanzhu,Level_zhiweiCount,Level_downJL,qiandao,addtime,groupID ");
			builder.Append(" FROM Hunter_Person ");
			if (strWhere.Trim() != "")
			{
				builder.Append(" where " + strWhere);
			}
			return DbHelperSQL.Query(builder.ToString());
		}

		/// <summary>
		/// Copies one row into a new model; a null row gives a model with default values rather
		/// than null.
		/// </summary>
		private BrivaNor.Model.Hunter_Person DataRowToModel(DataRow row)
		{
			BrivaNor.Model.Hunter_Person model = new BrivaNor.Model.Hunter_Person();
			if (row != null)
			{
				// Number and date columns are parsed only when their text is not empty; a database
				// NULL arrives as DBNull, whose ToString is empty, so the model field keeps its
				// default.
				if ((row["id"] != null) && (row["id"].ToString() != ""))
				{
					model.id = int.Parse(row["id"].ToString());
				}
				// DBNull is not null, so this check passes for a NULL column and the field becomes
				// an empty string rather than null.
				if (row["login"] != null)
				{
					model.login = row["login"].ToString();
				}
				if (row["pwd"] != null)
				{
					model.pwd = row["pwd"].ToString();
				}
				if (row["UserName"] != null)
				{
					model.UserName = row["UserName"].ToString();
				}
				if (row["headimg"] != null)
				{
					model.headimg = row["headimg"].ToString();
				}
				if ((row["isOpen"] != null) && (row["isOpen"].ToString() != ""))
				{
					// int.Parse throws FormatException when the text is not a whole number, for
					// example "1.5".
					model.isOpen = int.Parse(row["isOpen"].ToString());
				}
				if (row["Company"] != null)
				{
					model.Company = row["Company"].ToString();
				}
				if ((row["sure"] != null) && (row["sure"].ToString() != ""))
				{
					model.sure = int.Parse(row["sure"].ToString());
				}
				if (row["sex"] != null)
				{
					model.sex = row["sex"].ToString();
				}
				if (row["email"] != null)
				{
					model.email = row["email"].ToString();
				}
				if (row["phone"] != null)
				{
					model.phone = row["phone"].ToString();
				}
				if (row["addressID"] != null)
				{
					model.addressID = row["addressID"].ToString();
				}
				if (row["address"] != null)
				{
					model.address = row["address"].ToString();
				}
				if (row["workingTime"] != null)
				{
					model.workingTime = row["workingTime"].ToString();
				}
				if (row["currentTitle"] != null)
				{
					model.currentTitle = row["currentTitle"].ToString();
				}
				if (row["TradeID"] != null)
				{
					model.TradeID = row["TradeID"].ToString();
				}
				if (row["TradeText"] != null)
				{
					model.TradeText = row["TradeText"].ToString();
				}
				if (row["JobID"] != null)
				{
					model.JobID = row["JobID"].ToString();
				}
				if (row["JobText"] != null)
				{
					model.JobText = row["JobText"].ToString();
				}
				if ((row["congyeSure"] != null) && (row["congyeSure"].ToString() != ""))
				{
					model.congyeSure = int.Parse(row["congyeSure"].ToString());
				}
				if (row["congyeSureText"] != null)
				{
					model.congyeSureText = row["congyeSureText"].ToString();
				}
				if (row["jianjie"] != null)
				{
					model.jianjie = row["jianjie"].ToString();
				}
				if (row["hezuoCompany"] != null)
				{
					model.hezuoCompany = row["hezuoCompany"].ToString();
				}
				if (row["sfzImg"] != null)
				{
					model.sfzImg = row["sfzImg"].ToString();
				}
				if ((row["sfzSure"] != null) && (row["sfzSure"].ToString() != ""))
				{
					model.sfzSure = int.Parse(row["sfzSure"].ToString());
				}
				if (row["sfzSureText"] != null)
				{
					model.sfzSureText = row["sfzSureText"].ToString();
				}
				if (row["zigeImg"] != null)
				{
					model.zigeImg = row["zigeImg"].ToString();
				}
				if ((row["CompanySure"] != null) && (row["CompanySure"].ToString() != ""))
				{
					model.CompanySure = int.Parse(row["CompanySure"].ToString());
				}
				if (row["CompanySureText"] != null)
				{
					model.CompanySureText = row["CompanySureText"].ToString();
				}
				if (row["CompanyImg"] != null)
				{
					model.CompanyImg = row["CompanyImg"].ToString();
				}
				if ((row["Level"] != null) && (row["Level"].ToString() != ""))
				{
					model.Level = int.Parse(row["Level"].ToString());
				}
				if ((row["Level_guanzhu"] != null) && (row["Level_guanzhu"].ToString() != ""))
				{
					model.Level_guanzhu = int.Parse(row["Level_guanzhu"].ToString());
				}
				if ((row["Level_zhiweiCount"] != null) && (row["Level_zhiweiCount"].ToString() != ""))
				{
					model.Level_zhiweiCount = int.Parse(row["Level_zhiweiCount"].ToString());
				}
				if ((row["Level_downJL"] != null) && (row["Level_downJL"].ToString() != ""))
				{
					model.Level_downJL = int.Parse(row["Level_downJL"].ToString());
				}
				if ((row["qiandao"] != null) && (row["qiandao"].ToString() != ""))
				{
					// The date is turned into a string and parsed back with DateTime.Parse, both
					// under the current thread culture.
					model.qiandao = DateTime.Parse(row["qiandao"].ToString());
				}
				if ((row["addtime"] != null) && (row["addtime"].ToString() != ""))
				{
					model.addtime = DateTime.Parse(row["addtime"].ToString());
				}
				if ((row["groupID"] != null) && (row["groupID"].ToString() != ""))
				{
					model.groupID = int.Parse(row["groupID"].ToString());
				}
			}
			return model;
		}
	}
}
