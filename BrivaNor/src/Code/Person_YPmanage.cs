/*
 * Maps one row of Person_YPmanage linking PersonSessName and CompanySessName with a PostID or
 * WillJobID. The id constructor reads the row, Add and Update write it through the shared
 * Parameters, Delete removes by id, and GetList runs a filtered select. isPast holds a numeric
 * status, and the nested enum names its values for hunter recommendations.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace BrivaNor
{
    /// <summary>
    /// 求职者与企业之间的投递、邀请、收藏记录（Person_YPmanage表），whosend为WhoSendType的名称
    /// </summary>
    [Serializable]
    public class Person_YPmanage
    {
        public Person_YPmanage()
        {
            // AddTime starts at the current time, so an Add with it unset stores the creation
            // time.
            AddTime = DateTime.Now;
        }

        public Person_YPmanage(int id)
        {
            DataSet ds = DbHelperSQL.Query("select top 1 * from Person_YPmanage where id=@id", new SqlParameter("@id", id));
            // This constructor skips the default one. With no row, id stays 0 and AddTime stays
            // DateTime.MinValue.
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                this.id = Convert.ToInt32(row["id"]);
                PersonSessName = row["PersonSessName"].ToString();
                PostID = row["PostID"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["PostID"]);
                // A NULL AddTime reads as the current time, and nullable ints keep NULL as null.
                AddTime = row["AddTime"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(row["AddTime"]);
                CompanySessName = row["CompanySessName"].ToString();
                whosend = row["whosend"].ToString();
                isPast = row["isPast"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["isPast"]);
                WillJobID = row["WillJobID"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["WillJobID"]);
                CompanyMsg = row["CompanyMsg"].ToString();
                PersonMsg = row["PersonMsg"].ToString();
            }
        }

        public int id { get; set; }
        public string PersonSessName { get; set; }
        public int? PostID { get; set; }
        public DateTime AddTime { get; set; }
        public string CompanySessName { get; set; }
        public string whosend { get; set; }
        public int? isPast { get; set; }
        public int? WillJobID { get; set; }
        public string CompanyMsg { get; set; }
        public string PersonMsg { get; set; }

        private SqlParameter[] Parameters()
        {
            return new SqlParameter[] {
                new SqlParameter("@PersonSessName", (object)PersonSessName ?? DBNull.Value),
                new SqlParameter("@PostID", (object)PostID ?? DBNull.Value),
                new SqlParameter("@AddTime", AddTime),
                new SqlParameter("@CompanySessName", (object)CompanySessName ?? DBNull.Value),
                new SqlParameter("@whosend", (object)whosend ?? DBNull.Value),
                new SqlParameter("@isPast", (object)isPast ?? 0),
                new SqlParameter("@WillJobID", (object)WillJobID ?? DBNull.Value),
                new SqlParameter("@CompanyMsg", (object)CompanyMsg ?? DBNull.Value),
                new SqlParameter("@PersonMsg", (object)PersonMsg ?? DBNull.Value),
                new SqlParameter("@id", id) };
        }

        public int Add()
        {
            object obj = DbHelperSQL.GetSingle("insert into Person_YPmanage (PersonSessName,PostID,AddTime,CompanySessName,whosend,isPast,WillJobID,CompanyMsg,PersonMsg) values (@PersonSessName,@PostID,@AddTime,@CompanySessName,@whosend,@isPast,@WillJobID,@CompanyMsg,@PersonMsg);select @@IDENTITY", Parameters());
            // Returns the select @@IDENTITY value, or 0 when nothing comes back. this.id is not
            // set.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        public bool Update()
        {
            // Returns true when the row with this id changed. An object that was never loaded has
            // id 0.
            return DbHelperSQL.ExecuteSql("update Person_YPmanage set PersonSessName=@PersonSessName,PostID=@PostID,AddTime=@AddTime,CompanySessName=@CompanySessName,whosend=@whosend,isPast=@isPast,WillJobID=@WillJobID,CompanyMsg=@CompanyMsg,PersonMsg=@PersonMsg where id=@id", Parameters()) > 0;
        }

        public bool Delete(int id)
        {
            // Works on its id argument, not on this object's id.
            return DbHelperSQL.ExecuteSql("delete from Person_YPmanage where id=@id", new SqlParameter("@id", id)) > 0;
        }

        public DataSet GetList(string strWhere)
        {
            string sql = "select * from Person_YPmanage";
            // A blank strWhere selects every row. A null one throws on Trim.
            if (strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            return DbHelperSQL.Query(sql);
        }

        /// <summary>
        /// Holds only value lists. The isPast enum inside it gives names to the numbers stored in
        /// the isPast column.
        /// </summary>
        public class Enum
        {
            /// <summary>
            /// 猎头推荐职位（whosend=hunter）的处理状态：新推荐为0，求职者接收推荐后为1
            /// </summary>
            public enum isPast
            {
                /// <summary>
                /// 0 is also the value Parameters sends for a null isPast.
                /// </summary>
                未处理 = 0,
                已接收 = 1
            }
        }
    }
}
