/*
 * Person_Class keeps one job seeker's Person_Basemeans row in settable properties that start at
 * fixed default values. GetModel fills them by pname. Add and AddEasy insert from them, and Update
 * writes every column back to the row chosen by id, so an instance should be loaded, or have its
 * id set, before Update. The static members work apart from any instance: a mobile-number lookup,
 * a profile-completeness check, a credential check against Person_Login, two emails built from
 * templates, two category expanders that go from a WillJob entry through JobTree or FromTree, and
 * an age calculation.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;

namespace BrivaNor.Code
{
    public partial class Person_Class
    {
        #region 缓存信息

        /// <summary>
        /// Row key. It stays 0 until GetModel finds a row or a caller sets it, and Update uses it
        /// as the only WHERE condition.
        /// </summary>
        private int _id;
        public int id
        {
            get { return _id ; }
            set { _id = value; }
        }
        private string _pname;
        public string pname
        {
            get { return _pname; }
            set { _pname = value; }
        }
        private string _realname;
        public string realname
        {
            get { return _realname; }
            set { _realname = value; }
        }
        /// <summary>
        /// The initializer values from here down are repeated in GetModel's not-found branch, so a
        /// changed default has to be changed in both places or reused instances will disagree with
        /// fresh ones.
        /// </summary>
        private string _sex = "男";
        public string Sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        private string _year = "";
        public string Year
        {
            get { return _year; }
            set { _year = value; }
        }
        private string _job = "待业";
        public string Job
        {
            get { return _job; }
            set { _job = value; }
        }
        private string _huji = "";
        public string huji
        {
            get { return _huji; }
            set { _huji = value; }
        }
        private string _xianjudi = "";
        public string xianjudi
        {
            get { return _xianjudi; }
            set { _xianjudi = value; }
        }
        /// <summary>
        /// Default identity code of 18 zero characters, sent to the database unchanged if the
        /// caller never sets it.
        /// </summary>
        private string _idcode = "000000000000000000";
        public string Idcode
        {
            get { return _idcode; }
            set { _idcode = value; }
        }
        private string _race = "汉";
        public string Race
        {
            get { return _race; }
            set { _race = value; }
        }
        private string _polity = "";
        public string Polity
        {
            get { return _polity; }
            set { _polity = value; }
        }
        /// <summary>
        /// Default picture file name. A loaded row with a NULL picture comes back as "" rather than
        /// this name, because GetModel copies DBNull as an empty string.
        /// </summary>
        private string _picture = "nohead.jpg";
        public string picture
        {
            get { return _picture; }
            set { _picture = value; }
        }
        private string _study = "";
        public string study
        {
            get { return _study; }
            set { _study = value; }
        }
        private string _studylevel = "";
        public string studylevel
        {
            get { return _studylevel; }
            set { _studylevel = value; }
        }
        private string _lang = "";
        public string lang
        {
            get { return _lang; }
            set { _lang = value; }
        }
        private string _langid = "";
        public string langid
        {
            get { return _langid; }
            set { _langid = value; }
        }
        private string _langlevel = "";
        public string langlevel
        {
            get { return _langlevel; }
            set { _langlevel = value; }
        }
        private string _school = "";
        public string school
        {
            get { return _school; }
            set { _school = value; }
        }
        private string _studyhis = "";
        public string studyhis
        {
            get { return _studyhis; }
            set { _studyhis = value; }
        }
        private string _nengli = "";
        public string nengli
        {
            get { return _nengli; }
            set { _nengli = value; }
        }
        private string _worktime = "";
        public string worktime
        {
            get { return _worktime; }
            set { _worktime = value; }
        }
        private string _workhis = "";
        public string workhis
        {
            get { return _workhis; }
            set { _workhis = value; }
        }
        private string _personintro = "";
        public string personintro
        {
            get { return _personintro; }
            set { _personintro = value; }
        }
        private string _address = "";
        public string address
        {
            get { return _address; }
            set { _address = value; }
        }
        private string _zip = "";
        public string zip
        {
            get { return _zip; }
            set { _zip = value; }
        }
        private string _tel = "";
        public string tel
        {
            get { return _tel; }
            set { _tel = value; }
        }
        private string _mobile = "";
        public string mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }
        private string _oicq = "";
        public string oicq
        {
            get { return _oicq; }
            set { _oicq = value; }
        }
        private string _email = "";
        public string email
        {
            get { return _email; }
            set { _email = value; }
        }
        /// <summary>
        /// Captured as a current-culture string when the instance is created, not when Add runs. A
        /// long-lived instance therefore stores its creation time.
        /// </summary>
        private string _addtime= DateTime.Now.ToString();
        public string addtime
        {
            get { return _addtime; }
            set { _addtime = value; }
        }
        /// <summary>
        /// Nullable, but GetModel only assigns it when the column text is non-empty. A NULL column
        /// therefore leaves whatever value the instance already had, which is 0 on a fresh object.
        /// </summary>
        private int? _lookcount = 0;
        public int? lookcount
        {
            get { return _lookcount; }
            set { _lookcount = value; }
        }
        private string _status = "普通";
        public string status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Same rule as lookcount: a NULL templatenum column leaves the current value, 0 by
        /// default.
        /// </summary>
        private int? _templatenum = 0;
        public int? templatenum
        {
            get { return _templatenum; }
            set { _templatenum = value; }
        }       
        /// <summary>
        /// Comma-separated list of tokens stored as one VarChar(50) value; the default holds two
        /// tokens.
        /// </summary>
        private string _showordisable="s_lxdh,s_email";
        public string ShowOrDisable
        {
            get { return _showordisable; }
            set { _showordisable = value; }
        }

        #endregion
        #region 方法
        
        private static string sql;
        /// <summary>
        /// 求职者基本信息
        /// </summary>
        /// <param name="_pname">求职者用户名</param>
        public void GetModel(string _pname)
        {
            // Parameterized select of every column used by the properties, keyed on pname.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,pname,realname,Sex,Year,Job,huji,xianjudi,Idcode,Race,Polity,picture,study,studylevel,lang,langid,langlevel,school,studyhis,nengli,worktime,workhis,personintro,address,zip,tel,mobile,oicq,email,addtime,lookcount,status,templatenum,ShowOrDisable ");
            strSql.Append(" FROM Person_Basemeans ");
            strSql.Append(" where pname=@_pname ");
            SqlParameter[] parameters = {					
					
					new SqlParameter("@_pname", SqlDbType.VarChar,50)};
            parameters[0].Value = _pname;
           
            // The returned table is reached through its owning DataSet's first table, so the table
            // has to belong to a DataSet for the indexing below to work.
            DataSet ds = DbHelper.ExecuteTable(CommandType.Text, strSql.ToString(), parameters).DataSet;
            // Only the first returned row is read. If several rows share a pname, the rest are
            // ignored.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // DBNull.ToString() is "", so this guard skips int.Parse for a NULL id. A
                // non-numeric value would still throw.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                // String columns are copied with ToString(), so a NULL column becomes "" here. It
                // does not fall back to the property's initializer default.
                pname = ds.Tables[0].Rows[0]["pname"].ToString();
                realname = ds.Tables[0].Rows[0]["realname"].ToString();
                Sex = ds.Tables[0].Rows[0]["Sex"].ToString();
                Year = ds.Tables[0].Rows[0]["Year"].ToString();
                Job = ds.Tables[0].Rows[0]["Job"].ToString();
                huji = ds.Tables[0].Rows[0]["huji"].ToString();
                xianjudi = ds.Tables[0].Rows[0]["xianjudi"].ToString();
                Idcode = ds.Tables[0].Rows[0]["Idcode"].ToString();
                Race = ds.Tables[0].Rows[0]["Race"].ToString();
                Polity = ds.Tables[0].Rows[0]["Polity"].ToString();
                picture = ds.Tables[0].Rows[0]["picture"].ToString();
                study = ds.Tables[0].Rows[0]["study"].ToString();
                studylevel = ds.Tables[0].Rows[0]["studylevel"].ToString();
                lang = ds.Tables[0].Rows[0]["lang"].ToString();
                langid = ds.Tables[0].Rows[0]["langid"].ToString();
                langlevel = ds.Tables[0].Rows[0]["langlevel"].ToString();
                school = ds.Tables[0].Rows[0]["school"].ToString();
                studyhis = ds.Tables[0].Rows[0]["studyhis"].ToString();
                nengli = ds.Tables[0].Rows[0]["nengli"].ToString();
                worktime = ds.Tables[0].Rows[0]["worktime"].ToString();
                workhis = ds.Tables[0].Rows[0]["workhis"].ToString();
                personintro = ds.Tables[0].Rows[0]["personintro"].ToString();
                address = ds.Tables[0].Rows[0]["address"].ToString();
                zip = ds.Tables[0].Rows[0]["zip"].ToString();
                tel = ds.Tables[0].Rows[0]["tel"].ToString();
                mobile = ds.Tables[0].Rows[0]["mobile"].ToString();
                oicq = ds.Tables[0].Rows[0]["oicq"].ToString();
                email = ds.Tables[0].Rows[0]["email"].ToString();
                addtime = ds.Tables[0].Rows[0]["addtime"].ToString();
                // The empty-string check keeps int.Parse from failing on a NULL lookcount. The
                // property keeps its previous value in that case.
                if (ds.Tables[0].Rows[0]["lookcount"].ToString() != "")
                {
                    lookcount =int.Parse(ds.Tables[0].Rows[0]["lookcount"].ToString());
                }
                status = ds.Tables[0].Rows[0]["status"].ToString();
                if (ds.Tables[0].Rows[0]["templatenum"].ToString() != "")
                {
                    templatenum =int.Parse(ds.Tables[0].Rows[0]["templatenum"].ToString());
                }
                ShowOrDisable = ds.Tables[0].Rows[0]["ShowOrDisable"].ToString();
            }
            else
            {
                // When no row matches, every property is reset to its initializer value so a
                // reused instance does not keep the last loaded profile. pname and realname become
                // null, as on a new object, and addtime is stamped with the current time.
                id = 0;
                pname = null;
                realname = null;
                Sex = "男";
                Year = "";
                Job = "待业";
                huji = "";
                xianjudi = "";
                Idcode = "000000000000000000";
                Race = "汉";
                Polity = "";
                picture = "nohead.jpg";
                study = "";
                studylevel = "";
                lang = "";
                langid = "";
                langlevel = "";
                school = "";
                studyhis = "";
                nengli = "";
                worktime = "";
                workhis = "";
                personintro = "";
                address = "";
                zip = "";
                tel = "";
                mobile = "";
                oicq = "";
                email = "";
                addtime = DateTime.Now.ToString();
                lookcount = 0;
                status = "普通";
                templatenum = 0;
                ShowOrDisable = "s_lxdh,s_email";
            }
        }
        /// <summary>
        /// 求职者 Person_Basemeans基本信息增加方法
        /// </summary>
        /// <returns></returns>
        public int Add()
        {
            // Inserts every column except id from the current property values. The same batch then
            // selects @@IDENTITY so the new row's key comes back in one round trip.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Person_Basemeans(");
            strSql.Append("pname,realname,Sex,Year,Job,huji,xianjudi,Idcode,Race,Polity,picture,study,studylevel,lang,langid,langlevel,school,studyhis,nengli,worktime,workhis,personintro,address,zip,tel,mobile,oicq,email,addtime,lookcount,status,templatenum,ShowOrDisable)");
            strSql.Append(" values (");
            strSql.Append("@pname,@realname,@Sex,@Year,@Job,@huji,@xianjudi,@Idcode,@Race,@Polity,@picture,@study,@studylevel,@lang,@langid,@langlevel,@school,@studyhis,@nengli,@worktime,@workhis,@personintro,@address,@zip,@tel,@mobile,@oicq,@email,@addtime,@lookcount,@status,@templatenum,@ShowOrDisable)");
            strSql.Append(";select @@IDENTITY");
            // The parameter order has to match the index assignments below. The four long
            // free-text fields use SqlDbType.Text, and everything else is declared VarChar(50) or
            // Int.
            SqlParameter[] parameters = {
					new SqlParameter("@pname", SqlDbType.VarChar,50),
					new SqlParameter("@realname", SqlDbType.VarChar,50),
					new SqlParameter("@Sex", SqlDbType.VarChar,50),
					new SqlParameter("@Year", SqlDbType.VarChar,50),
					new SqlParameter("@Job", SqlDbType.VarChar,50),
					new SqlParameter("@huji", SqlDbType.VarChar,50),
					new SqlParameter("@xianjudi", SqlDbType.VarChar,50),
					new SqlParameter("@Idcode", SqlDbType.VarChar,50),
					new SqlParameter("@Race", SqlDbType.VarChar,50),
					new SqlParameter("@Polity", SqlDbType.VarChar,50),
					new SqlParameter("@picture", SqlDbType.VarChar,50),
					new SqlParameter("@study", SqlDbType.VarChar,50),
					new SqlParameter("@studylevel", SqlDbType.VarChar,50),
					new SqlParameter("@lang", SqlDbType.VarChar,50),
					new SqlParameter("@langid", SqlDbType.VarChar,50),
					new SqlParameter("@langlevel", SqlDbType.VarChar,50),
					new SqlParameter("@school", SqlDbType.VarChar,50),
					new SqlParameter("@studyhis", SqlDbType.Text),
					new SqlParameter("@nengli", SqlDbType.Text),
					new SqlParameter("@worktime", SqlDbType.VarChar,50),
					new SqlParameter("@workhis", SqlDbType.Text),
					new SqlParameter("@personintro", SqlDbType.Text),
					new SqlParameter("@address", SqlDbType.VarChar,50),
					new SqlParameter("@zip", SqlDbType.VarChar,50),
					new SqlParameter("@tel", SqlDbType.VarChar,50),
					new SqlParameter("@mobile", SqlDbType.VarChar,50),
					new SqlParameter("@oicq", SqlDbType.VarChar,50),
					new SqlParameter("@email", SqlDbType.VarChar,50),
					new SqlParameter("@addtime", SqlDbType.VarChar,50),
					new SqlParameter("@lookcount", SqlDbType.Int,4),
					new SqlParameter("@status", SqlDbType.VarChar,50),
					new SqlParameter("@templatenum", SqlDbType.Int,4),
                    new SqlParameter("@ShowOrDisable", SqlDbType.VarChar,50)};
            // Each index matches the array position above. Adding a column means editing the
            // column list, the values list, the parameter array and this block together.
            parameters[0].Value = pname;
            parameters[1].Value = realname;
            parameters[2].Value = Sex;
            parameters[3].Value = Year;
            parameters[4].Value = Job;
            parameters[5].Value = huji;
            parameters[6].Value = xianjudi;
            parameters[7].Value = Idcode;
            parameters[8].Value = Race;
            parameters[9].Value = Polity;
            parameters[10].Value = picture;
            parameters[11].Value = study;
            parameters[12].Value = studylevel;
            parameters[13].Value = lang;
            parameters[14].Value = langid;
            parameters[15].Value = langlevel;
            parameters[16].Value = school;
            parameters[17].Value = studyhis;
            parameters[18].Value = nengli;
            parameters[19].Value = worktime;
            parameters[20].Value = workhis;
            parameters[21].Value = personintro;
            parameters[22].Value = address;
            parameters[23].Value = zip;
            parameters[24].Value = tel;
            parameters[25].Value = mobile;
            parameters[26].Value = oicq;
            parameters[27].Value = email;
            parameters[28].Value = addtime;
            parameters[29].Value = lookcount;
            parameters[30].Value = status;
            parameters[31].Value = templatenum;
            parameters[32].Value = ShowOrDisable;

            // The first cell of the first result row holds the @@IDENTITY value produced by the
            // insert.
            object obj = DbHelper.ExecuteTable(CommandType.Text, strSql.ToString(), parameters).Rows[0][0];
            // A null cell gives 1. Otherwise the identity is converted to int, so a new row with
            // key 42 returns 42.
            if (obj == null)
            {
                return 1;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 求职者快速注册用此方法
        /// </summary>
        /// <returns></returns>
        public int AddEasy()
        {
            // Quick registration: only pname, email, addtime, lookcount, status, templatenum and
            // showordisable are inserted, and every other column is left to what the table itself
            // supplies. GetModel later reads any NULLs among them as "".
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Person_Basemeans(");
            strSql.Append("pname,email,addtime,lookcount,status,templatenum,showordisable)");
            strSql.Append(" values (");
            strSql.Append("@pname,@email,@addtime,@lookcount,@status,@templatenum,@showordisable)");
            SqlParameter[] parameters = {
					new SqlParameter("@pname", SqlDbType.VarChar,50),	
                    new SqlParameter("@email", SqlDbType.VarChar,50),
					new SqlParameter("@addtime", SqlDbType.VarChar,50),
					new SqlParameter("@lookcount", SqlDbType.Int,4),
					new SqlParameter("@status", SqlDbType.VarChar,50),
					new SqlParameter("@templatenum", SqlDbType.Int,4),
                    new SqlParameter("@showordisable", SqlDbType.VarChar,50)};
            parameters[0].Value = pname;
            parameters[1].Value = email;
            parameters[2].Value = addtime;
            parameters[3].Value = lookcount;
            parameters[4].Value = status;
            parameters[5].Value = templatenum;
            parameters[6].Value = ShowOrDisable;

            // There is no identity select in this batch, so the return value is whatever
            // DbHelper.ExecuteNonQuery returns, converted to int. It is not the new row's key.
            object obj = DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
            if (obj == null)
            {
                return 1;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// 手机号是否被注册过
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        public static  bool existsMobiel(string mobile)
        {
            // Returns true when at least one Person_Basemeans row has exactly this mobile value,
            // and false when none does.
            string sql = "select * from [Person_Basemeans] where mobile=@mobile";
            // The parameter is built from name and value only, so its SQL type is inferred from
            // the .NET string.
            SqlParameter para = new SqlParameter("@mobile", mobile);
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, para);
            if (dt.Rows.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 检查信息完善程度，只要是空都为FLASE信息不完善
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static bool Exists_Base_IsPast(string pname)
        {
            // Loads the profile by pname and checks nine columns in a fixed order. A missing row,
            // or an empty or NULL value in any of them, returns false. For example, a row complete
            // except for workhis fails at the workhis check. Columns outside these nine, such as
            // email or tel, do not affect the result.
            string sql = "select * from [Person_Basemeans] where pname=@pname";
            SqlParameter para = new SqlParameter("@pname", pname);
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, para);
            if (dt.Rows.Count > 0)
            {
                if (String.IsNullOrEmpty(dt.Rows[0]["realname"].ToString()))
                    return false;
                if (String.IsNullOrEmpty(dt.Rows[0]["nengli"].ToString()))
                    return false;
                if (String.IsNullOrEmpty(dt.Rows[0]["Year"].ToString()))
                    return false;
                if (String.IsNullOrEmpty(dt.Rows[0]["huji"].ToString()))
                    return false;
                if (String.IsNullOrEmpty(dt.Rows[0]["studyhis"].ToString()))
                    return false;
                if (String.IsNullOrEmpty(dt.Rows[0]["address"].ToString()))
                    return false;
                if (String.IsNullOrEmpty(dt.Rows[0]["mobile"].ToString()))
                    return false;
                if (String.IsNullOrEmpty(dt.Rows[0]["workhis"].ToString()))
                    return false;
                if (String.IsNullOrEmpty(dt.Rows[0]["personintro"].ToString()))
                    return false;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新求职者
        /// </summary>
        public void Update()
        {
            // Overwrites all 33 data columns of the row whose id equals the id property. Unset
            // properties go in with their defaults: an instance created with new, given an id, and
            // given only realname would reset lookcount to 0 and picture to the default name. Load
            // with GetModel first to keep the existing values.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Person_Basemeans set ");
            strSql.Append("pname=@pname,");
            strSql.Append("realname=@realname,");
            strSql.Append("Sex=@Sex,");
            strSql.Append("Year=@Year,");
            strSql.Append("Job=@Job,");
            strSql.Append("huji=@huji,");
            strSql.Append("xianjudi=@xianjudi,");
            strSql.Append("Idcode=@Idcode,");
            strSql.Append("Race=@Race,");
            strSql.Append("Polity=@Polity,");
            strSql.Append("picture=@picture,");
            strSql.Append("study=@study,");
            strSql.Append("studylevel=@studylevel,");
            strSql.Append("lang=@lang,");
            strSql.Append("langid=@langid,");
            strSql.Append("langlevel=@langlevel,");
            strSql.Append("school=@school,");
            strSql.Append("studyhis=@studyhis,");
            strSql.Append("nengli=@nengli,");
            strSql.Append("worktime=@worktime,");
            strSql.Append("workhis=@workhis,");
            strSql.Append("personintro=@personintro,");
            strSql.Append("address=@address,");
            strSql.Append("zip=@zip,");
            strSql.Append("tel=@tel,");
            strSql.Append("mobile=@mobile,");
            strSql.Append("oicq=@oicq,");
            strSql.Append("email=@email,");
            strSql.Append("addtime=@addtime,");
            strSql.Append("lookcount=@lookcount,");
            strSql.Append("status=@status,");
            strSql.Append("templatenum=@templatenum,");
            strSql.Append("ShowOrDisable=@ShowOrDisable");
            // With id still 0, no row changes unless one has id 0.
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@pname", SqlDbType.VarChar,50),
					new SqlParameter("@realname", SqlDbType.VarChar,50),
					new SqlParameter("@Sex", SqlDbType.VarChar,50),
					new SqlParameter("@Year", SqlDbType.VarChar,50),
					new SqlParameter("@Job", SqlDbType.VarChar,50),
					new SqlParameter("@huji", SqlDbType.VarChar,50),
					new SqlParameter("@xianjudi", SqlDbType.VarChar,50),
					new SqlParameter("@Idcode", SqlDbType.VarChar,50),
					new SqlParameter("@Race", SqlDbType.VarChar,50),
					new SqlParameter("@Polity", SqlDbType.VarChar,50),
					new SqlParameter("@picture", SqlDbType.VarChar,50),
					new SqlParameter("@study", SqlDbType.VarChar,50),
					new SqlParameter("@studylevel", SqlDbType.VarChar,50),
					new SqlParameter("@lang", SqlDbType.VarChar,50),
					new SqlParameter("@langid", SqlDbType.VarChar,50),
					new SqlParameter("@langlevel", SqlDbType.VarChar,50),
					new SqlParameter("@school", SqlDbType.VarChar,50),
					new SqlParameter("@studyhis", SqlDbType.Text),
					new SqlParameter("@nengli", SqlDbType.Text),
					new SqlParameter("@worktime", SqlDbType.VarChar,50),
					new SqlParameter("@workhis", SqlDbType.Text),
					new SqlParameter("@personintro", SqlDbType.Text),
					new SqlParameter("@address", SqlDbType.VarChar,50),
					new SqlParameter("@zip", SqlDbType.VarChar,50),
					new SqlParameter("@tel", SqlDbType.VarChar,50),
					new SqlParameter("@mobile", SqlDbType.VarChar,50),
					new SqlParameter("@oicq", SqlDbType.VarChar,50),
					new SqlParameter("@email", SqlDbType.VarChar,50),
					new SqlParameter("@addtime", SqlDbType.VarChar,50),
					new SqlParameter("@lookcount", SqlDbType.Int,4),
					new SqlParameter("@status", SqlDbType.VarChar,50),
					new SqlParameter("@templatenum", SqlDbType.Int,4),
                    new SqlParameter("@ShowOrDisable", SqlDbType.VarChar,50),
					new SqlParameter("@id", SqlDbType.Int,4)};
            parameters[0].Value = pname;
            parameters[1].Value = realname;
            parameters[2].Value = Sex;
            parameters[3].Value = Year;
            parameters[4].Value = Job;
            parameters[5].Value = huji;
            parameters[6].Value = xianjudi;
            parameters[7].Value = Idcode;
            parameters[8].Value = Race;
            parameters[9].Value = Polity;
            parameters[10].Value = picture;
            parameters[11].Value = study;
            parameters[12].Value = studylevel;
            parameters[13].Value = lang;
            parameters[14].Value = langid;
            parameters[15].Value = langlevel;
            parameters[16].Value = school;
            parameters[17].Value = studyhis;
            parameters[18].Value = nengli;
            parameters[19].Value = worktime;
            parameters[20].Value = workhis;
            parameters[21].Value = personintro;
            parameters[22].Value = address;
            parameters[23].Value = zip;
            parameters[24].Value = tel;
            parameters[25].Value = mobile;
            parameters[26].Value = oicq;
            parameters[27].Value = email;
            parameters[28].Value = addtime;
            parameters[29].Value = lookcount;
            parameters[30].Value = status;
            parameters[31].Value = templatenum;
            parameters[32].Value = ShowOrDisable;
            // The key parameter is last in the array, matching @id in the WHERE clause.
            parameters[33].Value = id;

            DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
        }

        #endregion
        #region 登录操作

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="_name"></param>
        /// <param name="_pwd"></param>
        /// <returns></returns>
        public static bool login(string _name, string _pwd)
        {
            // True when any Person_Login row has this username and userpwd as passed. The
            // comparison runs in SQL, so case sensitivity follows the columns' collation.
            string sql = "select * from [Person_Login] where username = @LogName and userpwd = @Pwd";
            bool ok;
            SqlDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sql,
                       new SqlParameter("@LogName", _name), new SqlParameter("@Pwd", _pwd));
            // A single Read decides the result. Further matching rows are not read.
            if (dr.Read())
                ok = true;
            else
                ok = false;
            // The reader is closed before the result is returned, after the first Read has already
            // decided it.
            dr.Close();
            return ok;

        }

        #endregion
        #region
        /// <summary>
        /// 注册到个人账户后发送信息
        /// </summary>
        /// <param name="_userName"></param>
        /// <param name="_logName"></param>
        /// <param name="_pwd"></param>
        /// <param name="_logque"></param>
        /// <param name="_logans"></param>
        /// <param name="_PageName"></param>
        /// <param name="_PageUrl"></param>
        /// <param name="_send"></param>
        /// <returns></returns>
        public static bool Reg_SendEmail(string _userName, string _logName, string _pwd, string _logque, string _logans, object _PageName, object _PageUrl, string _send)
        {
            // Builds the registration email from the Emailtext_P template on a new EmailConfig,
            // replacing the {PageName}, {PageUrl}, {User}, {Pass}, {wt}, {dn} and {time}
            // placeholders in turn.
            BrivaNor.BLL.Email.EmailConfig confEmail = new BrivaNor.BLL.Email.EmailConfig();
            confEmail.Title = _userName + "您好，欢迎您在" + _PageName + "的账号信息。";
            string body = confEmail.Emailtext_P;
            // The explicit cast needs _PageName and _PageUrl to be strings or null. Any other type
            // throws InvalidCastException.
            body = body.Replace("{PageName}", (string)_PageName);
            body = body.Replace("{PageUrl}", (string)_PageUrl);
            body = body.Replace("{User}", _logName);
            body = body.Replace("{Pass}", _pwd);
            body = body.Replace("{wt}", _logque);
            body = body.Replace("{dn}", _logans);
            body = body.Replace("{time}", DateTime.Now.ToString());
            confEmail.Body = body;
            // Success means sendEmail returned a non-empty string. null or "" from that call gives
            // false.
            if (!String.IsNullOrEmpty(confEmail.sendEmail(_send)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 个人收到邮件
        /// </summary>
        /// <param name="_pname"></param>
        /// <param name="_zpzw"></param>
        /// <param name="_Pagetitle"></param>
        /// <param name="_Pageurl"></param>
        /// <param name="_send"></param>
        /// <returns></returns>
        public static bool Send_PersonEmail(string _pname, string _zpzw, string _Pagetitle, string _Pageurl, string _send)
        {
            // LoadXML is called before the template and title are used, so the template is read
            // after the configuration has been loaded.
            BrivaNor.BLL.Email.EmailConfig confEmail = new BrivaNor.BLL.Email.EmailConfig();
            confEmail.LoadXML();
            confEmail.Title = _pname + "您好，您的求职意向有企业感兴趣，快来看看吧。";
            // Placeholders {User}, {PageName}, {PageUrl}, {zw} and {time} are filled from the
            // arguments and the current time.
            string body = confEmail.Emailtext_CtoP;
            body = body.Replace("{User}", _pname);
            body = body.Replace("{PageName}", _Pagetitle);
            body = body.Replace("{PageUrl}", _Pageurl);
            body = body.Replace("{zw}", _zpzw);
            body = body.Replace("{time}", DateTime.Now.ToString());
            confEmail.Body = body;
            if (!String.IsNullOrEmpty(confEmail.sendEmail(_send)))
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
        /// 小分类 转化为 大分类，如果没有则认为是大分类。
        /// </summary>
        /// <param name="_pid"></param>
        /// <returns></returns>
        public static string smalltoBig_Job(int _pid)
        {
            // Turns a WillJob id into a comma-separated id list for its top-level JobTree
            // category. First JobPost is read from WillJob. Then either that JobTree node's own id
            // is used (when pid is "0") or its parent id, one level up only. Finally the ids of
            // all children of that top id are listed, followed by the top id itself. Example:
            // JobPost 12 with pid 3, and children 10, 11, 12 under 3, gives "10,11,12,3".
            string _njobname = null;//new job id
            string _njobname2 = null;
            try
            {
                // _pid is reused to hold the JobPost value. A missing WillJob row makes Rows[0]
                // throw, which the catch turns into "0".
                _pid = int.Parse(DbHelper.ExecuteTable(CommandType.Text, "select JobPost from WillJob where id=" + _pid, null).Rows[0][0].ToString());

                DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select id, pid from JobTree where id=" + _pid, null);


                if (dt.Rows[0]["pid"].ToString() == "0")//等于0说明已经是大分类，直接返回
                {
                    _njobname = dt.Rows[0]["id"].ToString();
                }
                else
                {
                    _njobname = dt.Rows[0]["pid"].ToString();
                }

                // Each child id is appended with a trailing comma, so the top id can be added last
                // without a separator check. With no children the result is just the top id, for
                // example "3".
                foreach (DataRow dr in DbHelper.ExecuteTable(CommandType.Text, "select id from JobTree where pid=" + _njobname, null).Rows)
                {
                    _njobname2 = _njobname2 + dr["id"].ToString() + ",";
                }
                return _njobname2 + _njobname;
            }
            catch
            {
                // Any failure in the lookups or parsing returns "0" rather than an exception.
                return "0";
            }
        }
        /// <summary>
        /// 小分类 转化为 大分类，如果没有则认为是大分类。
        /// </summary>
        /// <param name="_pid"></param>
        /// <returns></returns>
        public static string smalltoBig_From(int _pid)
        {
            // Same steps as smalltoBig_Job. It also reads WillJob.JobPost, but resolves the node
            // and its siblings in FromTree instead of JobTree.
            string _njobname = null;//new job id 
            string _njobname2 = null;//other _job id

            try
            {
                _pid = int.Parse(DbHelper.ExecuteTable(CommandType.Text, "select JobPost from WillJob where id=" + _pid, null).Rows[0][0].ToString());

                DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select id, pid from FromTree where id=" + _pid, null);


                if (dt.Rows[0]["pid"].ToString() == "0")//等于0说明已经是大分类，直接返回
                {
                    _njobname = dt.Rows[0]["id"].ToString();
                }
                else
                {
                    _njobname = dt.Rows[0]["pid"].ToString();
                }

                // Child ids are comma-joined with the top-level FromTree id appended last, for
                // example "20,21,7" for parent 7.
                foreach (DataRow dr in DbHelper.ExecuteTable(CommandType.Text, "select id from FromTree where pid=" + _njobname, null).Rows)
                {
                    _njobname2 = _njobname2 + dr["id"].ToString() + ",";
                }
                return _njobname2 + _njobname;
            }
            catch
            {
                // Missing rows or parse errors give "0".
                return "0";
            }
        }
        /// <summary>
        /// 计算年龄
        /// </summary>
        /// <param name="eval"></param>
        /// <returns></returns>
        public static int ShowYear(Object eval)
        {
            // Returns whole years as elapsed days divided by 365 with integer division, ignoring
            // leap days. A value 3650 days in the past gives 10, and 3649 days gives 9.
            int returnCount;

            try//防止年月日异常
            {
                string _d = eval.ToString();
                // A text shorter than 8 characters, such as "" from a DBNull, is replaced by the
                // fixed fallback date, so an empty birth value still yields an age.
                if (_d.Length < 8)
                    _d = "1980-1-1";
                // DateTime.Parse uses the current culture. Unparseable text, or a null eval
                // through ToString(), falls into the catch.
                TimeSpan count = DateTime.Now - DateTime.Parse(_d);
                // A future date gives a negative day count, and truncation toward zero turns, for
                // example, -400 days into -1.
                returnCount = count.Days / 365;
            }
            catch
            {
                // -1 marks any value that could not be turned into a date.
                returnCount = -1;
            }
            return returnCount;
        }
        
    }
}
