/*
 * Manages systemMsg rows through DbHelperSQL; each row holds a Hunter_gs_id, a message text, a
 * look value and an add time. The typed methods (Add, Delete, Exists, GetModel, Update) bind
 * SqlParameters with explicit SQL types. The list, count, paging and DeleteList methods build SQL
 * from the text they are given. GetModel, and any caller of the list queries, turns rows into the
 * model via DataRowToModel, which tolerates null columns by leaving defaults.
 */
namespace BrivaNor.DAL
{
	using Maticsoft.DBUtility;
	using BrivaNor.Model;
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Runtime.CompilerServices;
	using System.Text;

	public class systemMsg
	{
		public int Add(BrivaNor.Model.systemMsg model)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("insert into systemMsg(");
			builder.Append("Hunter_gs_id,msg,look,addtime)");
			builder.Append(" values (");
			builder.Append("@Hunter_gs_id,@msg,@look,@addtime)");
			builder.Append(";select @@IDENTITY");
			// Size -1 on NVarChar maps msg to nvarchar(max), so message length is not capped by
			// the parameter. addtime comes from the model, not from the server.
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@Hunter_gs_id", SqlDbType.Int, 4), new SqlParameter("@msg", SqlDbType.NVarChar, -1), new SqlParameter("@look", SqlDbType.Int, 4), new SqlParameter("@addtime", SqlDbType.DateTime) };
			commandParameters[0].Value = model.Hunter_gs_id;
			commandParameters[1].Value = model.msg;
			commandParameters[2].Value = model.look;
			commandParameters[3].Value = model.addtime;
			// The batch ends with select @@IDENTITY, so the scalar is the new id; a null result
			// gives 0.
			object single = DbHelperSQL.GetSingle(builder.ToString(), commandParameters);
			if (single == null)
			{
				return 0;
			}
			return Convert.ToInt32(single);
		}

		public bool Delete(int id)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("delete from systemMsg ");
			builder.Append(" where id=@id");
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@id", SqlDbType.Int, 4) };
			commandParameters[0].Value = id;
			// Returns true when the delete touched at least one row.
			return (DbHelperSQL.ExecuteSql(builder.ToString(), commandParameters) > 0);
		}

		public bool DeleteList(string idlist)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("delete from systemMsg ");
			builder.Append(" where id in (" + idlist + ")  ");
			// The id list is pasted in as-is, so '12,15' becomes 'in (12,15)', and an empty list
			// would leave 'in ()'.
			return (DbHelperSQL.ExecuteSql(builder.ToString()) > 0);
		}

		public bool Exists(int id)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select count(1) from systemMsg");
			builder.Append(" where id=@id");
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@id", SqlDbType.Int, 4) };
			commandParameters[0].Value = id;
			return DbHelperSQL.Exists(builder.ToString(), commandParameters);
		}

		public BrivaNor.Model.systemMsg GetModel(int id)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select  top 1 id,Hunter_gs_id,msg,look,addtime from systemMsg ");
			builder.Append(" where id=@id");
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@id", SqlDbType.Int, 4) };
			commandParameters[0].Value = id;
			DataSet set = DbHelperSQL.Query(builder.ToString(), commandParameters);
			// An id with no row returns null rather than an empty model.
			if (set.Tables[0].Rows.Count > 0)
			{
				return this.DataRowToModel(set.Tables[0].Rows[0]);
			}
			return null;
		}

		public DataSet GetList(string strWhere)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select id,Hunter_gs_id,msg,look,addtime ");
			builder.Append(" FROM systemMsg ");
			if (strWhere.Trim() != "")
			{
				// A blank strWhere returns every message; a null one throws on Trim.
				builder.Append(" where " + strWhere);
			}
			return DbHelperSQL.Query(builder.ToString());
		}

		public DataSet GetList(int Top, string strWhere, string filedOrder)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select ");
			if (Top > 0)
			{
				// Top 5 yields 'select  top 5 id,...'; a value of 0 or less drops the limit.
				builder.Append(" top " + Top.ToString());
			}
			builder.Append(" id,Hunter_gs_id,msg,look,addtime ");
			builder.Append(" FROM systemMsg ");
			if (strWhere.Trim() != "")
			{
				builder.Append(" where " + strWhere);
			}
			// The order clause is always appended, so filedOrder must name at least one column,
			// for example 'addtime desc'.
			builder.Append(" order by " + filedOrder);
			return DbHelperSQL.Query(builder.ToString());
		}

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
				// Without orderby, the newest ids get the lowest row numbers.
				builder.Append("order by T.id desc");
			}
			builder.Append(")AS Row, T.*  from systemMsg T ");
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				builder.Append(" WHERE " + strWhere);
			}
			builder.Append(" ) TT");
			// The range is inclusive on both ends: startIndex 1 and endIndex 10 give the first ten
			// rows, sorted as chosen above.
			builder.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
			return DbHelperSQL.Query(builder.ToString());
		}

		public int GetRecordCount(string strWhere)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select count(1) FROM systemMsg ");
			if (strWhere.Trim() != "")
			{
				builder.Append(" where " + strWhere);
			}
			// count(1) yields one value; a null scalar is reported as 0.
			object single = DbHelperSQL.GetSingle(builder.ToString());
			if (single == null)
			{
				return 0;
			}
			return Convert.ToInt32(single);
		}

		public BrivaNor.Model.systemMsg DataRowToModel(DataRow row)
		{
			BrivaNor.Model.systemMsg msg = new BrivaNor.Model.systemMsg();
			if (row != null)
			{
				if ((row["id"] != null) && (row["id"].ToString() != ""))
				{
					msg.id = int.Parse(row["id"].ToString());
				}
				if ((row["Hunter_gs_id"] != null) && (row["Hunter_gs_id"].ToString() != ""))
				{
					msg.Hunter_gs_id = int.Parse(row["Hunter_gs_id"].ToString());
				}
				// msg is copied even when empty; a DBNull message becomes an empty string.
				if (row["msg"] != null)
				{
					msg.msg = row["msg"].ToString();
				}
				if ((row["look"] != null) && (row["look"].ToString() != ""))
				{
					msg.look = int.Parse(row["look"].ToString());
				}
				// addtime is read by formatting the column to text and parsing it back with
				// DateTime.Parse. An empty string, which comes from DBNull, leaves the default
				// DateTime.
				if ((row["addtime"] != null) && (row["addtime"].ToString() != ""))
				{
					msg.addtime = DateTime.Parse(row["addtime"].ToString());
				}
			}
			return msg;
		}

		public bool Update(BrivaNor.Model.systemMsg model)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("update systemMsg set ");
			builder.Append("Hunter_gs_id=@Hunter_gs_id,");
			builder.Append("msg=@msg,");
			builder.Append("look=@look,");
			builder.Append("addtime=@addtime");
			builder.Append(" where id=@id");
			// The parameter order must match the index assignments below, with @id last as the row
			// key.
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@Hunter_gs_id", SqlDbType.Int, 4), new SqlParameter("@msg", SqlDbType.NVarChar, -1), new SqlParameter("@look", SqlDbType.Int, 4), new SqlParameter("@addtime", SqlDbType.DateTime), new SqlParameter("@id", SqlDbType.Int, 4) };
			commandParameters[0].Value = model.Hunter_gs_id;
			commandParameters[1].Value = model.msg;
			commandParameters[2].Value = model.look;
			commandParameters[3].Value = model.addtime;
			commandParameters[4].Value = model.id;
			// Returns false when no row has model.id, meaning nothing was updated.
			return (DbHelperSQL.ExecuteSql(builder.ToString(), commandParameters) > 0);
		}
	}
}
