/*
 * Maps one row of the [Invite_Info] table onto an object with one field per column, and reads and
 * writes that row through the DbHelperSQL helper. The instance methods work on the object's own
 * state. The id constructor and GetModel fill the properties from the row with that id, Add
 * inserts the current values and returns the new identity, and Update writes them all back to the
 * row whose id matches the id property. The static members act on many rows at once, using a
 * comma-separated id list that is first filtered down to integers. The nested Enum class holds
 * numeric codes, and stopSelect writes one of them into ispast.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
namespace BrivaNor
{
	/// <summary>
	/// 数据访问类:Invite_Info
	/// </summary>
	[Serializable]
	public class Invite_Info
	{
		/// <summary>
		/// Leaves every field at its initializer value, so a new object is ready for Add with id 0,
		/// a null ispast, and uptime, overtime and addtime all set to the moment of construction.
		/// </summary>
		public Invite_Info()
		{}
        #region Model
        /// <summary>
        /// Because this nested class is named Enum, it hides System.Enum inside Invite_Info. Code
        /// in this class that needs the framework type must write System.Enum in full, while
        /// Enum.ispast resolves to the nested type, as stopSelect relies on.
        /// </summary>
        public class Enum
        {
            /// <summary>
            /// These two values match the 0 default of _hiddle, but the hiddle property is an int?
            /// and nothing here converts between them, so callers must cast explicitly.
            /// </summary>
            public enum Hiddle
            {
                off = 0,
                on = 1
            }

            /// <summary>
            /// Codes stored as plain integers in the ispast column, from -4 up to 1, and stopSelect
            /// writes the -3 member. Renumbering a member changes what existing rows mean, because
            /// the database keeps only the number.
            /// </summary>
            public enum ispast
            {
                待审核的职位 = -4,
                已暂停职位 = -3,
                已结束职位 = -2,
                职位草稿箱 = -1,
                正在发布的职位 = 0,
                置顶职位 = 1
            }
        }

        /// <summary>
        /// These six back non-nullable properties, so Add and Update always send a value for them.
        /// A new object sends 0 for the integers, the preset text for _zpsex and an empty string
        /// for _zpzy.
        /// </summary>
        private int _gztype = 0;
        private int _zprs = 0;
        private string _zpsex = "不限";
        private int _zpminyear = 0;
        private int _zpmaxyear = 0;
        private string _zpzy = "";

        /// <summary>
        /// Set only by GetModel when a row is found, or by a caller. Add never assigns the returned
        /// identity here, so after an insert the caller must store that value before calling Update
        /// on the same object.
        /// </summary>
        private int _id;
        private string _zpzwid;
        private string _zpzw;
        private int? _zpxl;
        private int? _gzyear;
        private string _langid;
        private string _language;
        private string _langlevel;
        private int? _zpzz;
        private string _zphk;
        private string _zpfromid;
        private string _zpfrom;
        private int? _zpday;
        private string _zpother;
        private string _zpman;
        private string _zpmobile;
        private string _zpemail;
        private string _qylxfs;
        private string _jobtitle;
        /// <summary>
        /// new int?(0) is a nullable that holds 0, so Hunter starts at 0 rather than null, like
        /// TradeID, hiddle, urgent, hot and height.
        /// </summary>
        private int? _hunter=new int?(0);
        private string _qyname;
        private string _hunter_qyname;
        private string _hunter_qyname_beizhu;
        private string _companytypetext;
        private int? _tradeid = new int?(0);
        private string _tradetext;
        /// <summary>
        /// jobMoney starts as a single dash, so an insert that never sets it stores that dash
        /// rather than an empty string.
        /// </summary>
        private string _jobmoney = "-";
        private string _guimo;
        private string _fuli = "";
        private string _jobxl;
        private string _zwms;
        private string _bcsm;
        /// <summary>
        /// Unlike most numeric fields this one has no initializer, so a new object holds null here
        /// until a caller sets one of the Enum.ispast codes.
        /// </summary>
        private int? _ispast;
        private int? _hiddle = new int?(0);
        /// <summary>
        /// A plain bool, so it can never be null, and it maps onto the Bit parameter in Add and
        /// Update.
        /// </summary>
        private bool _newjl = false;
        private int? _urgent = new int?(0);
        /// <summary>
        /// Starts at 1 rather than 0, so a freshly added row stores 1 in lookcount unless a caller
        /// changes it first.
        /// </summary>
        private int? _lookcount = new int?(1);
        private int? _hot = new int?(0);
        private int? _height = new int?(0);
        private string _bumen = "";
        private string _desp;
        private int? _educationtypeid;
        private int? _experienceid;
        private int? _salarytypeid;
        /// <summary>
        /// Each of the three time fields takes DateTime.Now when the object is built, so an object
        /// created well before Add is called carries that earlier time. GetModel overwrites them
        /// only when the column's text is non-empty.
        /// </summary>
        private DateTime? _uptime =new DateTime?( DateTime.Now);
        private DateTime? _overtime = new DateTime?(DateTime.Now);
        private DateTime? _addtime = new DateTime?(DateTime.Now);

        /// <summary>
        /// This is the key that Update's where clause uses. Delete and GetModel take their own id
        /// argument instead of reading this property, although GetModel writes the loaded id back
        /// here.
        /// </summary>
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 职位ID
        /// </summary>
        public string zpzwid
        {
            set { _zpzwid = value; }
            get { return _zpzwid; }
        }
        /// <summary>
        /// 职位名称
        /// </summary>
        public string zpzw
        {
            set { _zpzw = value; }
            get { return _zpzw; }
        }

        public int gztype
        {
            set { _gztype = value; }
            get { return _gztype; }
        }
        /// <summary>
        /// 招聘数量
        /// </summary>
        public int zprs
        {
            set { _zprs = value; }
            get { return _zprs; }
        }
        /// <summary>
        /// 性别
        /// </summary>
        public string zpsex
        {
            set { _zpsex = value; }
            get { return _zpsex; }
        }
        /// <summary>
        /// 最少年限
        /// </summary>
        public int zpminyear
        {
            set { _zpminyear = value; }
            get { return _zpminyear; }
        }
        /// <summary>
        /// 最多年限
        /// </summary>
        public int zpmaxyear
        {
            set { _zpmaxyear = value; }
            get { return _zpmaxyear; }
        }
        /// <summary>
        /// 专业
        /// </summary>
        public string zpzy
        {
            set { _zpzy = value; }
            get { return _zpzy; }
        }
        public int? zpxl
        {
            set { _zpxl = value; }
            get { return _zpxl; }
        }
        public int? gzyear
        {
            set { _gzyear = value; }
            get { return _gzyear; }
        }
        public string langid
        {
            set { _langid = value; }
            get { return _langid; }
        }
        /// <summary>
        /// 外语
        /// </summary>
        public string Language
        {
            set { _language = value; }
            get { return _language; }
        }
        public string langlevel
        {
            set { _langlevel = value; }
            get { return _langlevel; }
        }
        /// <summary>
        /// 职位属性
        /// </summary>
        public int? zpzz
        {
            set { _zpzz = value; }
            get { return _zpzz; }
        }
        public string zphk
        {
            set { _zphk = value; }
            get { return _zphk; }
        }
        public string zpfromid
        {
            set { _zpfromid = value; }
            get { return _zpfromid; }
        }
        public string zpfrom
        {
            set { _zpfrom = value; }
            get { return _zpfrom; }
        }
        public int? zpday
        {
            set { _zpday = value; }
            get { return _zpday; }
        }
        public string zpother
        {
            set { _zpother = value; }
            get { return _zpother; }
        }
        public string zpman
        {
            set { _zpman = value; }
            get { return _zpman; }
        }
        public string zpmobile
        {
            set { _zpmobile = value; }
            get { return _zpmobile; }
        }
        public string zpemail
        {
            set { _zpemail = value; }
            get { return _zpemail; }
        }
        public string qylxfs
        {
            set { _qylxfs = value; }
            get { return _qylxfs; }
        }
        /// <summary>
        /// 职位标题
        /// </summary>
        public string jobtitle
        {
            set { _jobtitle = value; }
            get { return _jobtitle; }
        }
        /// <summary>
        /// 猎头ID
        /// </summary>
        public int? Hunter
        {
            set { _hunter = value; }
            get { return _hunter; }
        }
        /// <summary>
        /// 企业名称
        /// </summary>
        public string qyname
        {
            set { _qyname = value; }
            get { return _qyname; }
        }
        /// <summary>
        /// 猎头企业名称
        /// </summary>
        public string hunter_qyname
        {
            set { _hunter_qyname = value; }
            get { return _hunter_qyname; }
        }
        /// <summary>
        /// 猎头企业名称-备注
        /// </summary>
        public string hunter_qyname_beizhu
        {
            set { _hunter_qyname_beizhu = value; }
            get { return _hunter_qyname_beizhu; }
        }
        /// <summary>
        /// 公司性质
        /// </summary>
        public string CompanyTypeText
        {
            set { _companytypetext = value; }
            get { return _companytypetext; }
        }
        /// <summary>
        /// 行业ID
        /// </summary>
        public int? TradeID
        {
            set { _tradeid = value; }
            get { return _tradeid; }
        }
        /// <summary>
        /// 所属行业
        /// </summary>
        public string TradeText
        {
            set { _tradetext = value; }
            get { return _tradetext; }
        }
        /// <summary>
        /// 职位薪资
        /// </summary>
        public string jobMoney
        {
            set { _jobmoney = value; }
            get { return _jobmoney; }
        }
        /// <summary>
        /// 工作规模
        /// </summary>
        public string guimo
        {
            set { _guimo = value; }
            get { return _guimo; }
        }
        /// <summary>
        /// 公司福利
        /// </summary>
        public string fuli
        {
            set { _fuli = value; }
            get { return _fuli; }
        }
        /// <summary>
        /// 学历要求
        /// </summary>
        public string jobxl
        {
            set { _jobxl = value; }
            get { return _jobxl; }
        }
        /// <summary>
        /// 职位描述
        /// </summary>
        public string zwms
        {
            set { _zwms = value; }
            get { return _zwms; }
        }
        /// <summary>
        /// 补充说明
        /// </summary>
        public string bcsm
        {
            set { _bcsm = value; }
            get { return _bcsm; }
        }
        /// <summary>
        /// 发布状态
        /// </summary>
        public int? ispast
        {
            // Holds one of the Enum.ispast codes as an int, but the property accepts any value or
            // null. stopSelect changes the stored column without touching objects that are already
            // loaded.
            set { _ispast = value; }
            get { return _ispast; }
        }
        /// <summary>
        /// 隐藏联系方式
        /// </summary>
        public int? hiddle
        {
            set { _hiddle = value; }
            get { return _hiddle; }
        }
        /// <summary>
        /// 接收在线简历
        /// </summary>
        public bool newjl
        {
            // GetModel sets this from the column's text: "1" or any casing of "true" gives true,
            // and any other non-empty text gives false.
            set { _newjl = value; }
            get { return _newjl; }
        }
        /// <summary>
        /// 紧急职位
        /// </summary>
        public int? urgent
        {
            set { _urgent = value; }
            get { return _urgent; }
        }
        /// <summary>
        /// 浏览数
        /// </summary>
        public int? lookcount
        {
            set { _lookcount = value; }
            get { return _lookcount; }
        }
        /// <summary>
        /// 热门职位
        /// </summary>
        public int? hot
        {
            set { _hot = value; }
            get { return _hot; }
        }
        public int? height
        {
            set { _height = value; }
            get { return _height; }
        }
        /// <summary>
        /// 部门
        /// </summary>
        public string bumen
        {
            set { _bumen = value; }
            get { return _bumen; }
        }
        public string desp
        {
            set { _desp = value; }
            get { return _desp; }
        }
        public int? EducationTypeID
        {
            set { _educationtypeid = value; }
            get { return _educationtypeid; }
        }
        public int? ExperienceID
        {
            set { _experienceid = value; }
            get { return _experienceid; }
        }
        public int? SalaryTypeID
        {
            set { _salarytypeid = value; }
            get { return _salarytypeid; }
        }
        /// <summary>
        /// 职位更新时间
        /// </summary>
        public DateTime? uptime
        {
            // reloadSelect changes the uptime column directly with the server clock. An object
            // loaded earlier keeps its old value here and writes that old value back if Update is
            // called afterwards.
            set { _uptime = value; }
            get { return _uptime; }
        }
        /// <summary>
        /// 过期时间
        /// </summary>
        public DateTime? overtime
        {
            // reloadSelect compares the stored overtime with the server clock, so a row whose
            // overtime has passed is left out of a refresh.
            set { _overtime = value; }
            get { return _overtime; }
        }
        /// <summary>
        /// 职位发布时间
        /// </summary>
        public DateTime? addtime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }
        #endregion Model

		#region  BasicMethod
        /// <summary>
        /// 按ID加载一条数据
        /// </summary>
        public Invite_Info(int id)
        {
            // Loads the row into this instance through GetModel. When no row has this id, every
            // property keeps its initializer value and the id property stays 0.
            GetModel(id);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int id)
        {
            // Builds a count query filtered on the given id and leaves the true/false decision to
            // DbHelperSQL.Exists. It neither reads nor changes this object's properties.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from [Invite_Info]");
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
            // Inserts the current values of every property except id as a new row and returns the
            // identity the database assigned. The object's own id property is left unchanged.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [Invite_Info] (");
            strSql.Append("zpzwid,zpzw,gztype,zprs,zpsex,zpminyear,zpmaxyear,zpzy,zpxl,gzyear,langid,Language,langlevel,zpzz,zphk,zpfromid,zpfrom,zpday,zpother,zpman,zpmobile,zpemail,qylxfs,jobtitle,Hunter,qyname,hunter_qyname,hunter_qyname_beizhu,CompanyTypeText,TradeID,TradeText,jobMoney,guimo,fuli,jobxl,zwms,bcsm,ispast,hiddle,newjl,urgent,lookcount,hot,height,bumen,desp,EducationTypeID,ExperienceID,SalaryTypeID,uptime,overtime,addtime)");
            strSql.Append(" values (");
            strSql.Append("@zpzwid,@zpzw,@gztype,@zprs,@zpsex,@zpminyear,@zpmaxyear,@zpzy,@zpxl,@gzyear,@langid,@Language,@langlevel,@zpzz,@zphk,@zpfromid,@zpfrom,@zpday,@zpother,@zpman,@zpmobile,@zpemail,@qylxfs,@jobtitle,@Hunter,@qyname,@hunter_qyname,@hunter_qyname_beizhu,@CompanyTypeText,@TradeID,@TradeText,@jobMoney,@guimo,@fuli,@jobxl,@zwms,@bcsm,@ispast,@hiddle,@newjl,@urgent,@lookcount,@hot,@height,@bumen,@desp,@EducationTypeID,@ExperienceID,@SalaryTypeID,@uptime,@overtime,@addtime)");
            // Runs in the same batch as the insert, so @@IDENTITY reports the identity produced by
            // that insert in this session. For example, if the new row gets id 57, the batch
            // yields 57 as a numeric value and the method returns 57.
            strSql.Append(";select @@IDENTITY");
            // Declared in exactly the order of the values list, because the Value assignments
            // below address entries by position. Adding or removing a column means editing both
            // column lists and shifting every later index. A size of -1 on NVarChar declares
            // nvarchar(max).
            SqlParameter[] parameters = {
					new SqlParameter("@zpzwid", SqlDbType.VarChar,50),
					new SqlParameter("@zpzw", SqlDbType.VarChar,50),
					new SqlParameter("@gztype", SqlDbType.Int,4),
					new SqlParameter("@zprs", SqlDbType.Int,4),
					new SqlParameter("@zpsex", SqlDbType.VarChar,4),
					new SqlParameter("@zpminyear", SqlDbType.Int,4),
					new SqlParameter("@zpmaxyear", SqlDbType.Int,4),
					new SqlParameter("@zpzy", SqlDbType.VarChar,50),
					new SqlParameter("@zpxl", SqlDbType.Int,4),
					new SqlParameter("@gzyear", SqlDbType.Int,4),
					new SqlParameter("@langid", SqlDbType.VarChar,50),
					new SqlParameter("@Language", SqlDbType.VarChar,50),
					new SqlParameter("@langlevel", SqlDbType.VarChar,50),
					new SqlParameter("@zpzz", SqlDbType.Int,4),
					new SqlParameter("@zphk", SqlDbType.VarChar,50),
					new SqlParameter("@zpfromid", SqlDbType.VarChar,50),
					new SqlParameter("@zpfrom", SqlDbType.VarChar,50),
					new SqlParameter("@zpday", SqlDbType.Int,4),
					new SqlParameter("@zpother", SqlDbType.Text),
					new SqlParameter("@zpman", SqlDbType.VarChar,50),
					new SqlParameter("@zpmobile", SqlDbType.VarChar,50),
					new SqlParameter("@zpemail", SqlDbType.VarChar,50),
					new SqlParameter("@qylxfs", SqlDbType.VarChar,200),
					new SqlParameter("@jobtitle", SqlDbType.NVarChar,50),
					new SqlParameter("@Hunter", SqlDbType.Int,4),
					new SqlParameter("@qyname", SqlDbType.VarChar,50),
					new SqlParameter("@hunter_qyname", SqlDbType.NVarChar,50),
					new SqlParameter("@hunter_qyname_beizhu", SqlDbType.NVarChar,50),
					new SqlParameter("@CompanyTypeText", SqlDbType.NVarChar,50),
					new SqlParameter("@TradeID", SqlDbType.Int,4),
					new SqlParameter("@TradeText", SqlDbType.NVarChar,50),
					new SqlParameter("@jobMoney", SqlDbType.NVarChar,50),
					new SqlParameter("@guimo", SqlDbType.NVarChar,50),
					new SqlParameter("@fuli", SqlDbType.NVarChar,-1),
					new SqlParameter("@jobxl", SqlDbType.NVarChar,50),
					new SqlParameter("@zwms", SqlDbType.NVarChar,-1),
					new SqlParameter("@bcsm", SqlDbType.NVarChar,-1),
					new SqlParameter("@ispast", SqlDbType.Int,4),
					new SqlParameter("@hiddle", SqlDbType.Int,4),
					new SqlParameter("@newjl", SqlDbType.Bit,1),
					new SqlParameter("@urgent", SqlDbType.Int,4),
					new SqlParameter("@lookcount", SqlDbType.VarChar,50),
					new SqlParameter("@hot", SqlDbType.Int,4),
					new SqlParameter("@height", SqlDbType.Int,4),
					new SqlParameter("@bumen", SqlDbType.VarChar,50),
					new SqlParameter("@desp", SqlDbType.NText),
					new SqlParameter("@EducationTypeID", SqlDbType.Int,4),
					new SqlParameter("@ExperienceID", SqlDbType.Int,4),
					new SqlParameter("@SalaryTypeID", SqlDbType.Int,4),
					new SqlParameter("@uptime", SqlDbType.DateTime),
					new SqlParameter("@overtime", SqlDbType.DateTime),
					new SqlParameter("@addtime", SqlDbType.DateTime)};
            // Index i here must name the same parameter as entry i above. For example, index 24 is
            // @Hunter and index 51 is @addtime, the 52nd and last entry.
            parameters[0].Value = zpzwid;
            parameters[1].Value = zpzw;
            // gztype, zprs, zpminyear and zpmaxyear come from non-nullable ints, so these four
            // always carry a number, 0 on a new object.
            parameters[2].Value = gztype;
            parameters[3].Value = zprs;
            parameters[4].Value = zpsex;
            parameters[5].Value = zpminyear;
            parameters[6].Value = zpmaxyear;
            parameters[7].Value = zpzy;
            parameters[8].Value = zpxl;
            parameters[9].Value = gzyear;
            parameters[10].Value = langid;
            parameters[11].Value = Language;
            parameters[12].Value = langlevel;
            parameters[13].Value = zpzz;
            parameters[14].Value = zphk;
            parameters[15].Value = zpfromid;
            parameters[16].Value = zpfrom;
            parameters[17].Value = zpday;
            parameters[18].Value = zpother;
            parameters[19].Value = zpman;
            parameters[20].Value = zpmobile;
            parameters[21].Value = zpemail;
            parameters[22].Value = qylxfs;
            parameters[23].Value = jobtitle;
            parameters[24].Value = Hunter;
            parameters[25].Value = qyname;
            parameters[26].Value = hunter_qyname;
            parameters[27].Value = hunter_qyname_beizhu;
            parameters[28].Value = CompanyTypeText;
            parameters[29].Value = TradeID;
            parameters[30].Value = TradeText;
            parameters[31].Value = jobMoney;
            parameters[32].Value = guimo;
            parameters[33].Value = fuli;
            parameters[34].Value = jobxl;
            parameters[35].Value = zwms;
            parameters[36].Value = bcsm;
            parameters[37].Value = ispast;
            parameters[38].Value = hiddle;
            // The bool is boxed into the Bit parameter, so true and false become 1 and 0 in the
            // column.
            parameters[39].Value = newjl;
            parameters[40].Value = urgent;
            parameters[41].Value = lookcount;
            parameters[42].Value = hot;
            parameters[43].Value = height;
            parameters[44].Value = bumen;
            parameters[45].Value = desp;
            parameters[46].Value = EducationTypeID;
            parameters[47].Value = ExperienceID;
            parameters[48].Value = SalaryTypeID;
            parameters[49].Value = uptime;
            parameters[50].Value = overtime;
            parameters[51].Value = addtime;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null result is reported as 0 instead of raising an exception. Any other value goes
            // through Convert.ToInt32, which accepts the numeric type that @@IDENTITY produces.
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
            // Overwrites all 52 data columns of the row whose id equals this object's id property
            // with the current property values. It returns true when the helper reports more than
            // zero affected rows.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Invite_Info] set ");
            strSql.Append("zpzwid=@zpzwid,");
            strSql.Append("zpzw=@zpzw,");
            strSql.Append("gztype=@gztype,");
            strSql.Append("zprs=@zprs,");
            strSql.Append("zpsex=@zpsex,");
            strSql.Append("zpminyear=@zpminyear,");
            strSql.Append("zpmaxyear=@zpmaxyear,");
            strSql.Append("zpzy=@zpzy,");
            strSql.Append("zpxl=@zpxl,");
            strSql.Append("gzyear=@gzyear,");
            strSql.Append("langid=@langid,");
            strSql.Append("Language=@Language,");
            strSql.Append("langlevel=@langlevel,");
            strSql.Append("zpzz=@zpzz,");
            strSql.Append("zphk=@zphk,");
            strSql.Append("zpfromid=@zpfromid,");
            strSql.Append("zpfrom=@zpfrom,");
            strSql.Append("zpday=@zpday,");
            strSql.Append("zpother=@zpother,");
            strSql.Append("zpman=@zpman,");
            strSql.Append("zpmobile=@zpmobile,");
            strSql.Append("zpemail=@zpemail,");
            strSql.Append("qylxfs=@qylxfs,");
            strSql.Append("jobtitle=@jobtitle,");
            strSql.Append("Hunter=@Hunter,");
            strSql.Append("qyname=@qyname,");
            strSql.Append("hunter_qyname=@hunter_qyname,");
            strSql.Append("hunter_qyname_beizhu=@hunter_qyname_beizhu,");
            strSql.Append("CompanyTypeText=@CompanyTypeText,");
            strSql.Append("TradeID=@TradeID,");
            strSql.Append("TradeText=@TradeText,");
            strSql.Append("jobMoney=@jobMoney,");
            strSql.Append("guimo=@guimo,");
            strSql.Append("fuli=@fuli,");
            strSql.Append("jobxl=@jobxl,");
            strSql.Append("zwms=@zwms,");
            strSql.Append("bcsm=@bcsm,");
            strSql.Append("ispast=@ispast,");
            strSql.Append("hiddle=@hiddle,");
            strSql.Append("newjl=@newjl,");
            strSql.Append("urgent=@urgent,");
            strSql.Append("lookcount=@lookcount,");
            strSql.Append("hot=@hot,");
            strSql.Append("height=@height,");
            strSql.Append("bumen=@bumen,");
            strSql.Append("desp=@desp,");
            strSql.Append("EducationTypeID=@EducationTypeID,");
            strSql.Append("ExperienceID=@ExperienceID,");
            strSql.Append("SalaryTypeID=@SalaryTypeID,");
            strSql.Append("uptime=@uptime,");
            strSql.Append("overtime=@overtime,");
            // The last assignment has no trailing comma because the where clause follows directly.
            // A column appended after it needs a comma added here.
            strSql.Append("addtime=@addtime");
            strSql.Append(" where id=@id ");
            // The same 52 entries as in Add, in the same order, plus @id as entry 52 for the where
            // clause.
            SqlParameter[] parameters = {
					new SqlParameter("@zpzwid", SqlDbType.VarChar,50),
					new SqlParameter("@zpzw", SqlDbType.VarChar,50),
					new SqlParameter("@gztype", SqlDbType.Int,4),
					new SqlParameter("@zprs", SqlDbType.Int,4),
					new SqlParameter("@zpsex", SqlDbType.VarChar,4),
					new SqlParameter("@zpminyear", SqlDbType.Int,4),
					new SqlParameter("@zpmaxyear", SqlDbType.Int,4),
					new SqlParameter("@zpzy", SqlDbType.VarChar,50),
					new SqlParameter("@zpxl", SqlDbType.Int,4),
					new SqlParameter("@gzyear", SqlDbType.Int,4),
					new SqlParameter("@langid", SqlDbType.VarChar,50),
					new SqlParameter("@Language", SqlDbType.VarChar,50),
					new SqlParameter("@langlevel", SqlDbType.VarChar,50),
					new SqlParameter("@zpzz", SqlDbType.Int,4),
					new SqlParameter("@zphk", SqlDbType.VarChar,50),
					new SqlParameter("@zpfromid", SqlDbType.VarChar,50),
					new SqlParameter("@zpfrom", SqlDbType.VarChar,50),
					new SqlParameter("@zpday", SqlDbType.Int,4),
					new SqlParameter("@zpother", SqlDbType.Text),
					new SqlParameter("@zpman", SqlDbType.VarChar,50),
					new SqlParameter("@zpmobile", SqlDbType.VarChar,50),
					new SqlParameter("@zpemail", SqlDbType.VarChar,50),
					new SqlParameter("@qylxfs", SqlDbType.VarChar,200),
					new SqlParameter("@jobtitle", SqlDbType.NVarChar,50),
					new SqlParameter("@Hunter", SqlDbType.Int,4),
					new SqlParameter("@qyname", SqlDbType.VarChar,50),
					new SqlParameter("@hunter_qyname", SqlDbType.NVarChar,50),
					new SqlParameter("@hunter_qyname_beizhu", SqlDbType.NVarChar,50),
					new SqlParameter("@CompanyTypeText", SqlDbType.NVarChar,50),
					new SqlParameter("@TradeID", SqlDbType.Int,4),
					new SqlParameter("@TradeText", SqlDbType.NVarChar,50),
					new SqlParameter("@jobMoney", SqlDbType.NVarChar,50),
					new SqlParameter("@guimo", SqlDbType.NVarChar,50),
					new SqlParameter("@fuli", SqlDbType.NVarChar,-1),
					new SqlParameter("@jobxl", SqlDbType.NVarChar,50),
					new SqlParameter("@zwms", SqlDbType.NVarChar,-1),
					new SqlParameter("@bcsm", SqlDbType.NVarChar,-1),
					new SqlParameter("@ispast", SqlDbType.Int,4),
					new SqlParameter("@hiddle", SqlDbType.Int,4),
					new SqlParameter("@newjl", SqlDbType.Bit,1),
					new SqlParameter("@urgent", SqlDbType.Int,4),
					new SqlParameter("@lookcount", SqlDbType.VarChar,50),
					new SqlParameter("@hot", SqlDbType.Int,4),
					new SqlParameter("@height", SqlDbType.Int,4),
					new SqlParameter("@bumen", SqlDbType.VarChar,50),
					new SqlParameter("@desp", SqlDbType.NText),
					new SqlParameter("@EducationTypeID", SqlDbType.Int,4),
					new SqlParameter("@ExperienceID", SqlDbType.Int,4),
					new SqlParameter("@SalaryTypeID", SqlDbType.Int,4),
					new SqlParameter("@uptime", SqlDbType.DateTime),
					new SqlParameter("@overtime", SqlDbType.DateTime),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@id", SqlDbType.Int,4)};
            parameters[0].Value = zpzwid;
            parameters[1].Value = zpzw;
            parameters[2].Value = gztype;
            parameters[3].Value = zprs;
            parameters[4].Value = zpsex;
            parameters[5].Value = zpminyear;
            parameters[6].Value = zpmaxyear;
            parameters[7].Value = zpzy;
            parameters[8].Value = zpxl;
            parameters[9].Value = gzyear;
            parameters[10].Value = langid;
            parameters[11].Value = Language;
            parameters[12].Value = langlevel;
            parameters[13].Value = zpzz;
            parameters[14].Value = zphk;
            parameters[15].Value = zpfromid;
            parameters[16].Value = zpfrom;
            parameters[17].Value = zpday;
            parameters[18].Value = zpother;
            parameters[19].Value = zpman;
            parameters[20].Value = zpmobile;
            parameters[21].Value = zpemail;
            parameters[22].Value = qylxfs;
            parameters[23].Value = jobtitle;
            parameters[24].Value = Hunter;
            parameters[25].Value = qyname;
            parameters[26].Value = hunter_qyname;
            parameters[27].Value = hunter_qyname_beizhu;
            parameters[28].Value = CompanyTypeText;
            parameters[29].Value = TradeID;
            parameters[30].Value = TradeText;
            parameters[31].Value = jobMoney;
            parameters[32].Value = guimo;
            parameters[33].Value = fuli;
            parameters[34].Value = jobxl;
            parameters[35].Value = zwms;
            parameters[36].Value = bcsm;
            parameters[37].Value = ispast;
            parameters[38].Value = hiddle;
            parameters[39].Value = newjl;
            parameters[40].Value = urgent;
            parameters[41].Value = lookcount;
            parameters[42].Value = hot;
            parameters[43].Value = height;
            parameters[44].Value = bumen;
            parameters[45].Value = desp;
            parameters[46].Value = EducationTypeID;
            parameters[47].Value = ExperienceID;
            parameters[48].Value = SalaryTypeID;
            parameters[49].Value = uptime;
            parameters[50].Value = overtime;
            parameters[51].Value = addtime;
            // Reads the id property, so an object whose id was never set updates only rows with id
            // 0.
            parameters[52].Value = id;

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
        /// 删除一条数据
        /// </summary>
        public bool Delete(int id)
        {

            // Uses its id argument, not the id property, so it can remove any row whatever this
            // object holds. The object's properties stay as they were after the row is gone.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [Invite_Info] ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            // Returns true only when the helper reports at least one deleted row, so deleting an
            // id that is already gone returns false.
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

            // Fills this instance from the row with the given id and returns nothing. Loading into
            // an object that already held data leaves the old value in place wherever the new
            // row's numeric, bool or date column is NULL.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,zpzwid,zpzw,gztype,zprs,zpsex,zpminyear,zpmaxyear,zpzy,zpxl,gzyear,langid,Language,langlevel,zpzz,zphk,zpfromid,zpfrom,zpday,zpother,zpman,zpmobile,zpemail,qylxfs,jobtitle,Hunter,qyname,hunter_qyname,hunter_qyname_beizhu,CompanyTypeText,TradeID,TradeText,jobMoney,guimo,fuli,jobxl,zwms,bcsm,ispast,hiddle,newjl,urgent,lookcount,hot,height,bumen,desp,EducationTypeID,ExperienceID,SalaryTypeID,uptime,overtime,addtime ");
            strSql.Append(" FROM [Invite_Info] ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            // Only the first table of the returned DataSet is read.
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // With no matching row every property stays unchanged; if several rows came back, only
            // the first is used.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Every numeric and date column passes the same two tests. A SQL NULL arrives as
                // DBNull.Value, which is not null but prints as an empty string, so the second
                // test is the one that skips it and keeps the current value.
                if (ds.Tables[0].Rows[0]["id"] != null && ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    this.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["zpzwid"] != null)
                {
                    // String columns are tested only against null, and DBNull.Value is never null.
                    // So a NULL column becomes an empty string instead of being skipped; for
                    // example, a NULL zpzwid leaves this property as "".
                    this.zpzwid = ds.Tables[0].Rows[0]["zpzwid"].ToString();
                }
                if (ds.Tables[0].Rows[0]["zpzw"] != null)
                {
                    this.zpzw = ds.Tables[0].Rows[0]["zpzw"].ToString();
                }
                if (ds.Tables[0].Rows[0]["gztype"] != null && ds.Tables[0].Rows[0]["gztype"].ToString() != "")
                {
                    // int.Parse reads the column's text form: an integer column holding 12 prints
                    // "12" and parses back to 12.
                    this.gztype = int.Parse(ds.Tables[0].Rows[0]["gztype"].ToString());
                }
                if (ds.Tables[0].Rows[0]["zprs"] != null && ds.Tables[0].Rows[0]["zprs"].ToString() != "")
                {
                    this.zprs = int.Parse(ds.Tables[0].Rows[0]["zprs"].ToString());
                }
                if (ds.Tables[0].Rows[0]["zpsex"] != null)
                {
                    this.zpsex = ds.Tables[0].Rows[0]["zpsex"].ToString();
                }
                if (ds.Tables[0].Rows[0]["zpminyear"] != null && ds.Tables[0].Rows[0]["zpminyear"].ToString() != "")
                {
                    this.zpminyear = int.Parse(ds.Tables[0].Rows[0]["zpminyear"].ToString());
                }
                if (ds.Tables[0].Rows[0]["zpmaxyear"] != null && ds.Tables[0].Rows[0]["zpmaxyear"].ToString() != "")
                {
                    this.zpmaxyear = int.Parse(ds.Tables[0].Rows[0]["zpmaxyear"].ToString());
                }
                if (ds.Tables[0].Rows[0]["zpzy"] != null)
                {
                    this.zpzy = ds.Tables[0].Rows[0]["zpzy"].ToString();
                }
                if (ds.Tables[0].Rows[0]["zpxl"] != null && ds.Tables[0].Rows[0]["zpxl"].ToString() != "")
                {
                    this.zpxl = int.Parse(ds.Tables[0].Rows[0]["zpxl"].ToString());
                }
                if (ds.Tables[0].Rows[0]["gzyear"] != null && ds.Tables[0].Rows[0]["gzyear"].ToString() != "")
                {
                    this.gzyear = int.Parse(ds.Tables[0].Rows[0]["gzyear"].ToString());
                }
                if (ds.Tables[0].Rows[0]["langid"] != null)
                {
                    this.langid = ds.Tables[0].Rows[0]["langid"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Language"] != null)
                {
                    this.Language = ds.Tables[0].Rows[0]["Language"].ToString();
                }
                if (ds.Tables[0].Rows[0]["langlevel"] != null)
                {
                    this.langlevel = ds.Tables[0].Rows[0]["langlevel"].ToString();
                }
                if (ds.Tables[0].Rows[0]["zpzz"] != null && ds.Tables[0].Rows[0]["zpzz"].ToString() != "")
                {
                    this.zpzz = int.Parse(ds.Tables[0].Rows[0]["zpzz"].ToString());
                }
                if (ds.Tables[0].Rows[0]["zphk"] != null)
                {
                    this.zphk = ds.Tables[0].Rows[0]["zphk"].ToString();
                }
                if (ds.Tables[0].Rows[0]["zpfromid"] != null)
                {
                    this.zpfromid = ds.Tables[0].Rows[0]["zpfromid"].ToString();
                }
                if (ds.Tables[0].Rows[0]["zpfrom"] != null)
                {
                    this.zpfrom = ds.Tables[0].Rows[0]["zpfrom"].ToString();
                }
                if (ds.Tables[0].Rows[0]["zpday"] != null && ds.Tables[0].Rows[0]["zpday"].ToString() != "")
                {
                    this.zpday = int.Parse(ds.Tables[0].Rows[0]["zpday"].ToString());
                }
                if (ds.Tables[0].Rows[0]["zpother"] != null)
                {
                    this.zpother = ds.Tables[0].Rows[0]["zpother"].ToString();
                }
                if (ds.Tables[0].Rows[0]["zpman"] != null)
                {
                    this.zpman = ds.Tables[0].Rows[0]["zpman"].ToString();
                }
                if (ds.Tables[0].Rows[0]["zpmobile"] != null)
                {
                    this.zpmobile = ds.Tables[0].Rows[0]["zpmobile"].ToString();
                }
                if (ds.Tables[0].Rows[0]["zpemail"] != null)
                {
                    this.zpemail = ds.Tables[0].Rows[0]["zpemail"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qylxfs"] != null)
                {
                    this.qylxfs = ds.Tables[0].Rows[0]["qylxfs"].ToString();
                }
                if (ds.Tables[0].Rows[0]["jobtitle"] != null)
                {
                    this.jobtitle = ds.Tables[0].Rows[0]["jobtitle"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Hunter"] != null && ds.Tables[0].Rows[0]["Hunter"].ToString() != "")
                {
                    this.Hunter = int.Parse(ds.Tables[0].Rows[0]["Hunter"].ToString());
                }
                if (ds.Tables[0].Rows[0]["qyname"] != null)
                {
                    this.qyname = ds.Tables[0].Rows[0]["qyname"].ToString();
                }
                if (ds.Tables[0].Rows[0]["hunter_qyname"] != null)
                {
                    this.hunter_qyname = ds.Tables[0].Rows[0]["hunter_qyname"].ToString();
                }
                if (ds.Tables[0].Rows[0]["hunter_qyname_beizhu"] != null)
                {
                    this.hunter_qyname_beizhu = ds.Tables[0].Rows[0]["hunter_qyname_beizhu"].ToString();
                }
                if (ds.Tables[0].Rows[0]["CompanyTypeText"] != null)
                {
                    this.CompanyTypeText = ds.Tables[0].Rows[0]["CompanyTypeText"].ToString();
                }
                if (ds.Tables[0].Rows[0]["TradeID"] != null && ds.Tables[0].Rows[0]["TradeID"].ToString() != "")
                {
                    this.TradeID = int.Parse(ds.Tables[0].Rows[0]["TradeID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["TradeText"] != null)
                {
                    this.TradeText = ds.Tables[0].Rows[0]["TradeText"].ToString();
                }
                if (ds.Tables[0].Rows[0]["jobMoney"] != null)
                {
                    this.jobMoney = ds.Tables[0].Rows[0]["jobMoney"].ToString();
                }
                if (ds.Tables[0].Rows[0]["guimo"] != null)
                {
                    this.guimo = ds.Tables[0].Rows[0]["guimo"].ToString();
                }
                if (ds.Tables[0].Rows[0]["fuli"] != null)
                {
                    this.fuli = ds.Tables[0].Rows[0]["fuli"].ToString();
                }
                if (ds.Tables[0].Rows[0]["jobxl"] != null)
                {
                    this.jobxl = ds.Tables[0].Rows[0]["jobxl"].ToString();
                }
                if (ds.Tables[0].Rows[0]["zwms"] != null)
                {
                    this.zwms = ds.Tables[0].Rows[0]["zwms"].ToString();
                }
                if (ds.Tables[0].Rows[0]["bcsm"] != null)
                {
                    this.bcsm = ds.Tables[0].Rows[0]["bcsm"].ToString();
                }
                if (ds.Tables[0].Rows[0]["ispast"] != null && ds.Tables[0].Rows[0]["ispast"].ToString() != "")
                {
                    this.ispast = int.Parse(ds.Tables[0].Rows[0]["ispast"].ToString());
                }
                if (ds.Tables[0].Rows[0]["hiddle"] != null && ds.Tables[0].Rows[0]["hiddle"].ToString() != "")
                {
                    this.hiddle = int.Parse(ds.Tables[0].Rows[0]["hiddle"].ToString());
                }
                if (ds.Tables[0].Rows[0]["newjl"] != null && ds.Tables[0].Rows[0]["newjl"].ToString() != "")
                {
                    // A Bit column prints as "True" or "False", and lower-casing turns "True" into
                    // a match for "true". The "1" test covers a value stored as a number, and any
                    // other non-empty text sets false.
                    if ((ds.Tables[0].Rows[0]["newjl"].ToString() == "1") || (ds.Tables[0].Rows[0]["newjl"].ToString().ToLower() == "true"))
                    {
                        this.newjl = true;
                    }
                    else
                    {
                        this.newjl = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["urgent"] != null && ds.Tables[0].Rows[0]["urgent"].ToString() != "")
                {
                    this.urgent = int.Parse(ds.Tables[0].Rows[0]["urgent"].ToString());
                }
                if (ds.Tables[0].Rows[0]["lookcount"] != null && ds.Tables[0].Rows[0]["lookcount"].ToString() != "")
                {
                    this.lookcount = int.Parse(ds.Tables[0].Rows[0]["lookcount"].ToString());
                }
                if (ds.Tables[0].Rows[0]["hot"] != null && ds.Tables[0].Rows[0]["hot"].ToString() != "")
                {
                    this.hot = int.Parse(ds.Tables[0].Rows[0]["hot"].ToString());
                }
                if (ds.Tables[0].Rows[0]["height"] != null && ds.Tables[0].Rows[0]["height"].ToString() != "")
                {
                    this.height = int.Parse(ds.Tables[0].Rows[0]["height"].ToString());
                }
                if (ds.Tables[0].Rows[0]["bumen"] != null)
                {
                    this.bumen = ds.Tables[0].Rows[0]["bumen"].ToString();
                }
                if (ds.Tables[0].Rows[0]["desp"] != null)
                {
                    this.desp = ds.Tables[0].Rows[0]["desp"].ToString();
                }
                if (ds.Tables[0].Rows[0]["EducationTypeID"] != null && ds.Tables[0].Rows[0]["EducationTypeID"].ToString() != "")
                {
                    this.EducationTypeID = int.Parse(ds.Tables[0].Rows[0]["EducationTypeID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ExperienceID"] != null && ds.Tables[0].Rows[0]["ExperienceID"].ToString() != "")
                {
                    this.ExperienceID = int.Parse(ds.Tables[0].Rows[0]["ExperienceID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["SalaryTypeID"] != null && ds.Tables[0].Rows[0]["SalaryTypeID"].ToString() != "")
                {
                    this.SalaryTypeID = int.Parse(ds.Tables[0].Rows[0]["SalaryTypeID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["uptime"] != null && ds.Tables[0].Rows[0]["uptime"].ToString() != "")
                {
                    // DateTime.Parse reads the text that ToString produced from the column value,
                    // and both use the current culture's date format.
                    this.uptime = DateTime.Parse(ds.Tables[0].Rows[0]["uptime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["overtime"] != null && ds.Tables[0].Rows[0]["overtime"].ToString() != "")
                {
                    this.overtime = DateTime.Parse(ds.Tables[0].Rows[0]["overtime"].ToString());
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
        public DataSet GetList(string strWhere,int count=0)
        {
            // Returns every column of the table, optionally limited by a where clause and a row
            // cap. strWhere is appended to the SQL text exactly as given, so it must be a complete
            // condition in SQL syntax.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // Only a positive count adds a top clause: count 20 produces "select top 20  * ...",
            // while 0 or a negative value returns every matching row. With no order by, SQL Server
            // does not define which rows top picks.
            if (count > 0)
            {
                strSql.Append("top " + count + " ");
            }
            strSql.Append(" * ");
            strSql.Append(" FROM [Invite_Info] ");
            // strWhere must not be null, because Trim is called on it. An empty or all-space
            // string leaves out the where keyword entirely.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Runs the assembled text with no parameters and hands back the helper's DataSet
            // unchanged.
            return DbHelperSQL.Query(strSql.ToString());
        }


        #region web代码
        /// <summary>
        /// 关闭该猎头职位的接收在线简历
        /// </summary>
        public bool Update_Urgent(int id)
        {
            // Sets newjl to 0 on every row whose Hunter column equals the argument, leaving urgent
            // and all other columns as they are. The argument is matched against Hunter, not
            // against the id column.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Invite_Info] set ");
            strSql.Append("newjl=0 ");
            strSql.Append(" where Hunter=@id ");
            // Built from the int value alone, so ADO.NET infers an Int parameter type from the
            // value's CLR type.
            SqlParameter[] parameters =
            {
                new SqlParameter("@id", id)
            };

            // Gives true when at least one row matched, including rows whose newjl was already 0,
            // since the update counts every row it matched.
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
        #endregion

        /// <summary>
        /// Counts the rows of invite_info with a non-null id, using BrivaNor.Code.DbHelper instead
        /// of DbHelperSQL. The scalar is unboxed straight to Int32, which matches the int type that
        /// count returns.
        /// </summary>
        public int invite_Count()
        {
            int returnVal = 0;
            try
            {
                returnVal = (Int32)BrivaNor.Code.DbHelper.ExecuteScalar(CommandType.Text, "select count(id) from invite_info", null);
            }
            catch (Exception)
            {
                throw;
            	
            }
            return returnVal;
       
        }
        #endregion  BasicMethod
        #region 后台管理
        /// <summary>
        /// 将逗号分隔的ID列表规范为只含整数的列表
        /// </summary>
        private static string SafeIdList(string id)
        {
            // Rebuilds a comma-separated id list from only the pieces int.TryParse accepts, so the
            // result holds nothing but integers and commas and can go inside an in (...) list. For
            // example, "3, x,07,,-2" gives "3,7,-2": " x" and the empty piece are dropped, "07"
            // becomes 7 and the minus sign stays.
            StringBuilder list = new StringBuilder();
            // A null argument is treated as an empty string, which splits into one empty piece and
            // so yields an empty result.
            foreach (string part in (id ?? "").Split(','))
            {
                int value;
                // Pieces outside the int range, such as "99999999999", fail TryParse and are
                // dropped like any other non-number. Duplicates are kept, and an in list accepts
                // repeated values.
                if (int.TryParse(part.Trim(), out value))
                {
                    // The separator is added only when a value is already present, so the list
                    // never has a leading, trailing or doubled comma, even when pieces are
                    // skipped.
                    if (list.Length > 0) list.Append(",");
                    list.Append(value);
                }
            }
            return list.ToString();
        }
        /// <summary>
        /// 批量删除职位信息
        /// </summary>
        public static int delSelect(string id)
        {
            // Removes every row whose id is in the filtered list and returns the count the helper
            // reports. It is static and acts only on the database, not on any loaded object.
            string ids = SafeIdList(id);
            // When no piece parses, the method returns 0 without running any SQL, because an empty
            // in () list is not valid SQL.
            if (ids == "") return 0;
            return DbHelperSQL.ExecuteSql("delete from invite_info where id in (" + ids + ")");
        }
        /// <summary>
        /// 批量停用职位信息
        /// </summary>
        public static int stopSelect(string id)
        {
            // Sets the listed rows to the -3 code from Enum.ispast, whatever their current ispast
            // value, and returns the affected-row count. Ids with no matching row simply match
            // nothing.
            string ids = SafeIdList(id);
            if (ids == "") return 0;
            // The enum member is cast to int and concatenated, so the SQL text contains the
            // literal -3.
            return DbHelperSQL.ExecuteSql("update invite_info set ispast=" + (int)Enum.ispast.已暂停职位 + " where id in (" + ids + ")");
        }
        /// <summary>
        /// 刷新职位时间
        /// </summary>
        public static int reloadSelect(string id)
        {
            // Stamps the listed rows' uptime with the database server's current time rather than
            // the application's clock.
            string ids = SafeIdList(id);
            if (ids == "") return 0;
            // The overtime test skips rows that are past their overtime, and a NULL overtime fails
            // it too, so the count can be lower than the number of ids. For ids "5,6" where only
            // row 6 is past its overtime, only row 5 changes and the method returns 1.
            return DbHelperSQL.ExecuteSql("update invite_info set uptime=getdate() where id in (" + ids + ") and overtime>getdate()");
        }
        #endregion
        }
}
