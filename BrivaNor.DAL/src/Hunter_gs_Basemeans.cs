/*
 * Data access for headhunting companies (table Hunter_gs_Basemeans), in the form of the other
 * generated DAL classes beside it (WillJobClass, systemMsg): one column per property of
 * BrivaNor.Model.Hunter_gs_Basemeans, reads and writes through DbHelperSQL. Written from the
 * calls of BrivaNor.BLL.Hunter_gs_Basemeans.
 */
namespace BrivaNor.DAL
{
	using Maticsoft.DBUtility;
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;

	/// <summary>
	/// Maps the Hunter_gs_Basemeans table to its model through DbHelperSQL. The single-row methods
	/// send the id and the model values as parameters. The list methods put the caller's where text
	/// and order text into the SQL unchanged.
	/// </summary>
	public class Hunter_gs_Basemeans
	{
		/// <summary>
		/// Shared by GetModel and both GetList overloads, and holds every column DataRowToModel
		/// reads. A new table column has to be added here and also in ModelParameters, in the
		/// insert and update texts, and in DataRowToModel.
		/// </summary>
		private const string Columns = "id,cid,login,pwd,CompanyName,address,type,faren,email,lxr,phone,zuoji,sfzImg,yyzzImg,otherImg,status,PeopleCount,addtime";

		/// <summary>
		/// True when count(1) for this id is above zero. DbHelperSQL.Exists turns a null or DBNull
		/// result into false.
		/// </summary>
		public bool Exists(int id)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select count(1) from Hunter_gs_Basemeans");
			builder.Append(" where id=@id");
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@id", SqlDbType.Int, 4) };
			commandParameters[0].Value = id;
			return DbHelperSQL.Exists(builder.ToString(), commandParameters);
		}

