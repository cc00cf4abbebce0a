/*
 * Provides create, read, update and delete for the WillJobClass table (id, name, whoID) through
 * DbHelperSQL, mapping rows to the model of the same name. Add, Delete, Exists, GetModel and
 * Update take typed parameters. GetList, GetListByPage, GetRecordCount and DeleteList splice
 * caller-supplied SQL text into the statement, so callers must supply well-formed fragments.
 * GetModel hands its row to DataRowToModel, which is also public for mapping rows from the list
 * queries.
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

	public class WillJobClass
	{
		public int Add(BrivaNor.Model.WillJobClass model)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("insert into WillJobClass(");
			builder.Append("name,whoID)");
			builder.Append(" values (");
			builder.Append("@name,@whoID)");
			// The new row's identity is read back in the same batch, so GetSingle returns it; a
			// null result becomes 0.
			builder.Append(";select @@IDENTITY");
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@name", SqlDbType.NVarChar, 50), new SqlParameter("@whoID", SqlDbType.Int, 4) };
			commandParameters[0].Value = model.name;
			commandParameters[1].Value = model.whoID;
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
			builder.Append("delete from WillJobClass ");
			builder.Append(" where id=@id");
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@id", SqlDbType.Int, 4) };
			commandParameters[0].Value = id;
			// True only when at least one row was deleted.
			return (DbHelperSQL.ExecuteSql(builder.ToString(), commandParameters) > 0);
		}

		public bool DeleteList(string idlist)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("delete from WillJobClass ");
			// idlist is a comma-separated id list copied verbatim, so '3,5,8' becomes 'where id in
			// (3,5,8)'; it needs at least one id.
			builder.Append(" where id in (" + idlist + ")  ");
			return (DbHelperSQL.ExecuteSql(builder.ToString()) > 0);
		}

		public bool Exists(int id)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select count(1) from WillJobClass");
			builder.Append(" where id=@id");
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@id", SqlDbType.Int, 4) };
			commandParameters[0].Value = id;
			return DbHelperSQL.Exists(builder.ToString(), commandParameters);
		}

		public BrivaNor.Model.WillJobClass GetModel(int id)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select  top 1 id,name,whoID from WillJobClass ");
			builder.Append(" where id=@id");
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@id", SqlDbType.Int, 4) };
			commandParameters[0].Value = id;
			DataSet set = DbHelperSQL.Query(builder.ToString(), commandParameters);
			if (set.Tables[0].Rows.Count > 0)
			{
				return this.DataRowToModel(set.Tables[0].Rows[0]);
			}
			return null;
		}

		public DataSet GetList(string strWhere)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select id,name,whoID ");
			builder.Append(" FROM WillJobClass ");
			// strWhere must be non-null because Trim is called. Blank text means no filter;
			// otherwise it is appended as a raw condition such as "whoID=4".
			if (strWhere.Trim() != "")
			{
				builder.Append(" where " + strWhere);
			}
			return DbHelperSQL.Query(builder.ToString());
		}

		public DataSet GetList(int Top, string strWhere, string filedOrder)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select ");
			// A Top of zero or less means no row limit.
			if (Top > 0)
			{
				builder.Append(" top " + Top.ToString());
			}
			builder.Append(" id,name,whoID ");
			builder.Append(" FROM WillJobClass ");
			if (strWhere.Trim() != "")
			{
				builder.Append(" where " + strWhere);
			}
			// filedOrder is required, because an empty value leaves a bare 'order by'.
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
				// orderby is prefixed with 'T.', so it must start with a column name: 'name asc'
				// gives 'order by T.name asc'. A blank value falls back to newest id first.
				builder.Append("order by T." + orderby);
			}
			else
			{
				builder.Append("order by T.id desc");
			}
			builder.Append(")AS Row, T.*  from WillJobClass T ");
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				builder.Append(" WHERE " + strWhere);
			}
			builder.Append(" ) TT");
			// Row numbers start at 1 and BETWEEN is inclusive, so startIndex 11 and endIndex 20
			// return the second page of ten.
			builder.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
			return DbHelperSQL.Query(builder.ToString());
		}

		public int GetRecordCount(string strWhere)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("select count(1) FROM WillJobClass ");
			if (strWhere.Trim() != "")
			{
				builder.Append(" where " + strWhere);
			}
			object single = DbHelperSQL.GetSingle(builder.ToString());
			if (single == null)
			{
				return 0;
			}
			return Convert.ToInt32(single);
		}

		public BrivaNor.Model.WillJobClass DataRowToModel(DataRow row)
		{
			BrivaNor.Model.WillJobClass model = new BrivaNor.Model.WillJobClass();
			if (row != null)
			{
				// DBNull turns into an empty string, so a null id or whoID leaves the model's
				// default value. A null row returns a fresh, unset model.
				if ((row["id"] != null) && (row["id"].ToString() != ""))
				{
					model.id = int.Parse(row["id"].ToString());
				}
				if (row["name"] != null)
				{
					model.name = row["name"].ToString();
				}
				if ((row["whoID"] != null) && (row["whoID"].ToString() != ""))
				{
					model.whoID = int.Parse(row["whoID"].ToString());
				}
			}
			return model;
		}

		public bool Update(BrivaNor.Model.WillJobClass model)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("update WillJobClass set ");
			builder.Append("name=@name,");
			builder.Append("whoID=@whoID");
			builder.Append(" where id=@id");
			// Rewrites name and whoID on the row with model.id and returns false when no row has
			// that id.
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@name", SqlDbType.NVarChar, 50), new SqlParameter("@whoID", SqlDbType.Int, 4), new SqlParameter("@id", SqlDbType.Int, 4) };
			commandParameters[0].Value = model.name;
			commandParameters[1].Value = model.whoID;
			commandParameters[2].Value = model.id;
			return (DbHelperSQL.ExecuteSql(builder.ToString(), commandParameters) > 0);
		}
	}
}
