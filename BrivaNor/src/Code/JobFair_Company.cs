/*
 * Maps one row of the JobFair_Company table onto an instance and back, building each SQL statement
 * in a StringBuilder and running it through DbHelperSQL with typed SqlParameters. The constructor
 * that takes an id and GetModel both read a row into the properties. Add and Update write the
 * current property values back, and Update finds its row by the instance's own id, so that id must
 * be loaded or set before Update is called. Exists, Delete and GetList work only from their
 * arguments, not from instance state. On load, NULL text columns become empty strings, while NULL
 * int and date columns are skipped and not assigned.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BrivaNor;

namespace BrivaNor.Code
{
	/// <summary>
	/// 数据访问类:数据访问类:JobFair_Company
	/// </summary>
    [Serializable]
    public class JobFair_Company
    {
        #region .cs
        /// <summary>
        /// Key of the row. Update uses it in its where clause, but Delete and Exists take their own
        /// id argument instead.
        /// </summary>
        private int _id;
        private string _zwid;
        /// <summary>
        /// The nullable fields stay null after a fresh load when the matching column was NULL. Add
        /// and Update pass them as parameter values as they stand.
        /// </summary>
        private int? _ccid;
        private string _ccname;
        private string _qyname;
        private string _lxr;
        private string _mobile;
        private string _zpzw;
        private int? _ispast;
        private DateTime? _addtime;
        /// <summary>
        /// Loads nothing, so every property keeps its default until it is set or GetModel is
        /// called.
        /// </summary>
        public JobFair_Company()
        { }
        #region Model
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        public string zwid
        {
            set { _zwid = value; }
            get { return _zwid; }
        }
        public int? ccid
        {
            set { _ccid = value; }
            get { return _ccid; }
        }
        public string ccname
        {
            set { _ccname = value; }
            get { return _ccname; }
        }
        /// <summary>
        /// Backed by _qyname. The property name, not the field name, is the one that matches the
        /// column used in the SQL.
        /// </summary>
        public string qyName
        {
            set { _qyname = value; }
            get { return _qyname; }
        }
        public string lxr
        {
            set { _lxr = value; }
            get { return _lxr; }
        }
        public string mobile
        {
            set { _mobile = value; }
            get { return _mobile; }
        }
        public string zpzw
        {
            set { _zpzw = value; }
            get { return _zpzw; }
        }
        public int? isPast
        {
            set { _ispast = value; }
            get { return _ispast; }
        }
        public DateTime? addtime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }
        #endregion Model

        #region  BasicMethod

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public JobFair_Company(int id)
        {
            // Runs the same query as GetModel, so new JobFair_Company(id) returns a filled
            // instance in one step.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,zwid,ccid,ccname,qyName,lxr,mobile,zpzw,isPast,addtime ");
            strSql.Append(" FROM [JobFair_Company] ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // When no row matches, nothing is assigned and every property keeps its default. In
            // that case id stays 0, which is the only sign that the lookup failed.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A NULL column arrives as DBNull, whose ToString is an empty string, so the
                // empty-string test skips the parse. For example, a NULL ccid leaves ccid null
                // instead of passing "" to int.Parse, which would throw.
                if (ds.Tables[0].Rows[0]["id"] != null && ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    this.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                // Text columns have no empty-string test, so a NULL zwid becomes an empty string
                // rather than null.
                if (ds.Tables[0].Rows[0]["zwid"] != null)
                {
                    this.zwid = ds.Tables[0].Rows[0]["zwid"].ToString();
                }
                if (ds.Tables[0].Rows[0]["ccid"] != null && ds.Tables[0].Rows[0]["ccid"].ToString() != "")
                {
                    this.ccid = int.Parse(ds.Tables[0].Rows[0]["ccid"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ccname"] != null)
                {
                    this.ccname = ds.Tables[0].Rows[0]["ccname"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyName"] != null)
                {
                    this.qyName = ds.Tables[0].Rows[0]["qyName"].ToString();
                }
                if (ds.Tables[0].Rows[0]["lxr"] != null)
                {
                    this.lxr = ds.Tables[0].Rows[0]["lxr"].ToString();
                }
                if (ds.Tables[0].Rows[0]["mobile"] != null)
                {
                    this.mobile = ds.Tables[0].Rows[0]["mobile"].ToString();
                }
                if (ds.Tables[0].Rows[0]["zpzw"] != null)
                {
                    this.zpzw = ds.Tables[0].Rows[0]["zpzw"].ToString();
                }
                if (ds.Tables[0].Rows[0]["isPast"] != null && ds.Tables[0].Rows[0]["isPast"].ToString() != "")
                {
                    this.isPast = int.Parse(ds.Tables[0].Rows[0]["isPast"].ToString());
                }
                // The date goes out as text and back in through DateTime.Parse, so this relies on
                // the current culture reading the text in the same form that ToString wrote it.
                if (ds.Tables[0].Rows[0]["addtime"] != null && ds.Tables[0].Rows[0]["addtime"].ToString() != "")
                {
                    this.addtime = DateTime.Parse(ds.Tables[0].Rows[0]["addtime"].ToString());
                }
            }
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // Counts the rows with this id and hands the count query to DbHelperSQL.Exists, which
            // turns it into the bool.
            strSql.Append("select count(1) from [JobFair_Company]");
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
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [JobFair_Company] (");
            // id is not in the column list. The value Add returns is read back by the trailing
            // select @@IDENTITY.
            strSql.Append("zwid,ccid,ccname,qyName,lxr,mobile,zpzw,isPast,addtime)");
            strSql.Append(" values (");
            strSql.Append("@zwid,@ccid,@ccname,@qyName,@lxr,@mobile,@zpzw,@isPast,@addtime)");
            strSql.Append(";select @@IDENTITY");
            // The order of this array must match the indices assigned below, where parameters[k]
            // receives the k-th column's value. Adding a column means changing the SQL text, this
            // array and every index after it.
            SqlParameter[] parameters = {
					new SqlParameter("@zwid", SqlDbType.NVarChar,50),
					new SqlParameter("@ccid", SqlDbType.Int,4),
					new SqlParameter("@ccname", SqlDbType.NVarChar,50),
					new SqlParameter("@qyName", SqlDbType.NVarChar,50),
					new SqlParameter("@lxr", SqlDbType.NVarChar,50),
					new SqlParameter("@mobile", SqlDbType.NVarChar,50),
					new SqlParameter("@zpzw", SqlDbType.NText),
					new SqlParameter("@isPast", SqlDbType.Int,4),
					new SqlParameter("@addtime", SqlDbType.DateTime)};
            parameters[0].Value = zwid;
            parameters[1].Value = ccid;
            parameters[2].Value = ccname;
            parameters[3].Value = qyName;
            parameters[4].Value = lxr;
            parameters[5].Value = mobile;
            parameters[6].Value = zpzw;
            parameters[7].Value = isPast;
            parameters[8].Value = addtime;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar makes Add return 0, so 0 means no key came back.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                // SQL Server types @@IDENTITY as numeric, so the value comes back as a boxed
                // decimal that a direct (int) cast would reject. Convert.ToInt32 turns a decimal
                // 42 into 42.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update()
        {
            // Every column is written from the current properties, so a property that was never
            // loaded or set overwrites the stored value with whatever it holds.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [JobFair_Company] set ");
            strSql.Append("zwid=@zwid,");
            strSql.Append("ccid=@ccid,");
            strSql.Append("ccname=@ccname,");
            strSql.Append("qyName=@qyName,");
            strSql.Append("lxr=@lxr,");
            strSql.Append("mobile=@mobile,");
            strSql.Append("zpzw=@zpzw,");
            strSql.Append("isPast=@isPast,");
            strSql.Append("addtime=@addtime");
            strSql.Append(" where id=@id ");
            // @id comes last, at index 9, for the where clause. The other nine parameters keep the
            // same order as in Add.
            SqlParameter[] parameters = {
					new SqlParameter("@zwid", SqlDbType.NVarChar,50),
					new SqlParameter("@ccid", SqlDbType.Int,4),
					new SqlParameter("@ccname", SqlDbType.NVarChar,50),
					new SqlParameter("@qyName", SqlDbType.NVarChar,50),
					new SqlParameter("@lxr", SqlDbType.NVarChar,50),
					new SqlParameter("@mobile", SqlDbType.NVarChar,50),
					new SqlParameter("@zpzw", SqlDbType.NText),
					new SqlParameter("@isPast", SqlDbType.Int,4),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@id", SqlDbType.Int,4)};
            parameters[0].Value = zwid;
            parameters[1].Value = ccid;
            parameters[2].Value = ccname;
            parameters[3].Value = qyName;
            parameters[4].Value = lxr;
            parameters[5].Value = mobile;
            parameters[6].Value = zpzw;
            parameters[7].Value = isPast;
            parameters[8].Value = addtime;
            // The key comes from this.id. An instance built with the parameterless constructor
            // therefore targets id 0 unless id is set first.
            parameters[9].Value = id;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // Returns true when at least one row changed. An id that matches nothing gives false,
            // not an exception.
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
            // Acts only on the id argument. Properties of the current instance are left as they
            // were, even if the instance describes the deleted row.
            strSql.Append("delete from [JobFair_Company] ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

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
            // Unlike the constructor, this reloads into an existing instance, so values from an
            // earlier load or assignment can survive the call.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,zwid,ccid,ccname,qyName,lxr,mobile,zpzw,isPast,addtime ");
            strSql.Append(" FROM [JobFair_Company] ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // If no row matches, every property keeps the value it held before the call.
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["id"] != null && ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    this.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["zwid"] != null)
                {
                    this.zwid = ds.Tables[0].Rows[0]["zwid"].ToString();
                }
                // A NULL int column skips the assignment, so ccid keeps its earlier value rather
                // than being reset to null. A NULL text column, by contrast, is overwritten with
                // an empty string.
                if (ds.Tables[0].Rows[0]["ccid"] != null && ds.Tables[0].Rows[0]["ccid"].ToString() != "")
                {
                    this.ccid = int.Parse(ds.Tables[0].Rows[0]["ccid"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ccname"] != null)
                {
                    this.ccname = ds.Tables[0].Rows[0]["ccname"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyName"] != null)
                {
                    this.qyName = ds.Tables[0].Rows[0]["qyName"].ToString();
                }
                if (ds.Tables[0].Rows[0]["lxr"] != null)
                {
                    this.lxr = ds.Tables[0].Rows[0]["lxr"].ToString();
                }
                if (ds.Tables[0].Rows[0]["mobile"] != null)
                {
                    this.mobile = ds.Tables[0].Rows[0]["mobile"].ToString();
                }
                if (ds.Tables[0].Rows[0]["zpzw"] != null)
                {
                    this.zpzw = ds.Tables[0].Rows[0]["zpzw"].ToString();
                }
                if (ds.Tables[0].Rows[0]["isPast"] != null && ds.Tables[0].Rows[0]["isPast"].ToString() != "")
                {
                    this.isPast = int.Parse(ds.Tables[0].Rows[0]["isPast"].ToString());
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
            strSql.Append(" FROM [JobFair_Company] ");
            // A blank or whitespace-only filter returns the whole table. Any other text is
            // appended after where exactly as given.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // No parameters are passed, so any values in the filter must be written into the
            // filter text itself.
            return DbHelperSQL.Query(strSql.ToString());
        }
        #endregion  BasicMethod
        #endregion
    }
}
