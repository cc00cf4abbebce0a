/*
 * Maps rows of the guanzhu table. Each row records that one id, with an identity string, follows
 * another id, together with a group id and a note. Add, Update and Delete change single rows, and
 * GetModel fills the current object by id. There checks whether a pair already exists, and GetList
 * returns filtered rows. Add and Update share the list built by Parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace BrivaNor
{
    /// <summary>
    /// 关注（guanzhu表）：guanzhu_ID（身份gzsf）关注了beiguanzhu_ID（身份bgzsf），gurouID为分组
    /// </summary>
    [Serializable]
    public class guanzhu
    {
        public int id { get; set; }
        public int guanzhu_ID { get; set; }
        public string gzsf { get; set; }
        public int beiguanzhu_ID { get; set; }
        public string bgzsf { get; set; }
        public int gurouID { get; set; }
        public string beizhu { get; set; }

        private SqlParameter[] Parameters()
        {
            // Null strings are sent as DBNull.Value. @id is included for Update and is not
            // referenced by the insert.
            return new SqlParameter[] {
                new SqlParameter("@guanzhu_ID", guanzhu_ID),
                new SqlParameter("@gzsf", (object)gzsf ?? DBNull.Value),
                new SqlParameter("@beiguanzhu_ID", beiguanzhu_ID),
                new SqlParameter("@bgzsf", (object)bgzsf ?? DBNull.Value),
                new SqlParameter("@gurouID", gurouID),
                new SqlParameter("@beizhu", (object)beizhu ?? DBNull.Value),
                new SqlParameter("@id", id) };
        }

        public int Add()
        {
            // select @@IDENTITY returns the new id, and null becomes 0.
            object obj = DbHelperSQL.GetSingle("insert into guanzhu (guanzhu_ID,gzsf,beiguanzhu_ID,bgzsf,gurouID,beizhu) values (@guanzhu_ID,@gzsf,@beiguanzhu_ID,@bgzsf,@gurouID,@beizhu);select @@IDENTITY", Parameters());
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        public bool Update()
        {
            // Every column is overwritten. Returns true when the row with this id changed.
            return DbHelperSQL.ExecuteSql("update guanzhu set guanzhu_ID=@guanzhu_ID,gzsf=@gzsf,beiguanzhu_ID=@beiguanzhu_ID,bgzsf=@bgzsf,gurouID=@gurouID,beizhu=@beizhu where id=@id", Parameters()) > 0;
        }

        public bool Delete(int id)
        {
            // Deletes by the argument, not by this object's id property.
            return DbHelperSQL.ExecuteSql("delete from guanzhu where id=@id", new SqlParameter("@id", id)) > 0;
        }

        public void GetModel(int id)
        {
            // When no row matches, the object is left unchanged.
            DataSet ds = DbHelperSQL.Query("select top 1 * from guanzhu where id=@id", new SqlParameter("@id", id));
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                this.id = Convert.ToInt32(row["id"]);
                // DBNull ints become 0. DBNull strings become "" through ToString.
                guanzhu_ID = row["guanzhu_ID"] == DBNull.Value ? 0 : Convert.ToInt32(row["guanzhu_ID"]);
                gzsf = row["gzsf"].ToString();
                beiguanzhu_ID = row["beiguanzhu_ID"] == DBNull.Value ? 0 : Convert.ToInt32(row["beiguanzhu_ID"]);
                bgzsf = row["bgzsf"].ToString();
                gurouID = row["gurouID"] == DBNull.Value ? 0 : Convert.ToInt32(row["gurouID"]);
                beizhu = row["beizhu"].ToString();
            }
        }

        /// <summary>
        /// guanzhu_ID是否已关注beiguanzhu_ID
        /// </summary>
        public bool There(int guanzhu_ID, object beiguanzhu_ID)
        {
            // Only the two ids are compared; gzsf and bgzsf are not, so the same pair counts
            // whatever the identities. Because beiguanzhu_ID is typed object, SqlParameter infers
            // the SQL type from its runtime value.
            return DbHelperSQL.Exists("select count(1) from guanzhu where guanzhu_ID=@guanzhu_ID and beiguanzhu_ID=@beiguanzhu_ID",
                new SqlParameter("@guanzhu_ID", guanzhu_ID), new SqlParameter("@beiguanzhu_ID", beiguanzhu_ID));
        }

        public DataSet GetList(string strWhere)
        {
            string sql = "select * from guanzhu";
            // A blank strWhere lists all rows and null throws on Trim. Other text is used as the
            // SQL condition as given.
            if (strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            return DbHelperSQL.Query(sql);
        }
    }
}
