/*
 * Holds one Company_Login account row and reads and writes it through DbHelperSQL. The
 * parameterless constructor starts a new account with regtime set to now. The qyname constructor
 * loads the first row with that name and leaves every property at its default (id 0) when there is
 * none. Add and Update both take their values from Parameters, so the properties must be set
 * first. GetList queries the whole table with the caller's where text and no ordering.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace BrivaNor.Code
{
    /// <summary>
    /// 企业账号（Company_Login表）
    /// </summary>
    [Serializable]
    public class Company_Login
    {
        public Company_Login()
        {
            regtime = DateTime.Now;
        }

        public Company_Login(string qyname)
        {
            // A null name is sent as "", so it finds only an account with an empty name. Without
            // order by, top 1 takes whichever matching row SQL Server returns first.
            DataSet ds = DbHelperSQL.Query("select top 1 * from Company_Login where qyname=@qyname", new SqlParameter("@qyname", qyname ?? ""));
            if (ds.Tables[0].Rows.Count == 0)
            {
                return;
            }
            DataRow row = ds.Tables[0].Rows[0];
            id = Convert.ToInt32(row["id"]);
            this.qyname = row["qyname"].ToString();
            qypwd = row["qypwd"].ToString();
            // A NULL regtime becomes the time of loading, because the property is not nullable. A
            // NULL serverTime below stays null.
            regtime = row["regtime"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(row["regtime"]);
            question = row["question"].ToString();
            answer = row["answer"].ToString();
            isPast = ToInt(row["isPast"]);
            IPAdd = row["IPAdd"].ToString();
            baoTimeType = row["baotimetype"].ToString();
            baoTime = ToInt(row["baotime"]);
            baoCount = ToInt(row["baocount"]);
            lxfs_time = ToInt(row["lxfs_time"]);
            HostName = row["HostName"].ToString();
            HostClass = ToInt(row["HostClass"]);
            serverTime = row["serverTime"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(row["serverTime"]);
            GuestBook = ToInt(row["GuestBook"]);
            SMSCount = ToInt(row["SMSCount"]);
        }

        public int id { get; set; }
        public string qyname { get; set; }
        public string qypwd { get; set; }
        public DateTime regtime { get; set; }
        public string question { get; set; }
        public string answer { get; set; }
        public int? isPast { get; set; }
        public string IPAdd { get; set; }
        public string baoTimeType { get; set; }
        public int? baoTime { get; set; }
        public int? baoCount { get; set; }
        public int? lxfs_time { get; set; }
        public string HostName { get; set; }
        public int? HostClass { get; set; }
        public DateTime? serverTime { get; set; }
        public int? GuestBook { get; set; }
        public int? SMSCount { get; set; }

        /// <summary>
        /// Only DBNull becomes null; any other value goes through Convert.ToInt32.
        /// </summary>
        private static int? ToInt(object value)
        {
            return value == DBNull.Value ? (int?)null : Convert.ToInt32(value);
        }

        /// <summary>
        /// Turns a null string or an empty int? (boxed as null) into DBNull so that the column is
        /// written as NULL.
        /// </summary>
        private static object Value(object value)
        {
            return value ?? DBNull.Value;
        }

        private SqlParameter[] Parameters()
        {
            return new SqlParameter[] {
                new SqlParameter("@qyname", Value(qyname)), new SqlParameter("@qypwd", Value(qypwd)), new SqlParameter("@regtime", regtime),
                new SqlParameter("@question", Value(question)), new SqlParameter("@answer", Value(answer)), new SqlParameter("@isPast", Value(isPast)),
                new SqlParameter("@IPAdd", Value(IPAdd)), new SqlParameter("@baotimetype", Value(baoTimeType)), new SqlParameter("@baotime", Value(baoTime)),
                new SqlParameter("@baocount", Value(baoCount)), new SqlParameter("@lxfs_time", Value(lxfs_time)), new SqlParameter("@HostName", Value(HostName)),
                new SqlParameter("@HostClass", Value(HostClass)), new SqlParameter("@serverTime", Value(serverTime)), new SqlParameter("@GuestBook", Value(GuestBook)),
                new SqlParameter("@SMSCount", Value(SMSCount)), new SqlParameter("@id", id) };
        }

        public int Add()
        {
            // Returns the new identity, or 0 when none came back. The id property is not set from
            // it, so set it before calling Update on this object.
            object obj = DbHelperSQL.GetSingle("insert into Company_Login (qyname,qypwd,regtime,question,answer,isPast,IPAdd,baotimetype,baotime,baocount,lxfs_time,HostName,HostClass,serverTime,GuestBook,SMSCount) values (@qyname,@qypwd,@regtime,@question,@answer,@isPast,@IPAdd,@baotimetype,@baotime,@baocount,@lxfs_time,@HostName,@HostClass,@serverTime,@GuestBook,@SMSCount);select @@IDENTITY", Parameters());
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        public bool Update()
        {
            // True when a row with this id was changed. With id still 0, as after Add, no row is
            // updated.
            return DbHelperSQL.ExecuteSql("update Company_Login set qyname=@qyname,qypwd=@qypwd,regtime=@regtime,question=@question,answer=@answer,isPast=@isPast,IPAdd=@IPAdd,baotimetype=@baotimetype,baotime=@baotime,baocount=@baocount,lxfs_time=@lxfs_time,HostName=@HostName,HostClass=@HostClass,serverTime=@serverTime,GuestBook=@GuestBook,SMSCount=@SMSCount where id=@id", Parameters()) > 0;
        }

        public DataSet GetList(string strWhere)
        {
            string sql = "select * from Company_Login";
            if (strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            return DbHelperSQL.Query(sql);
        }
    }
}
