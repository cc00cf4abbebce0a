/*
 * Maps the promote table and reads and writes it with SQL run through DbHelperSQL. Single-record
 * calls use parameters, while GetList takes a raw filter. A row links a promoter (Pid) to tgURL,
 * tgCount, successCount, tixianMsg, an Enum_status value and addtime. Instances serve as both
 * model and accessor: GetModel or the pid constructor fill the properties, Update or Add write
 * them back, and Exists_pid reads Pid. integral adds the configured points per success to the
 * member's education points.
 */
using BrivaNor.Code;
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

/// <summary>
/// 推广页面
/// </summary>
namespace BrivaNor.Code
{
    //promote
    [Serializable]
    public class promote
    {
        public promote()
        { }
        #region Model
        private int _id;
        private int _pid;
        private string _tgurl;
        /// <summary>
        /// Counts start at 0, so a new record written by Add stores zeros unless they are set.
        /// </summary>
        private int? _tgcount = 0;
        private int? _successcount = 0;
        private string _tixianmsg;
        private int? _status;
        /// <summary>
        /// Defaults to the moment the object is built; loading a row that has an addtime replaces
        /// it.
        /// </summary>
        private DateTime? _addtime = DateTime.Now;
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        public int Pid
        {
            set { _pid = value; }
            get { return _pid; }
        }
        public string tgURL
        {
            set { _tgurl = value; }
            get { return _tgurl; }
        }
        public int? tgCount
        {
            set { _tgcount = value; }
            get { return _tgcount; }
        }
        public int? successCount
        {
            set { _successcount = value; }
            get { return _successcount; }
        }
        public string tixianMsg
        {
            set { _tixianmsg = value; }
            get { return _tixianmsg; }
        }
        public int? status
        {
            set { _status = value; }
            get { return _status; }
        }
        public DateTime? addtime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }
        #endregion Model
        /// <summary>
        /// Stored as its integer in the status column. The admin withdrawal list filters on these
        /// values as the strings "0" and "1".
        /// </summary>
        public enum Enum_status
        {
            /// <summary>
            /// 申请提现
            /// </summary>
            apply = 0,
            /// <summary>
            /// 已发积分
            /// </summary>
            success = 1
        }
        #region 方法
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from [promote]");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;
            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add()
        {
            // Inserts every current property except id as a new row; the database assigns the id.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [promote] (");
            strSql.Append("Pid,tgURL,tgCount,successCount,tixianMsg,status,addtime)");
            strSql.Append(" values (");
            strSql.Append("@Pid,@tgURL,@tgCount,@successCount,@tixianMsg,@status,@addtime)");
            // The batch ends by selecting @@IDENTITY, the last identity value created on the
            // connection, so GetSingle returns the new row's id.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@Pid", SqlDbType.Int,4),
					new SqlParameter("@tgURL", SqlDbType.NVarChar,500),
					new SqlParameter("@tgCount", SqlDbType.Int,4),
					new SqlParameter("@successCount", SqlDbType.Int,4),
					new SqlParameter("@tixianMsg", SqlDbType.NVarChar,50),
					new SqlParameter("@status", SqlDbType.Int,4),
					new SqlParameter("@addtime", SqlDbType.DateTime)};
            parameters[0].Value = Pid;
            parameters[1].Value = tgURL;
            parameters[2].Value = tgCount;
            parameters[3].Value = successCount;
            parameters[4].Value = tixianMsg;
            parameters[5].Value = status;
            parameters[6].Value = addtime;
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null result is returned as 0. The new id is only returned and is not stored in the
            // id property.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update()
        {
            // Every column is overwritten from the current properties, so the object should first
            // be filled by GetModel or the pid constructor. Otherwise unset properties replace
            // stored values with their defaults, such as a null tgURL.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [promote] set ");
            strSql.Append("Pid=@Pid,");
            strSql.Append("tgURL=@tgURL,");
            strSql.Append("tgCount=@tgCount,");
            strSql.Append("successCount=@successCount,");
            strSql.Append("tixianMsg=@tixianMsg,");
            strSql.Append("status=@status,");
            strSql.Append("addtime=@addtime");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Pid", SqlDbType.Int,4),
					new SqlParameter("@tgURL", SqlDbType.NVarChar,500),
					new SqlParameter("@tgCount", SqlDbType.Int,4),
					new SqlParameter("@successCount", SqlDbType.Int,4),
					new SqlParameter("@tixianMsg", SqlDbType.NVarChar,50),
					new SqlParameter("@status", SqlDbType.Int,4),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@id", SqlDbType.Int,4)};
            parameters[0].Value = Pid;
            parameters[1].Value = tgURL;
            parameters[2].Value = tgCount;
            parameters[3].Value = successCount;
            parameters[4].Value = tixianMsg;
            parameters[5].Value = status;
            parameters[6].Value = addtime;
            parameters[7].Value = id;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // Returns true when at least one row matched id; an id with no row gives false rather
            // than an error.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [promote] ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            // Follows the same result rule as Update: false when no row had this id.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public void GetModel(int id)
        {

            // Fills this instance instead of returning a model. When no row has the id, every
            // property keeps its current value.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,Pid,tgURL,tgCount,successCount,tixianMsg,status,addtime ");
            strSql.Append(" FROM [promote] ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A NULL column reads as DBNull, whose ToString is empty. The empty-string test is
                // therefore what skips NULLs and leaves the default in place, because the null
                // test never fails for a selected column.
                if (ds.Tables[0].Rows[0]["id"] != null && ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    this.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Pid"] != null && ds.Tables[0].Rows[0]["Pid"].ToString() != "")
                {
                    this.Pid = int.Parse(ds.Tables[0].Rows[0]["Pid"].ToString());
                }
                if (ds.Tables[0].Rows[0]["tgURL"] != null)
                {
                    // Text columns have only the null test, so a NULL tgURL becomes an empty
                    // string rather than staying null.
                    this.tgURL = ds.Tables[0].Rows[0]["tgURL"].ToString();
                }
                if (ds.Tables[0].Rows[0]["tgCount"] != null && ds.Tables[0].Rows[0]["tgCount"].ToString() != "")
                {
                    this.tgCount = int.Parse(ds.Tables[0].Rows[0]["tgCount"].ToString());
                }
                if (ds.Tables[0].Rows[0]["successCount"] != null && ds.Tables[0].Rows[0]["successCount"].ToString() != "")
                {
                    this.successCount = int.Parse(ds.Tables[0].Rows[0]["successCount"].ToString());
                }
                if (ds.Tables[0].Rows[0]["tixianMsg"] != null)
                {
                    this.tixianMsg = ds.Tables[0].Rows[0]["tixianMsg"].ToString();
                }
                if (ds.Tables[0].Rows[0]["status"] != null && ds.Tables[0].Rows[0]["status"].ToString() != "")
                {
                    this.status = int.Parse(ds.Tables[0].Rows[0]["status"].ToString());
                }
                if (ds.Tables[0].Rows[0]["addtime"] != null && ds.Tables[0].Rows[0]["addtime"].ToString() != "")
                {
                    this.addtime = DateTime.Parse(ds.Tables[0].Rows[0]["addtime"].ToString());
                }
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM [promote] ");
            // strWhere is appended verbatim after where. An empty or blank string returns every
            // row, and null throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 是否存在该推广员的记录
        /// </summary>
        public bool Exists_pid()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from [promote]");
            strSql.Append(" where pid=@pid ");
            SqlParameter[] parameters = {
					new SqlParameter("@pid", SqlDbType.Int,4)			};
            // Uses the Pid property rather than an argument, so Pid must be set before calling.
            parameters[0].Value = Pid;
            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Loads the promoter's newest record: rows are ordered by id descending, and only the
        /// first is copied, using the same NULL handling as GetModel. With no row, the instance
        /// keeps its defaults.
        /// </summary>
        public promote(int pid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,Pid,tgURL,tgCount,successCount,tixianMsg,status,addtime ");
            strSql.Append(" FROM [promote] ");
            strSql.Append(" where pid=@pid order by id desc");
            SqlParameter[] parameters = {
					new SqlParameter("@pid", SqlDbType.Int,4)			};
            parameters[0].Value = pid;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["id"] != null && ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    this.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Pid"] != null && ds.Tables[0].Rows[0]["Pid"].ToString() != "")
                {
                    this.Pid = int.Parse(ds.Tables[0].Rows[0]["Pid"].ToString());
                }
                if (ds.Tables[0].Rows[0]["tgURL"] != null)
                {
                    this.tgURL = ds.Tables[0].Rows[0]["tgURL"].ToString();
                }
                if (ds.Tables[0].Rows[0]["tgCount"] != null && ds.Tables[0].Rows[0]["tgCount"].ToString() != "")
                {
                    this.tgCount = int.Parse(ds.Tables[0].Rows[0]["tgCount"].ToString());
                }
                if (ds.Tables[0].Rows[0]["successCount"] != null && ds.Tables[0].Rows[0]["successCount"].ToString() != "")
                {
                    this.successCount = int.Parse(ds.Tables[0].Rows[0]["successCount"].ToString());
                }
                if (ds.Tables[0].Rows[0]["tixianMsg"] != null)
                {
                    this.tixianMsg = ds.Tables[0].Rows[0]["tixianMsg"].ToString();
                }
                if (ds.Tables[0].Rows[0]["status"] != null && ds.Tables[0].Rows[0]["status"].ToString() != "")
                {
                    this.status = int.Parse(ds.Tables[0].Rows[0]["status"].ToString());
                }
                if (ds.Tables[0].Rows[0]["addtime"] != null && ds.Tables[0].Rows[0]["addtime"].ToString() != "")
                {
                    this.addtime = DateTime.Parse(ds.Tables[0].Rows[0]["addtime"].ToString());
                }
            }
        }

        /// <summary>
        /// 计算积分
        /// </summary>
        public int integral(int uid)
        {
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // MapPath through HttpContext.Current means this only works during a web request. The
            // file holds the Promote/Number multiplier that the admin promote page edits.
            xmlDoc.Load(System.Web.HttpContext.Current.Server.MapPath("/config/promote.config"));
            StringBuilder strSql = new StringBuilder();
            // Takes the promoter's newest promote row and that member's education points, reached
            // through left joins from login to profile to education type. The education points are
            // NULL when any link is missing.
            strSql.Append("select top 1 pro.successCount, edu.integral ");
            strSql.Append(" FROM [promote] pro left join Person_Login pl on (pl.id=pro.pid) left join Person_Basemeans pb on (pl.username=pb.pname) left join EducationType edu on (pb.EducationTypeID=edu.id)");
            strSql.Append(" where pro.pid=@uid order by pro.id desc");
            SqlParameter[] parameters = {
					new SqlParameter("@uid", uid)			};

            int integral = 0; int filiss = 0;
            int promote = 0;    //业务员积分
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // For example, Number 5 and successCount 3 give 15 promoter points. successCount
                // must be non-NULL here, since int.Parse of an empty string throws and this parse
                // is outside the try.
                promote = int.Parse(xmlDoc.SelectSingleNode("Promote/Number").InnerText) * int.Parse(ds.Tables[0].Rows[0]["successCount"].ToString());    //业务员获得分数
                // A NULL education value arrives as an empty string and throws. The catch leaves
                // filiss at 0, so the example totals 15 rather than 15 plus education points.
                try { filiss = int.Parse(ds.Tables[0].Rows[0]["integral"].ToString()); }
                catch { };    //求得会员的积分
                integral = promote + filiss;
            }
            // Returns 0 when the promoter has no promote row. The instance's own properties play
            // no part in the result.
            return integral;
        }
        #endregion 方法
    }
}
