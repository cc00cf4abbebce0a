/*
 * Maps one account row of Person_Login. The id and username constructors both reach Fill. The
 * default constructor stamps regtime and LoginTime with the current time. Add inserts with a
 * default status and returns the new id, Update writes every field back by id, and GetList runs a
 * filtered select. Parameters feeds both the insert and the update.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace BrivaNor.Code
{
    /// <summary>
    /// 求职者账号（Person_Login表）
    /// </summary>
    [Serializable]
    public class Person_Login
    {
        public Person_Login()
        {
            // Both times start at the current local time, so an Add with them unset still stores
            // valid dates.
            regtime = DateTime.Now;
            LoginTime = DateTime.Now;
        }

        /// <summary>
        /// This constructor and the username one skip the default constructor. regtime and
        /// LoginTime therefore stay DateTime.MinValue when no row is found.
        /// </summary>
        public Person_Login(int id)
        {
            Fill("select top 1 * from Person_Login where id=@key", new SqlParameter("@key", id));
        }

        public Person_Login(string username)
        {
            GetModel(username);
        }

        public int id { get; set; }
        public string username { get; set; }
        public string userpwd { get; set; }
        public DateTime regtime { get; set; }
        public string question { get; set; }
        public string answer { get; set; }
        public string IPAdd { get; set; }
        public DateTime LoginTime { get; set; }
        public string token { get; set; }
        public int? status { get; set; }
        public string promoteUser { get; set; }
        /// <summary>
        /// 审核状态（后台账号管理设置）
        /// </summary>
        public int? audit { get; set; }

        /// <summary>
        /// 取用户名为username的账号
        /// </summary>
        public void GetModel(string username)
        {
            Fill("select top 1 * from Person_Login where username=@key", new SqlParameter("@key", username ?? ""));
        }

        /// <summary>
        /// With no row the object is unchanged. NULL dates become DateTime.Now rather than
        /// MinValue, and status and audit keep NULL as null.
        /// </summary>
        private void Fill(string sql, SqlParameter key)
        {
            DataSet ds = DbHelperSQL.Query(sql, key);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return;
            }
            DataRow row = ds.Tables[0].Rows[0];
            id = Convert.ToInt32(row["id"]);
            username = row["username"].ToString();
            userpwd = row["userpwd"].ToString();
            regtime = row["regtime"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(row["regtime"]);
            question = row["question"].ToString();
            answer = row["answer"].ToString();
            IPAdd = row["IPAdd"].ToString();
            LoginTime = row["LoginTime"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(row["LoginTime"]);
            token = row["token"].ToString();
            status = row["status"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["status"]);
            promoteUser = row["promoteUser"].ToString();
            audit = row["audit"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["audit"]);
        }

        private SqlParameter[] Parameters()
        {
            return new SqlParameter[] {
                new SqlParameter("@username", (object)username ?? DBNull.Value), new SqlParameter("@userpwd", (object)userpwd ?? DBNull.Value),
                new SqlParameter("@regtime", regtime), new SqlParameter("@question", (object)question ?? DBNull.Value),
                new SqlParameter("@answer", (object)answer ?? DBNull.Value), new SqlParameter("@IPAdd", (object)IPAdd ?? DBNull.Value),
                new SqlParameter("@LoginTime", LoginTime), new SqlParameter("@token", (object)token ?? DBNull.Value),
                new SqlParameter("@status", (object)status ?? DBNull.Value), new SqlParameter("@promoteUser", (object)promoteUser ?? DBNull.Value),
                new SqlParameter("@audit", (object)audit ?? DBNull.Value), new SqlParameter("@id", id) };
        }

        public int Add()
        {
            // 新账号同DAL.Person.Account.CreateAccount：状态为1（正常）
            if (status == null)
            {
                // Only a null status is replaced, so an explicit 0 is kept. audit is not in the
                // insert column list, so Add never sets it.
                status = 1;
            }
            object obj = DbHelperSQL.GetSingle("insert into Person_Login (username,userpwd,regtime,question,answer,IPAdd,LoginTime,token,status,promoteUser) values (@username,@userpwd,@regtime,@question,@answer,@IPAdd,@LoginTime,@token,@status,@promoteUser);select @@IDENTITY", Parameters());
            // Returns the select @@IDENTITY value, or 0 when nothing comes back. The id on this
            // object is not set.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        public bool Update()
        {
            // Unlike Add, this statement also writes audit. It returns true when the row with this
            // id changed.
            return DbHelperSQL.ExecuteSql("update Person_Login set username=@username,userpwd=@userpwd,regtime=@regtime,question=@question,answer=@answer,IPAdd=@IPAdd,LoginTime=@LoginTime,token=@token,status=@status,promoteUser=@promoteUser,audit=@audit where id=@id", Parameters()) > 0;
        }

        public DataSet GetList(string strWhere)
        {
            string sql = "select * from Person_Login";
            // A blank strWhere selects every account. A null one throws on Trim.
            if (strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            return DbHelperSQL.Query(sql);
        }
    }
}
