/*
 * Handles the qygoldmanage ledger. Each balance change is a new row, and the newest row of an
 * owner carries the current RemainAmount and HunterGold balances. The class extends a base model
 * with hunterType and a non-null HunterGold. It writes rows through Add or Update with a shared
 * parameter list, and loads rows through Fill, which GetModel, GetModel_QyName and
 * GetModel_HunterGs call with different queries. The two GetModel_ methods filter on hunterType,
 * so a hunter company's rows are kept apart from the rows of an enterprise or hunter with the same
 * qyname.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace BrivaNor
{
    /// <summary>
    /// 金币/银币流水（qygoldmanage表）：每次变动增加一行，最新一行的RemainAmount、HunterGold为余额
    /// qyname为企业用户名，猎头（hunterType=0）、猎头公司（hunterType=1）为其编号
    /// </summary>
    [Serializable]
    public class Qygoldmanage : Maticsoft.Model.Qygoldmanage
    {
        public Qygoldmanage()
        {
            // Fill keeps this default when the addgoldtime column is DBNull.
            addgoldtime = DateTime.Now;
        }

        /// <summary>
        /// 0猎头 1猎头公司
        /// </summary>
        public int? hunterType { get; set; }

        /// <summary>
        /// 银币数
        /// </summary>
        public new int HunterGold
        {
            // Hides the nullable base HunterGold so that callers and Parameters see 0 instead of
            // null. The setter writes through to the base property.
            get { return base.HunterGold ?? 0; }
            set { base.HunterGold = value; }
        }

        /// <summary>
        /// 增加一条记录，返回编号
        /// </summary>
        public int Add()
        {
            // select @@IDENTITY in the same batch yields the new row's id. A null result returns
            // 0.
            string sql = "insert into qygoldmanage (qyname,Amount,RemainAmount,HunterGold,message,addgoldtime,personid,IsAddMoney,hunterType) values (@qyname,@Amount,@RemainAmount,@HunterGold,@message,@addgoldtime,@personid,@IsAddMoney,@hunterType);select @@IDENTITY";
            object obj = DbHelperSQL.GetSingle(sql, Parameters());
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 更新本条记录
        /// </summary>
        public bool Update()
        {
            string sql = "update qygoldmanage set qyname=@qyname,Amount=@Amount,RemainAmount=@RemainAmount,HunterGold=@HunterGold,message=@message,addgoldtime=@addgoldtime,personid=@personid,IsAddMoney=@IsAddMoney,hunterType=@hunterType where id=@id";
            SqlParameter[] parameters = Parameters();
            // Parameters has no @id because the insert needs none. Update therefore grows the
            // array by one and appends @id for its where clause.
            Array.Resize(ref parameters, parameters.Length + 1);
            parameters[parameters.Length - 1] = new SqlParameter("@id", id);
            return DbHelperSQL.ExecuteSql(sql, parameters) > 0;
        }

        private SqlParameter[] Parameters()
        {
            // Null qyname, message, personid and hunterType go out as DBNull.Value. Amount,
            // RemainAmount, HunterGold and IsAddMoney are sent as they are.
            return new SqlParameter[] {
                new SqlParameter("@qyname", (object)qyname ?? DBNull.Value),
                new SqlParameter("@Amount", Amount),
                new SqlParameter("@RemainAmount", RemainAmount),
                new SqlParameter("@HunterGold", HunterGold),
                new SqlParameter("@message", (object)message ?? DBNull.Value),
                new SqlParameter("@addgoldtime", addgoldtime),
                new SqlParameter("@personid", (object)personid ?? DBNull.Value),
                new SqlParameter("@IsAddMoney", IsAddMoney),
                new SqlParameter("@hunterType", (object)hunterType ?? DBNull.Value) };
        }

        /// <summary>
        /// 取编号为id的记录
        /// </summary>
        public Qygoldmanage GetModel(int id)
        {
            // Returns this for chaining. When no row matches, the object keeps its earlier values,
            // so a missing id is not signalled.
            Fill("select top 1 * from qygoldmanage where id=@id", new SqlParameter("@id", id));
            return this;
        }

        /// <summary>
        /// 取企业、猎头qyname的最新一条记录（余额，猎头公司的记录除外，见GetModel_HunterGs）；没有记录时只记下qyname
        /// </summary>
        public void GetModel_QyName(string qyname)
        {
            // qyname is set before Fill, so an owner with no rows still carries the name. Balances
            // stay as the object held them, which is 0 on a new instance.
            this.qyname = qyname;
            // Rows with hunterType 1 belong to hunter companies and are excluded. Null qyname is
            // sent as "". order by id desc picks the newest row: rows 5 (balance 100) and 9
            // (balance 80) give 80.
            Fill("select top 1 * from qygoldmanage where qyname=@qyname and (hunterType is null or hunterType<>1) order by id desc", new SqlParameter("@qyname", qyname ?? ""));
        }

        /// <summary>
        /// 取猎头公司（hunterType=1）的最新一条记录（余额）；没有记录时只记下其编号
        /// </summary>
        public void GetModel_HunterGs(string id)
        {
            qyname = id;
            // Same newest-row lookup, limited to hunterType 1. A company whose id equals an
            // enterprise's qyname therefore gets its own balance.
            Fill("select top 1 * from qygoldmanage where qyname=@qyname and hunterType=1 order by id desc", new SqlParameter("@qyname", id ?? ""));
        }

        private void Fill(string sql, SqlParameter parameter)
        {
            DataSet ds = DbHelperSQL.Query(sql, parameter);
            // With no row, nothing changes, which lets the callers keep the qyname they just set.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return;
            }
            DataRow row = ds.Tables[0].Rows[0];
            id = Convert.ToInt32(row["id"]);
            qyname = row["qyname"].ToString();
            // DBNull numbers become 0, personid and hunterType become null, and IsAddMoney becomes
            // false.
            Amount = row["Amount"] == DBNull.Value ? 0 : Convert.ToInt32(row["Amount"]);
            RemainAmount = row["RemainAmount"] == DBNull.Value ? 0 : Convert.ToInt32(row["RemainAmount"]);
            HunterGold = row["HunterGold"] == DBNull.Value ? 0 : Convert.ToInt32(row["HunterGold"]);
            message = row["message"].ToString();
            if (row["addgoldtime"] != DBNull.Value)
            {
                addgoldtime = Convert.ToDateTime(row["addgoldtime"]);
            }
            personid = row["personid"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["personid"]);
            IsAddMoney = row["IsAddMoney"] != DBNull.Value && Convert.ToBoolean(row["IsAddMoney"]);
            hunterType = row["hunterType"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["hunterType"]);
        }

        /// <summary>
        /// 按条件取记录
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string sql = "select * from qygoldmanage";
            // A blank strWhere lists all rows and null throws on Trim. Any other text is used as
            // the SQL condition as given.
            if (strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            return DbHelperSQL.Query(sql);
        }
    }
}
