/*
 * Maps one row of hunter_ztTable to an object. The id constructor reads the row, Add inserts the
 * fields and returns the new identity, Update writes them back by id, and GetList runs a filtered
 * select. Add and Update share Parameters for their common values, so that list and both SQL
 * column lists must stay in step.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace BrivaNor.Code
{
    /// <summary>
    /// 猎头直推记录（hunter_ztTable表）：猎头HunterID把简历Person推荐给企业qyName的职位InviteID
    /// status为企业处理状态，downWillSure为企业已下载，getMoney为已发放奖励，getCallMoney为已发放面试奖励
    /// </summary>
    [Serializable]
    public class Hunter_ztTable
    {
        public int id { get; set; }
        public int HunterID { get; set; }
        public int InviteID { get; set; }
        public string Person { get; set; }
        public string qyName { get; set; }
        public int status { get; set; }
        public bool downWillSure { get; set; }
        public bool getMoney { get; set; }
        public bool getCallMoney { get; set; }

        public Hunter_ztTable()
        {
        }

        /// <summary>
        /// 取编号为id的记录
        /// </summary>
        public Hunter_ztTable(int id)
        {
            DataSet ds = DbHelperSQL.Query("select top 1 * from hunter_ztTable where id=@id", new SqlParameter("@id", id));
            // With no matching row the object keeps its defaults, with id 0. A later Update then
            // matches no row and returns false.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return;
            }
            DataRow row = ds.Tables[0].Rows[0];
            // The id comes from the argument, not the row; the two are equal because the query
            // filtered on it.
            this.id = id;
            // Null integer columns read as 0 and null bit columns as false. Reading and then
            // saving a row therefore turns its NULLs into 0 and false.
            HunterID = row["HunterID"] == DBNull.Value ? 0 : Convert.ToInt32(row["HunterID"]);
            InviteID = row["InviteID"] == DBNull.Value ? 0 : Convert.ToInt32(row["InviteID"]);
            Person = row["person"].ToString();
            qyName = row["qyname"].ToString();
            status = row["status"] == DBNull.Value ? 0 : Convert.ToInt32(row["status"]);
            downWillSure = row["downWillSure"] != DBNull.Value && Convert.ToBoolean(row["downWillSure"]);
            getMoney = row["getMoney"] != DBNull.Value && Convert.ToBoolean(row["getMoney"]);
            getCallMoney = row["getCallMoney"] != DBNull.Value && Convert.ToBoolean(row["getCallMoney"]);
        }

        /// <summary>
        /// 增加一条记录，返回编号
        /// </summary>
        public int Add()
        {
            // getCallMoney is left out of the insert, so a new row gets the column's default for
            // it. addtime comes from the server clock, and the trailing select @@IDENTITY yields
            // the new id. Add returns 0 when nothing comes back.
            string sql = "insert into hunter_ztTable (HunterID,InviteID,person,qyname,status,downWillSure,getMoney,addtime) values (@HunterID,@InviteID,@person,@qyname,@status,@downWillSure,@getMoney,getdate());select @@IDENTITY";
            object obj = DbHelperSQL.GetSingle(sql, Parameters());
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 更新本条记录
        /// </summary>
        public bool Update()
        {
            string sql = "update hunter_ztTable set HunterID=@HunterID,InviteID=@InviteID,person=@person,qyname=@qyname,status=@status,downWillSure=@downWillSure,getMoney=@getMoney,getCallMoney=@getCallMoney where id=@id";
            SqlParameter[] parameters = Parameters();
            // Parameters yields seven entries. Growing the array to nine adds @getCallMoney and
            // @id, which only the update statement uses.
            Array.Resize(ref parameters, parameters.Length + 2);
            parameters[parameters.Length - 2] = new SqlParameter("@getCallMoney", getCallMoney);
            parameters[parameters.Length - 1] = new SqlParameter("@id", id);
            return DbHelperSQL.ExecuteSql(sql, parameters) > 0;
        }

        /// <summary>
        /// Person and qyName are sent as DBNull when null. The other values are non-nullable and
        /// are sent as they are.
        /// </summary>
        private SqlParameter[] Parameters()
        {
            return new SqlParameter[] {
                new SqlParameter("@HunterID", HunterID),
                new SqlParameter("@InviteID", InviteID),
                new SqlParameter("@person", (object)Person ?? DBNull.Value),
                new SqlParameter("@qyname", (object)qyName ?? DBNull.Value),
                new SqlParameter("@status", status),
                new SqlParameter("@downWillSure", downWillSure),
                new SqlParameter("@getMoney", getMoney) };
        }

        /// <summary>
        /// 按条件取记录
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string sql = "select * from hunter_ztTable";
            // A blank or empty strWhere selects every row. A null strWhere throws on Trim.
            if (strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            return DbHelperSQL.Query(sql);
        }
    }
}
