/*
 * Maps one row of the WillJob table to an object and back. The ID constructor and GetModel fill
 * the properties from a single-row select. Add inserts the current property values and returns the
 * new identity, and Update writes every non-ID column to the row whose key is the ID property.
 * Exists, Delete and GetList work from their arguments and never touch the instance. Database
 * calls go through DbHelperSQL with SqlParameter arrays filled by index. selectOption reads the
 * rows for one PName through BrivaNor.Code.DbHelper and renders them as HTML option markup.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace BrivaNor
{
    /// <summary>
    /// WillJob:实体类
    /// </summary>
    [Serializable]
    public class WillJob
    {
        /// <summary>
        /// Leaves every field at its initializer, so a new instance carries -1 or "-1" for the
        /// city, trade, job, education and experience keys, 1 for CanGoWorkStatus, 0 for money, and
        /// the construction time for both timestamps; Add writes these values unless they are
        /// changed first.
        /// </summary>
        public WillJob()
        { }
        #region Model
        /// <summary>
        /// Holds the row key; it is filled by loading and used by Update, but Add does not set it.
        /// </summary>
        private int _id;
        private string _pname;
        private int _jobtype = 0;
        /// <summary>
        /// The -1 default survives a load whose NowCityID column is NULL, because the integer
        /// loaders skip empty text.
        /// </summary>
        private int _nowcityid = -1;
        /// <summary>
        /// These three keys are kept as text and sent as NVarChar(50); unlike the integer fields, a
        /// NULL column loads as an empty string and replaces the "-1" default, because the string
        /// loaders only test for null and DBNull.ToString() yields an empty string.
        /// </summary>
        private string _workcityid = "-1";
        private string _tradeid = "-1";
        private string _jobid = "-1";
        private int _salarytypeid;
        private string _jobask;
        private string _jobelcet;
        private string _professional = "";
        /// <summary>
        /// Nullable, so it stays null on a new object; the loaders assign it only from non-empty
        /// column text.
        /// </summary>
        private int? _companytypeid;
        private int _educationtypeid = -1;
        private int _experienceid = -1;
        private int _status = 0;
        /// <summary>
        /// Both timestamps are taken when the object is constructed, not when it is saved, so an
        /// object built and added five minutes later stores its build time unless the properties
        /// are set.
        /// </summary>
        private DateTime _addtime = DateTime.Now;
        private DateTime _latestupdate = DateTime.Now;
        private bool _defaultresume = false;
        private bool _isstop = false;
        private string _wantjobkeywords;
        private int _cangoworkstatus = 1;
        private bool _needroom = false;
        /// <summary>
        /// Nullable with a 0 default, so a new object sends 0 for money rather than no value.
        /// </summary>
        private int? _money = 0;
        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }
        public string PName
        {
            set { _pname = value; }
            get { return _pname; }
        }
        public int Jobtype
        {
            set { _jobtype = value; }
            get { return _jobtype; }
        }
        public int NowCityID
        {
            set { _nowcityid = value; }
            get { return _nowcityid; }
        }
        public string WorkCityID
        {
            set { _workcityid = value; }
            get { return _workcityid; }
        }
        public string TradeID
        {
            set { _tradeid = value; }
            get { return _tradeid; }
        }
        public string JobID
        {
            set { _jobid = value; }
            get { return _jobid; }
        }
        public int SalaryTypeID
        {
            set { _salarytypeid = value; }
            get { return _salarytypeid; }
        }
        public string JobAsk
        {
            set { _jobask = value; }
            get { return _jobask; }
        }
        public string JobElcet
        {
            set { _jobelcet = value; }
            get { return _jobelcet; }
        }
        public string Professional
        {
            set { _professional = value; }
            get { return _professional; }
        }
        public int? CompanyTypeID
        {
            set { _companytypeid = value; }
            get { return _companytypeid; }
        }
        public int EducationTypeID
        {
            set { _educationtypeid = value; }
            get { return _educationtypeid; }
        }
        public int ExperienceID
        {
            set { _experienceid = value; }
            get { return _experienceid; }
        }
        public int Status
        {
            set { _status = value; }
            get { return _status; }
        }
        public DateTime AddTime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }
        public DateTime LatestUpdate
        {
            set { _latestupdate = value; }
            get { return _latestupdate; }
        }
        public bool DefaultResume
        {
            set { _defaultresume = value; }
            get { return _defaultresume; }
        }
        public bool IsStop
        {
            set { _isstop = value; }
            get { return _isstop; }
        }
        public string WantJobKeywords
        {
            set { _wantjobkeywords = value; }
            get { return _wantjobkeywords; }
        }
        public int CanGoWorkStatus
        {
            set { _cangoworkstatus = value; }
            get { return _cangoworkstatus; }
        }
        public bool NeedRoom
        {
            set { _needroom = value; }
            get { return _needroom; }
        }
        public int? money
        {
            set { _money = value; }
            get { return _money; }
        }
        #endregion Model

        #region  Method
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public WillJob(int ID)
        {


            // Runs the same select and column mapping as GetModel, so a change to the column list
            // or to a mapping has to be made in both places.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,PName,Jobtype,NowCityID,WorkCityID,TradeID,JobID,SalaryTypeID,JobAsk,JobElcet,Professional,CompanyTypeID,EducationTypeID,ExperienceID,Status,AddTime,LatestUpdate,DefaultResume,IsStop,WantJobKeywords,CanGoWorkStatus,NeedRoom,money ");
            strSql.Append(" FROM [WillJob] ");
            strSql.Append(" where ID=@ID ");
            // A single Int parameter binds the key, so the ID argument reaches the query as a
            // value rather than as SQL text.
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            DataSet ds = Maticsoft.DBUtility.DbHelperSQL.Query(strSql.ToString(), parameters);
            // With no matching row every field keeps its initializer default, so a missing row can
            // only be told apart from a new object by ID still being 0.
            if (ds.Tables[0].Rows.Count > 0)
            {

                // Integer, date and flag columns are assigned only when their text is non-empty: a
                // NULL column comes back as DBNull, whose ToString() is empty, so the default is
                // kept; text that is not a valid integer makes int.Parse throw.
                if (ds.Tables[0].Rows[0]["ID"] != null && ds.Tables[0].Rows[0]["ID"].ToString() != "")
                {
                    this.ID = int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
                }
                // Text columns only test for null, which the DataRow indexer does not return for a
                // NULL column, so a NULL PName is stored as an empty string.
                if (ds.Tables[0].Rows[0]["PName"] != null)
                {
                    this.PName = ds.Tables[0].Rows[0]["PName"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Jobtype"] != null && ds.Tables[0].Rows[0]["Jobtype"].ToString() != "")
                {
                    this.Jobtype = int.Parse(ds.Tables[0].Rows[0]["Jobtype"].ToString());
                }
                if (ds.Tables[0].Rows[0]["NowCityID"] != null && ds.Tables[0].Rows[0]["NowCityID"].ToString() != "")
                {
                    this.NowCityID = int.Parse(ds.Tables[0].Rows[0]["NowCityID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["WorkCityID"] != null)
                {
                    this.WorkCityID = ds.Tables[0].Rows[0]["WorkCityID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["TradeID"] != null)
                {
                    this.TradeID = ds.Tables[0].Rows[0]["TradeID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["JobID"] != null)
                {
                    this.JobID = ds.Tables[0].Rows[0]["JobID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["SalaryTypeID"] != null && ds.Tables[0].Rows[0]["SalaryTypeID"].ToString() != "")
                {
                    this.SalaryTypeID = int.Parse(ds.Tables[0].Rows[0]["SalaryTypeID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["JobAsk"] != null)
                {
                    this.JobAsk = ds.Tables[0].Rows[0]["JobAsk"].ToString();
                }
                if (ds.Tables[0].Rows[0]["JobElcet"] != null)
                {
                    this.JobElcet = ds.Tables[0].Rows[0]["JobElcet"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Professional"] != null)
                {
                    this.Professional = ds.Tables[0].Rows[0]["Professional"].ToString();
                }
                if (ds.Tables[0].Rows[0]["CompanyTypeID"] != null && ds.Tables[0].Rows[0]["CompanyTypeID"].ToString() != "")
                {
                    this.CompanyTypeID = int.Parse(ds.Tables[0].Rows[0]["CompanyTypeID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["EducationTypeID"] != null && ds.Tables[0].Rows[0]["EducationTypeID"].ToString() != "")
                {
                    this.EducationTypeID = int.Parse(ds.Tables[0].Rows[0]["EducationTypeID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ExperienceID"] != null && ds.Tables[0].Rows[0]["ExperienceID"].ToString() != "")
                {
                    this.ExperienceID = int.Parse(ds.Tables[0].Rows[0]["ExperienceID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Status"] != null && ds.Tables[0].Rows[0]["Status"].ToString() != "")
                {
                    this.Status = int.Parse(ds.Tables[0].Rows[0]["Status"].ToString());
                }
                // The value goes through ToString() and DateTime.Parse under the current culture;
                // the general format drops fractions of a second, so a stored time of 10:15:30.750
                // loads as 10:15:30.
                if (ds.Tables[0].Rows[0]["AddTime"] != null && ds.Tables[0].Rows[0]["AddTime"].ToString() != "")
                {
                    this.AddTime = DateTime.Parse(ds.Tables[0].Rows[0]["AddTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["LatestUpdate"] != null && ds.Tables[0].Rows[0]["LatestUpdate"].ToString() != "")
                {
                    this.LatestUpdate = DateTime.Parse(ds.Tables[0].Rows[0]["LatestUpdate"].ToString());
                }
                if (ds.Tables[0].Rows[0]["DefaultResume"] != null && ds.Tables[0].Rows[0]["DefaultResume"].ToString() != "")
                {
                    // A flag is true for the text "1" or any casing of "true" (a bit column reads
                    // back as Boolean and prints as "True"); any other non-empty text, such as "0"
                    // or "False", sets it false.
                    if ((ds.Tables[0].Rows[0]["DefaultResume"].ToString() == "1") || (ds.Tables[0].Rows[0]["DefaultResume"].ToString().ToLower() == "true"))
                    {
                        this.DefaultResume = true;
                    }
                    else
                    {
                        this.DefaultResume = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["IsStop"] != null && ds.Tables[0].Rows[0]["IsStop"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsStop"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsStop"].ToString().ToLower() == "true"))
                    {
                        this.IsStop = true;
                    }
                    else
                    {
                        this.IsStop = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["WantJobKeywords"] != null)
                {
                    this.WantJobKeywords = ds.Tables[0].Rows[0]["WantJobKeywords"].ToString();
                }
                if (ds.Tables[0].Rows[0]["CanGoWorkStatus"] != null && ds.Tables[0].Rows[0]["CanGoWorkStatus"].ToString() != "")
                {
                    this.CanGoWorkStatus = int.Parse(ds.Tables[0].Rows[0]["CanGoWorkStatus"].ToString());
                }
                if (ds.Tables[0].Rows[0]["NeedRoom"] != null && ds.Tables[0].Rows[0]["NeedRoom"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["NeedRoom"].ToString() == "1") || (ds.Tables[0].Rows[0]["NeedRoom"].ToString().ToLower() == "true"))
                    {
                        this.NeedRoom = true;
                    }
                    else
                    {
                        this.NeedRoom = false;
                    }
                }
                // Although money is nullable, a NULL column keeps the current value (0 on a new
                // object) instead of becoming null, because the empty-text check skips the
                // assignment.
                if (ds.Tables[0].Rows[0]["money"] != null && ds.Tables[0].Rows[0]["money"].ToString() != "")
                {
                    this.money = int.Parse(ds.Tables[0].Rows[0]["money"].ToString());
                }
            }
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int ID)
        {
            // Counts rows with the given key; the argument, not the ID property, decides which row
            // is checked, and the result of DbHelperSQL.Exists is returned as is.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from [WillJob]");
            strSql.Append(" where ID=@ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            return Maticsoft.DBUtility.DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add()
        {
            // The insert lists every column except ID; the key is read back instead through the
            // select appended after it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [WillJob] (");
            strSql.Append("PName,Jobtype,NowCityID,WorkCityID,TradeID,JobID,SalaryTypeID,JobAsk,JobElcet,Professional,CompanyTypeID,EducationTypeID,ExperienceID,Status,AddTime,LatestUpdate,DefaultResume,IsStop,WantJobKeywords,CanGoWorkStatus,NeedRoom,money)");
            strSql.Append(" values (");
            strSql.Append("@PName,@Jobtype,@NowCityID,@WorkCityID,@TradeID,@JobID,@SalaryTypeID,@JobAsk,@JobElcet,@Professional,@CompanyTypeID,@EducationTypeID,@ExperienceID,@Status,@AddTime,@LatestUpdate,@DefaultResume,@IsStop,@WantJobKeywords,@CanGoWorkStatus,@NeedRoom,@money)");
            // The select runs in the same command as the insert, so its @@IDENTITY value is the
            // scalar that GetSingle hands back.
            strSql.Append(";select @@IDENTITY");
            // The named placeholders tie the SQL text to this array, but the values below are set
            // by index, so each parameters[k] assignment must target the slot declared k-th here;
            // inserting a parameter in the middle shifts every later index.
            SqlParameter[] parameters = {
					new SqlParameter("@PName", SqlDbType.VarChar,50),
					new SqlParameter("@Jobtype", SqlDbType.Int,4),
					new SqlParameter("@NowCityID", SqlDbType.Int,4),
					new SqlParameter("@WorkCityID", SqlDbType.NVarChar,50),
					new SqlParameter("@TradeID", SqlDbType.NVarChar,50),
					new SqlParameter("@JobID", SqlDbType.NVarChar,50),
					new SqlParameter("@SalaryTypeID", SqlDbType.Int,4),
					new SqlParameter("@JobAsk", SqlDbType.Text),
					new SqlParameter("@JobElcet", SqlDbType.Text),
					new SqlParameter("@Professional", SqlDbType.VarChar,200),
					new SqlParameter("@CompanyTypeID", SqlDbType.Int,4),
					new SqlParameter("@EducationTypeID", SqlDbType.Int,4),
					new SqlParameter("@ExperienceID", SqlDbType.Int,4),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@AddTime", SqlDbType.DateTime),
					new SqlParameter("@LatestUpdate", SqlDbType.DateTime),
					new SqlParameter("@DefaultResume", SqlDbType.Bit,1),
					new SqlParameter("@IsStop", SqlDbType.Bit,1),
					new SqlParameter("@WantJobKeywords", SqlDbType.NVarChar,200),
					new SqlParameter("@CanGoWorkStatus", SqlDbType.Int,4),
					new SqlParameter("@NeedRoom", SqlDbType.Bit,1),
					new SqlParameter("@money", SqlDbType.Int,4)};
            parameters[0].Value = PName;
            parameters[1].Value = Jobtype;
            parameters[2].Value = NowCityID;
            parameters[3].Value = WorkCityID;
            parameters[4].Value = TradeID;
            parameters[5].Value = JobID;
            parameters[6].Value = SalaryTypeID;
            parameters[7].Value = JobAsk;
            parameters[8].Value = JobElcet;
            parameters[9].Value = Professional;
            parameters[10].Value = CompanyTypeID;
            parameters[11].Value = EducationTypeID;
            parameters[12].Value = ExperienceID;
            parameters[13].Value = Status;
            parameters[14].Value = AddTime;
            parameters[15].Value = LatestUpdate;
            parameters[16].Value = DefaultResume;
            parameters[17].Value = IsStop;
            parameters[18].Value = WantJobKeywords;
            parameters[19].Value = CanGoWorkStatus;
            parameters[20].Value = NeedRoom;
            parameters[21].Value = money;

            // Convert.ToInt32 turns the numeric type that @@IDENTITY yields into an int key.
            object obj = Maticsoft.DBUtility.DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null result is reported as 0; the ID property is not updated either way, so the
            // caller must take the returned key to refer to the new row.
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
            // Overwrites every non-ID column, AddTime included, with the current property values,
            // so an object should be loaded through the constructor or GetModel before fields are
            // changed, or the initializer defaults replace the stored data.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [WillJob] set ");
            strSql.Append("PName=@PName,");
            strSql.Append("Jobtype=@Jobtype,");
            strSql.Append("NowCityID=@NowCityID,");
            strSql.Append("WorkCityID=@WorkCityID,");
            strSql.Append("TradeID=@TradeID,");
            strSql.Append("JobID=@JobID,");
            strSql.Append("SalaryTypeID=@SalaryTypeID,");
            strSql.Append("JobAsk=@JobAsk,");
            strSql.Append("JobElcet=@JobElcet,");
            strSql.Append("Professional=@Professional,");
            strSql.Append("CompanyTypeID=@CompanyTypeID,");
            strSql.Append("EducationTypeID=@EducationTypeID,");
            strSql.Append("ExperienceID=@ExperienceID,");
            strSql.Append("Status=@Status,");
            strSql.Append("AddTime=@AddTime,");
            strSql.Append("LatestUpdate=@LatestUpdate,");
            strSql.Append("DefaultResume=@DefaultResume,");
            strSql.Append("IsStop=@IsStop,");
            strSql.Append("WantJobKeywords=@WantJobKeywords,");
            strSql.Append("CanGoWorkStatus=@CanGoWorkStatus,");
            strSql.Append("NeedRoom=@NeedRoom,");
            strSql.Append("money=@money");
            // The row is chosen by the ID property, so an object whose ID is still 0 updates
            // nothing unless a row has key 0.
            strSql.Append(" where ID=@ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@PName", SqlDbType.VarChar,50),
					new SqlParameter("@Jobtype", SqlDbType.Int,4),
					new SqlParameter("@NowCityID", SqlDbType.Int,4),
					new SqlParameter("@WorkCityID", SqlDbType.NVarChar,50),
					new SqlParameter("@TradeID", SqlDbType.NVarChar,50),
					new SqlParameter("@JobID", SqlDbType.NVarChar,50),
					new SqlParameter("@SalaryTypeID", SqlDbType.Int,4),
					new SqlParameter("@JobAsk", SqlDbType.Text),
					new SqlParameter("@JobElcet", SqlDbType.Text),
					new SqlParameter("@Professional", SqlDbType.VarChar,200),
					new SqlParameter("@CompanyTypeID", SqlDbType.Int,4),
					new SqlParameter("@EducationTypeID", SqlDbType.Int,4),
					new SqlParameter("@ExperienceID", SqlDbType.Int,4),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@AddTime", SqlDbType.DateTime),
					new SqlParameter("@LatestUpdate", SqlDbType.DateTime),
					new SqlParameter("@DefaultResume", SqlDbType.Bit,1),
					new SqlParameter("@IsStop", SqlDbType.Bit,1),
					new SqlParameter("@WantJobKeywords", SqlDbType.NVarChar,200),
					new SqlParameter("@CanGoWorkStatus", SqlDbType.Int,4),
					new SqlParameter("@NeedRoom", SqlDbType.Bit,1),
					new SqlParameter("@money", SqlDbType.Int,4),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = PName;
            parameters[1].Value = Jobtype;
            parameters[2].Value = NowCityID;
            parameters[3].Value = WorkCityID;
            parameters[4].Value = TradeID;
            parameters[5].Value = JobID;
            parameters[6].Value = SalaryTypeID;
            parameters[7].Value = JobAsk;
            parameters[8].Value = JobElcet;
            parameters[9].Value = Professional;
            parameters[10].Value = CompanyTypeID;
            parameters[11].Value = EducationTypeID;
            parameters[12].Value = ExperienceID;
            parameters[13].Value = Status;
            parameters[14].Value = AddTime;
            parameters[15].Value = LatestUpdate;
            parameters[16].Value = DefaultResume;
            parameters[17].Value = IsStop;
            parameters[18].Value = WantJobKeywords;
            parameters[19].Value = CanGoWorkStatus;
            parameters[20].Value = NeedRoom;
            parameters[21].Value = money;
            // The key is the last parameter, index 22, after the 22 column values at indices 0 to
            // 21.
            parameters[22].Value = ID;

            // The affected-row count becomes the result: more than zero means a row with that key
            // was written, zero means none had it.
            int rows = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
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
        public bool Delete(int ID)
        {

            // The argument, not the ID property, selects the row, so deleting the loaded record
            // needs Delete(obj.ID); the instance keeps its values afterwards.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [WillJob] ");
            strSql.Append(" where ID=@ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            // Returns true only when at least one row was removed; a missing key gives false.
            int rows = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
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
        public void GetModel(int ID)
        {

            // Repeats the constructor's load on an existing instance.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,PName,Jobtype,NowCityID,WorkCityID,TradeID,JobID,SalaryTypeID,JobAsk,JobElcet,Professional,CompanyTypeID,EducationTypeID,ExperienceID,Status,AddTime,LatestUpdate,DefaultResume,IsStop,WantJobKeywords,CanGoWorkStatus,NeedRoom,money ");
            strSql.Append(" FROM [WillJob] ");
            strSql.Append(" where ID=@ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            DataSet ds = Maticsoft.DBUtility.DbHelperSQL.Query(strSql.ToString(), parameters);
            // With no matching row nothing is assigned, so the instance keeps whatever values it
            // already had; loading ID 5 and then a missing ID 9 still leaves the fields of row 5
            // in place.
            if (ds.Tables[0].Rows.Count > 0)
            {

                // As in the constructor, NULL integer, date and flag columns leave the current
                // value in place rather than resetting it, while NULL text columns become empty
                // strings.
                if (ds.Tables[0].Rows[0]["ID"] != null && ds.Tables[0].Rows[0]["ID"].ToString() != "")
                {
                    this.ID = int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["PName"] != null)
                {
                    this.PName = ds.Tables[0].Rows[0]["PName"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Jobtype"] != null && ds.Tables[0].Rows[0]["Jobtype"].ToString() != "")
                {
                    this.Jobtype = int.Parse(ds.Tables[0].Rows[0]["Jobtype"].ToString());
                }
                if (ds.Tables[0].Rows[0]["NowCityID"] != null && ds.Tables[0].Rows[0]["NowCityID"].ToString() != "")
                {
                    this.NowCityID = int.Parse(ds.Tables[0].Rows[0]["NowCityID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["WorkCityID"] != null)
                {
                    this.WorkCityID = ds.Tables[0].Rows[0]["WorkCityID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["TradeID"] != null)
                {
                    this.TradeID = ds.Tables[0].Rows[0]["TradeID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["JobID"] != null)
                {
                    this.JobID = ds.Tables[0].Rows[0]["JobID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["SalaryTypeID"] != null && ds.Tables[0].Rows[0]["SalaryTypeID"].ToString() != "")
                {
                    this.SalaryTypeID = int.Parse(ds.Tables[0].Rows[0]["SalaryTypeID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["JobAsk"] != null)
                {
                    this.JobAsk = ds.Tables[0].Rows[0]["JobAsk"].ToString();
                }
                if (ds.Tables[0].Rows[0]["JobElcet"] != null)
                {
                    this.JobElcet = ds.Tables[0].Rows[0]["JobElcet"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Professional"] != null)
                {
                    this.Professional = ds.Tables[0].Rows[0]["Professional"].ToString();
                }
                if (ds.Tables[0].Rows[0]["CompanyTypeID"] != null && ds.Tables[0].Rows[0]["CompanyTypeID"].ToString() != "")
                {
                    this.CompanyTypeID = int.Parse(ds.Tables[0].Rows[0]["CompanyTypeID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["EducationTypeID"] != null && ds.Tables[0].Rows[0]["EducationTypeID"].ToString() != "")
                {
                    this.EducationTypeID = int.Parse(ds.Tables[0].Rows[0]["EducationTypeID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ExperienceID"] != null && ds.Tables[0].Rows[0]["ExperienceID"].ToString() != "")
                {
                    this.ExperienceID = int.Parse(ds.Tables[0].Rows[0]["ExperienceID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Status"] != null && ds.Tables[0].Rows[0]["Status"].ToString() != "")
                {
                    this.Status = int.Parse(ds.Tables[0].Rows[0]["Status"].ToString());
                }
                if (ds.Tables[0].Rows[0]["AddTime"] != null && ds.Tables[0].Rows[0]["AddTime"].ToString() != "")
                {
                    this.AddTime = DateTime.Parse(ds.Tables[0].Rows[0]["AddTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["LatestUpdate"] != null && ds.Tables[0].Rows[0]["LatestUpdate"].ToString() != "")
                {
                    this.LatestUpdate = DateTime.Parse(ds.Tables[0].Rows[0]["LatestUpdate"].ToString());
                }
                if (ds.Tables[0].Rows[0]["DefaultResume"] != null && ds.Tables[0].Rows[0]["DefaultResume"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["DefaultResume"].ToString() == "1") || (ds.Tables[0].Rows[0]["DefaultResume"].ToString().ToLower() == "true"))
                    {
                        this.DefaultResume = true;
                    }
                    else
                    {
                        this.DefaultResume = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["IsStop"] != null && ds.Tables[0].Rows[0]["IsStop"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsStop"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsStop"].ToString().ToLower() == "true"))
                    {
                        this.IsStop = true;
                    }
                    else
                    {
                        this.IsStop = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["WantJobKeywords"] != null)
                {
                    this.WantJobKeywords = ds.Tables[0].Rows[0]["WantJobKeywords"].ToString();
                }
                if (ds.Tables[0].Rows[0]["CanGoWorkStatus"] != null && ds.Tables[0].Rows[0]["CanGoWorkStatus"].ToString() != "")
                {
                    this.CanGoWorkStatus = int.Parse(ds.Tables[0].Rows[0]["CanGoWorkStatus"].ToString());
                }
                if (ds.Tables[0].Rows[0]["NeedRoom"] != null && ds.Tables[0].Rows[0]["NeedRoom"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["NeedRoom"].ToString() == "1") || (ds.Tables[0].Rows[0]["NeedRoom"].ToString().ToLower() == "true"))
                    {
                        this.NeedRoom = true;
                    }
                    else
                    {
                        this.NeedRoom = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["money"] != null && ds.Tables[0].Rows[0]["money"].ToString() != "")
                {
                    this.money = int.Parse(ds.Tables[0].Rows[0]["money"].ToString());
                }
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // Unlike the other queries this one selects every column with *, so the returned
            // DataSet follows the table's current columns.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM [WillJob] ");
            // Blank or whitespace-only text adds no condition and returns all rows; a null
            // argument throws NullReferenceException at Trim.
            if (strWhere.Trim() != "")
            {
                // The condition is inserted verbatim after where, without parameters, so it must
                // be complete SQL such as Status=0 and IsStop=0.
                strSql.Append(" where " + strWhere);
            }
            return Maticsoft.DBUtility.DbHelperSQL.Query(strSql.ToString());
        }
        #endregion  Method

        #region 自定义的方法
        /// <summary>
        /// 看用户名有目标求职吗
        /// </summary>
        public string selectOption(string username)
        {
            // Stays null when the user has no rows, so callers get null rather than an empty
            // string or a lone prompt option.
            string str = null;

            // A null username is replaced by an empty string before binding, so it matches only
            // rows whose PName is empty; the left join keeps rows whose SalaryTypeID has no
            // SalaryType match, with sn as NULL.
            System.Data.DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text,
                                    @"select w.id, w.jobid, w.workcityid, st.name as sn from 
                        willjob w left join SalaryType st on (st.id=w.SalaryTypeID)                         
                        where PName=@PName ",
                                    new SqlParameter("@PName", (object)username ?? ""));

            if (dt.Rows.Count>0)
            {
                // The first entry is a prompt with value -1, placed ahead of the real rows.
                str = "<option value='-1'>请选择</optiaon>";
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    // Each row becomes an option whose value is the WillJob id and whose text
                    // joins the converted job key, the converted work-city key and the salary type
                    // name with "/"; for id 7 the markup reads <option value='7'>job/city/salary
                    // </option>, trailing space included, and a NULL sn concatenates as empty
                    // text.
                    str += "<option value='" + dr["id"] + "'>"
                         + BrivaNor.Code.publicClass.Job_IDtoChinese(dr["jobid"].ToString()) + "/"
                         + BrivaNor.Code.publicClass.From_IDtoChinese(dr["workcityid"].ToString()) + "/"
                         + dr["sn"] + " </option>";
                }
            }
            return str;
        } 
        #endregion
    }
}
