/*
 * Wraps the WillJobClass model with ShenFen and the table's operations. GetModel and Add query the
 * table directly through DbHelperSQL, while Update, Delete and GetList forward to the DAL object
 * held in dal.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace BrivaNor
{
    /// <summary>
    /// 简历分组（WillJobClass表）：whoID为建组者编号，ShenFen为其身份（0猎头 1猎头公司）
    /// </summary>
    [Serializable]
    public class WillJobClass : BrivaNor.Model.WillJobClass
    {
        /// <summary>
        /// Each instance creates its own DAL object.
        /// </summary>
        private readonly BrivaNor.DAL.WillJobClass dal = new BrivaNor.DAL.WillJobClass();

        public WillJobClass()
        { }

        public WillJobClass(int id)
        {
            // Loads the row. When it is missing, the properties keep their defaults.
            GetModel(id);
        }

        public int? ShenFen { get; set; }

        /// <summary>
        /// 取编号为id的分组
        /// </summary>
        public void GetModel(int id)
        {
            DataSet ds = DbHelperSQL.Query("select top 1 * from WillJobClass where id=@id", new SqlParameter("@id", id));
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                this.id = Convert.ToInt32(row["id"]);
                name = row["name"].ToString();
                whoID = row["whoID"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["whoID"]);
                // Read from the shenfen column, null when DBNull.
                ShenFen = row["shenfen"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["shenfen"]);
            }
        }

        public int Add()
        {
            // Null name, whoID or ShenFen are stored as NULL. select @@IDENTITY returns the new
            // id, and null becomes 0.
            object obj = DbHelperSQL.GetSingle("insert into WillJobClass(name,whoID,shenfen) values (@name,@whoID,@shenfen);select @@IDENTITY",
                new SqlParameter("@name", (object)name ?? DBNull.Value), new SqlParameter("@whoID", (object)whoID ?? DBNull.Value), new SqlParameter("@shenfen", (object)ShenFen ?? DBNull.Value));
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        public bool Update()
        {
            // Passes this whole object to the DAL.
            return dal.Update(this);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
    }
}