		/// <summary>
		/// Compares login and pwd with the stored text as given. A null name or pwd is sent as "",
		/// which matches only rows holding an empty string, never NULL ones.
		/// </summary>
		public bool Exists(string name, string pwd)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select count(1) from Hunter_gs_Basemeans");
			builder.Append(" where login=@login and pwd=@pwd");
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@login", SqlDbType.NVarChar, 50), new SqlParameter("@pwd", SqlDbType.NVarChar, 50) };
			commandParameters[0].Value = name ?? "";
			commandParameters[1].Value = pwd ?? "";
			return DbHelperSQL.Exists(builder.ToString(), commandParameters);
		}

		public int Add(BrivaNor.Model.Hunter_gs_Basemeans model)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("insert into Hunter_gs_Basemeans(");
			builder.Append("cid,login,pwd,CompanyName,address,type,faren,email,lxr,phone,zuoji,sfzImg,yyzzImg,otherImg,status,PeopleCount,addtime)");
			builder.Append(" values (");
			builder.Append("@cid,@login,@pwd,@CompanyName,@address,@type,@faren,@email,@lxr,@phone,@zuoji,@sfzImg,@yyzzImg,@otherImg,@status,@PeopleCount,@addtime)");
			// The insert and the select of @@IDENTITY run as one batch, so GetSingle gets back the
			// id of the new row. Every column but id is written.
			builder.Append(";select @@IDENTITY");
			object single = DbHelperSQL.GetSingle(builder.ToString(), ModelParameters(model));
			// GetSingle maps both null and DBNull to null, so either case returns 0.
			if (single == null)
			{
				return 0;
			}
			return Convert.ToInt32(single);
		}

		public bool Update(BrivaNor.Model.Hunter_gs_Basemeans model)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("update Hunter_gs_Basemeans set ");
			builder.Append("cid=@cid,login=@login,pwd=@pwd,CompanyName=@CompanyName,address=@address,type=@type,faren=@faren,email=@email,");
			builder.Append("lxr=@lxr,phone=@phone,zuoji=@zuoji,sfzImg=@sfzImg,yyzzImg=@yyzzImg,otherImg=@otherImg,status=@status,PeopleCount=@PeopleCount,addtime=@addtime");
			builder.Append(" where id=@id");
			// Reuses the 17 parameters of Add and appends @id as the 18th. SqlClient binds
			// parameters by name, so their order does not matter, but model.id has to hold the row
			// to change.
			SqlParameter[] fields = ModelParameters(model);
			SqlParameter[] commandParameters = new SqlParameter[fields.Length + 1];
			fields.CopyTo(commandParameters, 0);
			commandParameters[fields.Length] = new SqlParameter("@id", SqlDbType.Int, 4);
			commandParameters[fields.Length].Value = model.id;
			// False when no row has model.id.
			return (DbHelperSQL.ExecuteSql(builder.ToString(), commandParameters) > 0);
		}

		/// <summary>
		/// True only when a row was actually removed.
		/// </summary>
		public bool Delete(int id)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("delete from Hunter_gs_Basemeans ");
			builder.Append(" where id=@id");
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@id", SqlDbType.Int, 4) };
			commandParameters[0].Value = id;
			return (DbHelperSQL.ExecuteSql(builder.ToString(), commandParameters) > 0);
		}

		public BrivaNor.Model.Hunter_gs_Basemeans GetModel(int id)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select  top 1 " + Columns + " from Hunter_gs_Basemeans ");
			builder.Append(" where id=@id");
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@id", SqlDbType.Int, 4) };
			commandParameters[0].Value = id;
			DataSet set = DbHelperSQL.Query(builder.ToString(), commandParameters);
			// With no row for the id the result is null, not an empty model.
			if (set.Tables[0].Rows.Count > 0)
			{
				return this.DataRowToModel(set.Tables[0].Rows[0]);
			}
			return null;
		}

		public DataSet GetList(string strWhere)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select " + Columns);
			builder.Append(" FROM Hunter_gs_Basemeans ");
			// strWhere must not be null because Trim is called on it. Blank text lists every row.
			if (strWhere.Trim() != "")
			{
				builder.Append(" where " + strWhere);
			}
			return DbHelperSQL.Query(builder.ToString());
		}

		/// <summary>
		/// A Top of 0 or less lists all rows. filedOrder is always appended after order by, so it
		/// must not be empty. For example, Top 5, strWhere "status=1" and filedOrder "id desc" give
		/// select top 5 with the columns, FROM Hunter_gs_Basemeans where status=1 order by id desc.
		/// </summary>
		public DataSet GetList(int Top, string strWhere, string filedOrder)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select ");
			if (Top > 0)
			{
				builder.Append(" top " + Top.ToString());
			}
			builder.Append(" " + Columns);
			builder.Append(" FROM Hunter_gs_Basemeans ");
			if (strWhere.Trim() != "")
			{
				builder.Append(" where " + strWhere);
			}
			builder.Append(" order by " + filedOrder);
			return DbHelperSQL.Query(builder.ToString());
		}

		public int GetRecordCount(string strWhere)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select count(1) FROM Hunter_gs_Basemeans ");
			if (strWhere.Trim() != "")
			{
				builder.Append(" where " + strWhere);
			}
			// A count always comes back, so the 0 branch applies only if GetSingle gives null.
			object single = DbHelperSQL.GetSingle(builder.ToString());
			if (single == null)
			{
				return 0;
			}
			return Convert.ToInt32(single);
		}

		/// <summary>
		/// Numbers the filtered rows with ROW_NUMBER over T. followed by orderby (or T.id desc when
		/// orderby is blank). It keeps Row from startIndex to endIndex, both included, counting
		/// from 1; page 3 of 10 rows is 21 to 30. The result has a Row column in front of the
		/// table's columns.
		/// </summary>
		public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("SELECT * FROM ( ");
			builder.Append(" SELECT ROW_NUMBER() OVER (");
			if (!string.IsNullOrEmpty(orderby.Trim()))
			{
				builder.Append("order by T." + orderby);
			}
			else
			{
				builder.Append("order by T.id desc");
			}
			builder.Append(")AS Row, T.*  from Hunter_gs_Basemeans T ");
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				builder.Append(" WHERE " + strWhere);
			}
			builder.Append(" ) TT");
			builder.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
			return DbHelperSQL.Query(builder.ToString());
		}

		/// <summary>
		/// A null row gives an empty model. The row must contain every column read here, which
		/// holds for both GetList overloads and for GetListByPage.
		/// </summary>
		public BrivaNor.Model.Hunter_gs_Basemeans DataRowToModel(DataRow row)
		{
			BrivaNor.Model.Hunter_gs_Basemeans model = new BrivaNor.Model.Hunter_gs_Basemeans();
			if (row != null)
			{
				model.id = Convert.ToInt32(row["id"]);
				model.cid = IntOrNull(row["cid"]);
				// DBNull.ToString() is an empty string, so text columns that are NULL become ""
				// rather than null.
				model.login = row["login"].ToString();
				model.pwd = row["pwd"].ToString();
				model.CompanyName = row["CompanyName"].ToString();
				model.address = row["address"].ToString();
				model.type = row["type"].ToString();
				model.faren = row["faren"].ToString();
				model.email = row["email"].ToString();
				model.lxr = row["lxr"].ToString();
				model.phone = row["phone"].ToString();
				model.zuoji = row["zuoji"].ToString();
				model.sfzImg = row["sfzImg"].ToString();
				model.yyzzImg = row["yyzzImg"].ToString();
				model.otherImg = row["otherImg"].ToString();
				model.status = IntOrNull(row["status"]);
				model.PeopleCount = IntOrNull(row["PeopleCount"]);
				// A NULL addtime leaves model.addtime at its default instead of failing
				// Convert.ToDateTime.
				if (row["addtime"].ToString() != "")
				{
					model.addtime = Convert.ToDateTime(row["addtime"]);
				}
			}
			return model;
		}

		/// <summary>
		/// DBNull and null both give null, because DBNull's text is empty. A non-numeric value
		/// makes Convert.ToInt32 throw.
		/// </summary>
		private static int? IntOrNull(object value)
		{
			if (value == null || value.ToString() == "")
			{
				return null;
			}
			return Convert.ToInt32(value);
		}

		/// <summary>
		/// Builds new parameters on every call, and SqlClient infers each type from its value.
		/// Casting an empty int? to object gives a null reference, so ?? turns every missing
		/// property into DBNull and the column is written as NULL.
		/// </summary>
		private static SqlParameter[] ModelParameters(BrivaNor.Model.Hunter_gs_Basemeans model)
		{
			return new SqlParameter[] {
				new SqlParameter("@cid", (object)model.cid ?? DBNull.Value),
				new SqlParameter("@login", (object)model.login ?? DBNull.Value),
				new SqlParameter("@pwd", (object)model.pwd ?? DBNull.Value),
				new SqlParameter("@CompanyName", (object)model.CompanyName ?? DBNull.Value),
				new SqlParameter("@address", (object)model.address ?? DBNull.Value),
				new SqlParameter("@type", (object)model.type ?? DBNull.Value),
				new SqlParameter("@faren", (object)model.faren ?? DBNull.Value),
				new SqlParameter("@email", (object)model.email ?? DBNull.Value),
				new SqlParameter("@lxr", (object)model.lxr ?? DBNull.Value),
				new SqlParameter("@phone", (object)model.phone ?? DBNull.Value),
				new SqlParameter("@zuoji", (object)model.zuoji ?? DBNull.Value),
				new SqlParameter("@sfzImg", (object)model.sfzImg ?? DBNull.Value),
				new SqlParameter("@yyzzImg", (object)model.yyzzImg ?? DBNull.Value),
				new SqlParameter("@otherImg", (object)model.otherImg ?? DBNull.Value),
				new SqlParameter("@status", (object)model.status ?? DBNull.Value),
				new SqlParameter("@PeopleCount", (object)model.PeopleCount ?? DBNull.Value),
				new SqlParameter("@addtime", (object)model.addtime ?? DBNull.Value)
			};
		}
	}
}
