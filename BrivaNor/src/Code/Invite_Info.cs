/*
 * Maps one row of the [Invite_Info] SQL Server table to an object and back. Each column has a
 * private field and a public property of the same name, and the methods move values between those
 * properties and the table through the DbHelperSQL helper. Loading happens either in the
 * constructor that takes an id or in GetModel; both run the same parameterised select and copy the
 * first returned row field by field. Add and Update bind the current property values into
 * positional parameter arrays, while Delete and Exists work only from the id they are given.
 * GetList returns raw rows as a DataSet without filling any object.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace BrivaNor.Code
{
    /// <summary>
    /// Marked serializable so runtime serializers can store or pass an instance. Every field is a
    /// string, int, nullable int or nullable DateTime, so the whole model can be serialized with
    /// it.
    /// </summary>
    [Serializable]
    public class Invite_Info
    {
        /// <summary>
        /// Parameterless constructor that does not touch the database and leaves every field at its
        /// initializer or type default. Callers either fill the properties and call Add, or call
        /// GetModel afterwards to load a stored row.
        /// </summary>
        public Invite_Info()
        { }
        #region Model
        /// <summary>
        /// Key of the row. Add never sends it, Update uses it only in its where clause, and the
        /// loaders set it from the id column. Neither Add nor anything else here copies a newly
        /// generated key back into it.
        /// </summary>
        private int _id;
        /// <summary>
        /// Text fields with no initializer start null, so a new instance binds null for these
        /// columns unless a caller sets them.
        /// </summary>
        private string _zpzwid;
        private string _zpzw;
        /// <summary>
        /// When a loader finds one of these integer columns NULL, the parse is skipped and the
        /// field keeps its initializer. For example, gztype stays 0.
        /// </summary>
        private int _gztype=0;
        private int _zprs=0;
        /// <summary>
        /// Fixed default text for zpsex. Add and Update bind it as VarChar 4, so a value longer
        /// than four characters is cut to its first four when it is sent.
        /// </summary>
        private string _zpsex="不限";
        private int _zpminyear=0;
        private int _zpmaxyear=0;
        /// <summary>
        /// _zpzy and _bumen start as empty strings rather than null, so a fresh instance sends
        /// empty text for these two columns.
        /// </summary>
        private string _zpzy="";
        /// <summary>
        /// Nullable ints with no initializer start null. A loader assigns them only when the column
        /// holds a value, so on a fresh instance they stay null for a NULL column.
        /// </summary>
        private int? _zpxl;
        private int? _gzyear;
        private string _langid;
        private string __lang;
        private string _langlevel;
        /// <summary>
        /// _zpzz and _zpday have the same nullable pattern as _zpxl and _gzyear: they are null
        /// until a loader or a caller gives them a number.
        /// </summary>
        private int? _zpzz;
        private string _zphk;
        private string _zpfromid;
        private string __zpfrom;
        private int? _zpday;
        private string _zpother;
        private string _zpman;
        private string _zpmobile;
        private string _zpemail;
        private string _qylxfs;
        private string _qyname;
        private string __qyname2;
        /// <summary>
        /// _lookcount is held as text, not as a number. Loaders read it with ToString, and it is
        /// bound as VarChar 50 on write.
        /// </summary>
        private string _lookcount;
        private string __famous;
        /// <summary>
        /// _urgent, _hot and _height are nullable but start at 0. A new instance therefore writes 0
        /// for them unless a caller explicitly sets null.
        /// </summary>
        private int? _urgent=0;
        private int? _hot=0;
        private int? _height=0;
        private string _bumen="";
        private string _desp;
        /// <summary>
        /// The three ID fields are nullable and have no initializer, unlike _urgent and _hot, so a
        /// fresh instance holds null for them.
        /// </summary>
        private int? _educationtypeid;
        private int? _experienceid;
        private int? _salarytypeid;
        /// <summary>
        /// The three timestamps start null and are filled only by the loaders or by callers. Add
        /// writes whatever they hold and does not stamp the current time itself.
        /// </summary>
        private DateTime? _uptime;
        private DateTime? _overtime;
        private DateTime? _addtime;
        /// <summary>
        /// Each property below is a plain read/write pass-through to its field, with no validation
        /// or conversion. The property names are the same as the column and parameter names used in
        /// the SQL text of every method.
        /// </summary>
        public int id
        {
            set{ _id=value;}
            get{return _id;}
        }
        public string zpzwid
        {
            set{ _zpzwid=value;}
            get{return _zpzwid;}
        }
        public string zpzw
        {
            set{ _zpzw=value;}
            get{return _zpzw;}
        }
        public int gztype
        {
            set{ _gztype=value;}
            get{return _gztype;}
        }
        public int zprs
        {
            set{ _zprs=value;}
            get{return _zprs;}
        }
        public string zpsex
        {
            set{ _zpsex=value;}
            get{return _zpsex;}
        }
        public int zpminyear
        {
            set{ _zpminyear=value;}
            get{return _zpminyear;}
        }
        public int zpmaxyear
        {
            set{ _zpmaxyear=value;}
            get{return _zpmaxyear;}
        }
        public string zpzy
        {
            set{ _zpzy=value;}
            get{return _zpzy;}
        }
        /// <summary>
        /// Holds null until set. The loaders assign it only when the zpxl column is not NULL.
        /// </summary>
        public int? zpxl
        {
            set{ _zpxl=value;}
            get{return _zpxl;}
        }
        public int? gzyear
        {
            set{ _gzyear=value;}
            get{return _gzyear;}
        }
        public string langid
        {
            set{ _langid=value;}
            get{return _langid;}
        }
        public string _lang
        {
            set{ __lang=value;}
            get{return __lang;}
        }
        public string langlevel
        {
            set{ _langlevel=value;}
            get{return _langlevel;}
        }
        public int? zpzz
        {
            set{ _zpzz=value;}
            get{return _zpzz;}
        }
        public string zphk
        {
            set{ _zphk=value;}
            get{return _zphk;}
        }
        public string zpfromid
        {
            set{ _zpfromid=value;}
            get{return _zpfromid;}
        }
        public string _zpfrom
        {
            set{ __zpfrom=value;}
            get{return __zpfrom;}
        }
        public int? zpday
        {
            set{ _zpday=value;}
            get{return _zpday;}
        }
        public string zpother
        {
            set{ _zpother=value;}
            get{return _zpother;}
        }
        public string zpman
        {
            set{ _zpman=value;}
            get{return _zpman;}
        }
        public string zpmobile
        {
            set{ _zpmobile=value;}
            get{return _zpmobile;}
        }
        public string zpemail
        {
            set{ _zpemail=value;}
            get{return _zpemail;}
        }
        public string qylxfs
        {
            set{ _qylxfs=value;}
            get{return _qylxfs;}
        }
        public string qyname
        {
            set{ _qyname=value;}
            get{return _qyname;}
        }
        /// <summary>
        /// Wraps __qyname2. The name matches the _qyname2 column, which is bound as VarChar 200
        /// rather than 50.
        /// </summary>
        public string _qyname2
        {
            set{ __qyname2=value;}
            get{return __qyname2;}
        }
        /// <summary>
        /// Text, not an int. Whatever string the caller sets is sent unchanged as VarChar 50.
        /// </summary>
        public string lookcount
        {
            set{ _lookcount=value;}
            get{return _lookcount;}
        }
        /// <summary>
        /// Wraps __famous. The name matches the _famous column.
        /// </summary>
        public string _famous
        {
            set{ __famous=value;}
            get{return __famous;}
        }
        /// <summary>
        /// Starts at 0 through its field initializer, although the type allows null.
        /// </summary>
        public int? urgent
        {
            set{ _urgent=value;}
            get{return _urgent;}
        }
        public int? hot
        {
            set{ _hot=value;}
            get{return _hot;}
        }
        public int? height
        {
            set{ _height=value;}
            get{return _height;}
        }
        public string bumen
        {
            set{ _bumen=value;}
            get{return _bumen;}
        }
        public string desp
        {
            set{ _desp=value;}
            get{return _desp;}
        }
        /// <summary>
        /// Nullable, so a NULL EducationTypeID in the row leaves this null on a fresh instance.
        /// </summary>
        public int? EducationTypeID
        {
            set{ _educationtypeid=value;}
            get{return _educationtypeid;}
        }
        public int? ExperienceID
        {
            set{ _experienceid=value;}
            get{return _experienceid;}
        }
        public int? SalaryTypeID
        {
            set{ _salarytypeid=value;}
            get{return _salarytypeid;}
        }
        /// <summary>
        /// Filled by the loaders through DateTime.Parse of the column's text. It stays null when
        /// the column is NULL.
        /// </summary>
        public DateTime? uptime
        {
            set{ _uptime=value;}
            get{return _uptime;}
        }
        public DateTime? overtime
        {
            set{ _overtime=value;}
            get{return _overtime;}
        }
        /// <summary>
        /// Like the other timestamps, Update writes this back too, so it changes only if the caller
        /// changes the property.
        /// </summary>
        public DateTime? addtime
        {
            set{ _addtime=value;}
            get{return _addtime;}
        }
        #endregion Model

        #region   成员方法

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Invite_Info(int id)
        {
            // Builds a select for a single row. The id travels in the @id parameter instead of
            // being pasted into the SQL text.
            StringBuilder strSql=new StringBuilder();
            // Names every column explicitly, so each Rows[0]["..."] lookup below finds its column.
            // Renaming a column here without changing its lookup makes the indexer throw
            // ArgumentException.
            strSql.Append("select id,zpzwid,zpzw,gztype,zprs,zpsex,zpminyear,zpmaxyear,zpzy,zpxl,gzyear,langid,_lang,langlevel,zpzz,zphk,zpfromid,_zpfrom,zpday,zpother,zpman,zpmobile,zpemail,qylxfs,qyname,_qyname2,lookcount,_famous,urgent,hot,height,bumen,desp,EducationTypeID,ExperienceID,SalaryTypeID,uptime,overtime,addtime ");
            strSql.Append(" FROM [Invite_Info] ");
            strSql.Append(" where id=@id ");
            // @id is declared as a four-byte Int to match the int key.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            // Query returns a DataSet, and only its first table and that table's first row are
            // read. If more than one row shared an id, only the first would be used.
            DataSet ds=DbHelperSQL.Query(strSql.ToString(),parameters);
            // When no row matches, the constructor simply returns. Every field stays at its
            // initializer, so id remains 0, which is how a caller can tell the id was not found.
            if(ds.Tables[0].Rows.Count>0)
            {
                // For a column present in the result, the row indexer never returns null. A
                // database NULL comes back as DBNull, whose ToString is empty, so the != "" test
                // is what skips NULLs and leaves the field default.
                if(ds.Tables[0].Rows[0]["id"]!=null && ds.Tables[0].Rows[0]["id"].ToString()!="")
                {
                    this.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                // String columns use only the null test, which always passes. A NULL zpzwid
                // therefore becomes an empty string rather than null.
                if(ds.Tables[0].Rows[0]["zpzwid"]!=null)
                {
                    this.zpzwid=ds.Tables[0].Rows[0]["zpzwid"].ToString();
                }
                if(ds.Tables[0].Rows[0]["zpzw"]!=null)
                {
                    this.zpzw=ds.Tables[0].Rows[0]["zpzw"].ToString();
                }
                // Numbers are parsed from their text form. A gztype of 3 reads as "3" and
                // int.Parse gives 3, while NULL reads as "" and the assignment is skipped, keeping
                // 0.
                if(ds.Tables[0].Rows[0]["gztype"]!=null && ds.Tables[0].Rows[0]["gztype"].ToString()!="")
                {
                    this.gztype=int.Parse(ds.Tables[0].Rows[0]["gztype"].ToString());
                }
                if(ds.Tables[0].Rows[0]["zprs"]!=null && ds.Tables[0].Rows[0]["zprs"].ToString()!="")
                {
                    this.zprs=int.Parse(ds.Tables[0].Rows[0]["zprs"].ToString());
                }
                // A NULL zpsex replaces the default text with an empty string, because the null
                // test never fails for a column in the result.
                if(ds.Tables[0].Rows[0]["zpsex"]!=null)
                {
                    this.zpsex=ds.Tables[0].Rows[0]["zpsex"].ToString();
                }
                if(ds.Tables[0].Rows[0]["zpminyear"]!=null && ds.Tables[0].Rows[0]["zpminyear"].ToString()!="")
                {
                    this.zpminyear=int.Parse(ds.Tables[0].Rows[0]["zpminyear"].ToString());
                }
                if(ds.Tables[0].Rows[0]["zpmaxyear"]!=null && ds.Tables[0].Rows[0]["zpmaxyear"].ToString()!="")
                {
                    this.zpmaxyear=int.Parse(ds.Tables[0].Rows[0]["zpmaxyear"].ToString());
                }
                if(ds.Tables[0].Rows[0]["zpzy"]!=null)
                {
                    this.zpzy=ds.Tables[0].Rows[0]["zpzy"].ToString();
                }
                // A NULL zpxl is skipped, so on a new instance the property stays null rather than
                // 0.
                if(ds.Tables[0].Rows[0]["zpxl"]!=null && ds.Tables[0].Rows[0]["zpxl"].ToString()!="")
                {
                    this.zpxl=int.Parse(ds.Tables[0].Rows[0]["zpxl"].ToString());
                }
                if(ds.Tables[0].Rows[0]["gzyear"]!=null && ds.Tables[0].Rows[0]["gzyear"].ToString()!="")
                {
                    this.gzyear=int.Parse(ds.Tables[0].Rows[0]["gzyear"].ToString());
                }
                if(ds.Tables[0].Rows[0]["langid"]!=null)
                {
                    this.langid=ds.Tables[0].Rows[0]["langid"].ToString();
                }
                if(ds.Tables[0].Rows[0]["_lang"]!=null)
                {
                    this._lang=ds.Tables[0].Rows[0]["_lang"].ToString();
                }
                if(ds.Tables[0].Rows[0]["langlevel"]!=null)
                {
                    this.langlevel=ds.Tables[0].Rows[0]["langlevel"].ToString();
                }
                if(ds.Tables[0].Rows[0]["zpzz"]!=null && ds.Tables[0].Rows[0]["zpzz"].ToString()!="")
                {
                    this.zpzz=int.Parse(ds.Tables[0].Rows[0]["zpzz"].ToString());
                }
                if(ds.Tables[0].Rows[0]["zphk"]!=null)
                {
                    this.zphk=ds.Tables[0].Rows[0]["zphk"].ToString();
                }
                if(ds.Tables[0].Rows[0]["zpfromid"]!=null)
                {
                    this.zpfromid=ds.Tables[0].Rows[0]["zpfromid"].ToString();
                }
                if(ds.Tables[0].Rows[0]["_zpfrom"]!=null)
                {
                    this._zpfrom=ds.Tables[0].Rows[0]["_zpfrom"].ToString();
                }
                // zpday follows the nullable int pattern, where NULL leaves the property at null.
                if(ds.Tables[0].Rows[0]["zpday"]!=null && ds.Tables[0].Rows[0]["zpday"].ToString()!="")
                {
                    this.zpday=int.Parse(ds.Tables[0].Rows[0]["zpday"].ToString());
                }
                if(ds.Tables[0].Rows[0]["zpother"]!=null)
                {
                    this.zpother=ds.Tables[0].Rows[0]["zpother"].ToString();
                }
                if(ds.Tables[0].Rows[0]["zpman"]!=null)
                {
                    this.zpman=ds.Tables[0].Rows[0]["zpman"].ToString();
                }
                if(ds.Tables[0].Rows[0]["zpmobile"]!=null)
                {
                    this.zpmobile=ds.Tables[0].Rows[0]["zpmobile"].ToString();
                }
                if(ds.Tables[0].Rows[0]["zpemail"]!=null)
                {
                    this.zpemail=ds.Tables[0].Rows[0]["zpemail"].ToString();
                }
                if(ds.Tables[0].Rows[0]["qylxfs"]!=null)
                {
                    this.qylxfs=ds.Tables[0].Rows[0]["qylxfs"].ToString();
                }
                if(ds.Tables[0].Rows[0]["qyname"]!=null)
                {
                    this.qyname=ds.Tables[0].Rows[0]["qyname"].ToString();
                }
                if(ds.Tables[0].Rows[0]["_qyname2"]!=null)
                {
                    this._qyname2=ds.Tables[0].Rows[0]["_qyname2"].ToString();
                }
                if(ds.Tables[0].Rows[0]["lookcount"]!=null)
                {
                    this.lookcount=ds.Tables[0].Rows[0]["lookcount"].ToString();
                }
                if(ds.Tables[0].Rows[0]["_famous"]!=null)
                {
                    this._famous=ds.Tables[0].Rows[0]["_famous"].ToString();
                }
                // urgent, hot and height keep 0 when their columns are NULL, because their fields
                // start at 0, not null.
                if(ds.Tables[0].Rows[0]["urgent"]!=null && ds.Tables[0].Rows[0]["urgent"].ToString()!="")
                {
                    this.urgent=int.Parse(ds.Tables[0].Rows[0]["urgent"].ToString());
                }
                if(ds.Tables[0].Rows[0]["hot"]!=null && ds.Tables[0].Rows[0]["hot"].ToString()!="")
                {
                    this.hot=int.Parse(ds.Tables[0].Rows[0]["hot"].ToString());
                }
                if(ds.Tables[0].Rows[0]["height"]!=null && ds.Tables[0].Rows[0]["height"].ToString()!="")
                {
                    this.height=int.Parse(ds.Tables[0].Rows[0]["height"].ToString());
                }
                if(ds.Tables[0].Rows[0]["bumen"]!=null)
                {
                    this.bumen=ds.Tables[0].Rows[0]["bumen"].ToString();
                }
                if(ds.Tables[0].Rows[0]["desp"]!=null)
                {
                    this.desp=ds.Tables[0].Rows[0]["desp"].ToString();
                }
                if(ds.Tables[0].Rows[0]["EducationTypeID"]!=null && ds.Tables[0].Rows[0]["EducationTypeID"].ToString()!="")
                {
                    this.EducationTypeID=int.Parse(ds.Tables[0].Rows[0]["EducationTypeID"].ToString());
                }
                if(ds.Tables[0].Rows[0]["ExperienceID"]!=null && ds.Tables[0].Rows[0]["ExperienceID"].ToString()!="")
                {
                    this.ExperienceID=int.Parse(ds.Tables[0].Rows[0]["ExperienceID"].ToString());
                }
                if(ds.Tables[0].Rows[0]["SalaryTypeID"]!=null && ds.Tables[0].Rows[0]["SalaryTypeID"].ToString()!="")
                {
                    this.SalaryTypeID=int.Parse(ds.Tables[0].Rows[0]["SalaryTypeID"].ToString());
                }
                // Dates go through ToString and then DateTime.Parse, both under the current
                // culture. The round trip therefore depends on one culture both formatting and
                // reading the value.
                if(ds.Tables[0].Rows[0]["uptime"]!=null && ds.Tables[0].Rows[0]["uptime"].ToString()!="")
                {
                    this.uptime=DateTime.Parse(ds.Tables[0].Rows[0]["uptime"].ToString());
                }
                if(ds.Tables[0].Rows[0]["overtime"]!=null && ds.Tables[0].Rows[0]["overtime"].ToString()!="")
                {
                    this.overtime=DateTime.Parse(ds.Tables[0].Rows[0]["overtime"].ToString());
                }
                // addtime is the last column copied. After this block the instance mirrors the
                // row, except for numeric and date columns that were NULL.
                if(ds.Tables[0].Rows[0]["addtime"]!=null && ds.Tables[0].Rows[0]["addtime"].ToString()!="")
                {
                    this.addtime=DateTime.Parse(ds.Tables[0].Rows[0]["addtime"].ToString());
                }
            }
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int id)
        {
            // Builds a count(1) query filtered by the @id parameter and returns
            // DbHelperSQL.Exists's answer unchanged. It uses the argument, not this.id, so it
            // works from any instance.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from [Invite_Info]");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            return DbHelperSQL.Exists(strSql.ToString(),parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add()
        {
            StringBuilder strSql=new StringBuilder();
            // Inserts the current property values as a new row. id is left out of the column list
            // because the key comes back through @@IDENTITY below.
            strSql.Append("insert into [Invite_Info] (");
            strSql.Append("zpzwid,zpzw,gztype,zprs,zpsex,zpminyear,zpmaxyear,zpzy,zpxl,gzyear,langid,_lang,langlevel,zpzz,zphk,zpfromid,_zpfrom,zpday,zpother,zpman,zpmobile,zpemail,qylxfs,qyname,_qyname2,lookcount,_famous,urgent,hot,height,bumen,desp,EducationTypeID,ExperienceID,SalaryTypeID,uptime,overtime,addtime)");
            strSql.Append(" values (");
            // The values list must name the same parameters in the same order as the column list
            // above it. A mismatch stores values in the wrong columns without any error, as long
            // as the types still convert.
            strSql.Append("@zpzwid,@zpzw,@gztype,@zprs,@zpsex,@zpminyear,@zpmaxyear,@zpzy,@zpxl,@gzyear,@langid,@_lang,@langlevel,@zpzz,@zphk,@zpfromid,@_zpfrom,@zpday,@zpother,@zpman,@zpmobile,@zpemail,@qylxfs,@qyname,@_qyname2,@lookcount,@_famous,@urgent,@hot,@height,@bumen,@desp,@EducationTypeID,@ExperienceID,@SalaryTypeID,@uptime,@overtime,@addtime)");
            // The second statement in the same batch returns @@IDENTITY, the last identity value
            // produced in this session. GetSingle hands that value back as the batch's scalar
            // result.
            strSql.Append(";select @@IDENTITY");
            // Each parameter's position in this array is the index used in the assignments below.
            // VarChar sizes cap the text sent, so a 60-character zpzw is sent as its first 50.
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
					new SqlParameter("@_lang", SqlDbType.VarChar,50),
					new SqlParameter("@langlevel", SqlDbType.VarChar,50),
					new SqlParameter("@zpzz", SqlDbType.Int,4),
					new SqlParameter("@zphk", SqlDbType.VarChar,50),
					new SqlParameter("@zpfromid", SqlDbType.VarChar,50),
					new SqlParameter("@_zpfrom", SqlDbType.VarChar,50),
					new SqlParameter("@zpday", SqlDbType.Int,4),
					new SqlParameter("@zpother", SqlDbType.Text),
					new SqlParameter("@zpman", SqlDbType.VarChar,50),
					new SqlParameter("@zpmobile", SqlDbType.VarChar,50),
					new SqlParameter("@zpemail", SqlDbType.VarChar,50),
					new SqlParameter("@qylxfs", SqlDbType.VarChar,200),
					new SqlParameter("@qyname", SqlDbType.VarChar,50),
					new SqlParameter("@_qyname2", SqlDbType.VarChar,200),
					new SqlParameter("@lookcount", SqlDbType.VarChar,50),
					new SqlParameter("@_famous", SqlDbType.VarChar,50),
					new SqlParameter("@urgent", SqlDbType.Int,4),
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
            // Values are assigned by index in the same order as the array. Adding a column means
            // changing the column list, the values list, the array and these indexes together.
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
            parameters[11].Value = _lang;
            parameters[12].Value = langlevel;
            parameters[13].Value = zpzz;
            parameters[14].Value = zphk;
            parameters[15].Value = zpfromid;
            parameters[16].Value = _zpfrom;
            parameters[17].Value = zpday;
            // zpother is bound as non-Unicode Text, while desp at index 31 is bound as Unicode
            // NText. Only desp can carry characters outside the database code page.
            parameters[18].Value = zpother;
            parameters[19].Value = zpman;
            parameters[20].Value = zpmobile;
            parameters[21].Value = zpemail;
            parameters[22].Value = qylxfs;
            parameters[23].Value = qyname;
            parameters[24].Value = _qyname2;
            parameters[25].Value = lookcount;
            parameters[26].Value = _famous;
            parameters[27].Value = urgent;
            parameters[28].Value = hot;
            parameters[29].Value = height;
            parameters[30].Value = bumen;
            parameters[31].Value = desp;
            parameters[32].Value = EducationTypeID;
            parameters[33].Value = ExperienceID;
            parameters[34].Value = SalaryTypeID;
            // The timestamps are sent exactly as the properties hold them. Nothing here fills
            // uptime or addtime with the current time.
            parameters[35].Value = uptime;
            parameters[36].Value = overtime;
            parameters[37].Value = addtime;

            // GetSingle runs the insert and the identity select as one batch and returns the
            // scalar. A null result is mapped to 0, so 0 tells the caller that no key came back.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                // Convert.ToInt32 handles the numeric type that @@IDENTITY yields. For example, a
                // new key 57 comes back as decimal 57, and Add returns 57 while leaving this.id
                // unchanged.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update()
        {
            // Writes every column back from the properties to the row whose key equals this.id. id
            // must already hold a loaded key; a fresh instance with id 0 updates only a row whose
            // key is 0.
            StringBuilder strSql=new StringBuilder();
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
            strSql.Append("_lang=@_lang,");
            strSql.Append("langlevel=@langlevel,");
            strSql.Append("zpzz=@zpzz,");
            strSql.Append("zphk=@zphk,");
            strSql.Append("zpfromid=@zpfromid,");
            strSql.Append("_zpfrom=@_zpfrom,");
            strSql.Append("zpday=@zpday,");
            strSql.Append("zpother=@zpother,");
            strSql.Append("zpman=@zpman,");
            strSql.Append("zpmobile=@zpmobile,");
            strSql.Append("zpemail=@zpemail,");
            strSql.Append("qylxfs=@qylxfs,");
            strSql.Append("qyname=@qyname,");
            strSql.Append("_qyname2=@_qyname2,");
            strSql.Append("lookcount=@lookcount,");
            strSql.Append("_famous=@_famous,");
            strSql.Append("urgent=@urgent,");
            strSql.Append("hot=@hot,");
            strSql.Append("height=@height,");
            strSql.Append("bumen=@bumen,");
            strSql.Append("desp=@desp,");
            strSql.Append("EducationTypeID=@EducationTypeID,");
            strSql.Append("ExperienceID=@ExperienceID,");
            strSql.Append("SalaryTypeID=@SalaryTypeID,");
            strSql.Append("uptime=@uptime,");
            strSql.Append("overtime=@overtime,");
            // addtime is overwritten along with everything else, so a loaded row keeps its stored
            // value only if the property was not changed in between.
            strSql.Append("addtime=@addtime");
            // The where clause uses @id, which is bound at index 38 after all the column
            // parameters.
            strSql.Append(" where id=@id ");
            // The same 38 column parameters as in Add, in the same order, plus @id last for the
            // where clause.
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
					new SqlParameter("@_lang", SqlDbType.VarChar,50),
					new SqlParameter("@langlevel", SqlDbType.VarChar,50),
					new SqlParameter("@zpzz", SqlDbType.Int,4),
					new SqlParameter("@zphk", SqlDbType.VarChar,50),
					new SqlParameter("@zpfromid", SqlDbType.VarChar,50),
					new SqlParameter("@_zpfrom", SqlDbType.VarChar,50),
					new SqlParameter("@zpday", SqlDbType.Int,4),
					new SqlParameter("@zpother", SqlDbType.Text),
					new SqlParameter("@zpman", SqlDbType.VarChar,50),
					new SqlParameter("@zpmobile", SqlDbType.VarChar,50),
					new SqlParameter("@zpemail", SqlDbType.VarChar,50),
					new SqlParameter("@qylxfs", SqlDbType.VarChar,200),
					new SqlParameter("@qyname", SqlDbType.VarChar,50),
					new SqlParameter("@_qyname2", SqlDbType.VarChar,200),
					new SqlParameter("@lookcount", SqlDbType.VarChar,50),
					new SqlParameter("@_famous", SqlDbType.VarChar,50),
					new SqlParameter("@urgent", SqlDbType.Int,4),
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
            // These index assignments mirror Add's, and index 38 carries the key. A new column
            // must be inserted into both lists before @id so that the key stays last.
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
            parameters[11].Value = _lang;
            parameters[12].Value = langlevel;
            parameters[13].Value = zpzz;
            parameters[14].Value = zphk;
            parameters[15].Value = zpfromid;
            parameters[16].Value = _zpfrom;
            parameters[17].Value = zpday;
            parameters[18].Value = zpother;
            parameters[19].Value = zpman;
            parameters[20].Value = zpmobile;
            parameters[21].Value = zpemail;
            parameters[22].Value = qylxfs;
            parameters[23].Value = qyname;
            parameters[24].Value = _qyname2;
            parameters[25].Value = lookcount;
            parameters[26].Value = _famous;
            parameters[27].Value = urgent;
            parameters[28].Value = hot;
            parameters[29].Value = height;
            parameters[30].Value = bumen;
            parameters[31].Value = desp;
            parameters[32].Value = EducationTypeID;
            parameters[33].Value = ExperienceID;
            parameters[34].Value = SalaryTypeID;
            parameters[35].Value = uptime;
            parameters[36].Value = overtime;
            parameters[37].Value = addtime;
            parameters[38].Value = id;

            // ExecuteSql returns the affected row count. Any count above 0 is reported as true.
            int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                // A count of 0 means no row had this id, and it is reported as false rather than
                // as an exception.
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int id)
        {

            // Deletes by the id argument, not this.id. The instance's properties are left as they
            // were, so the object still shows the removed row's data.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from [Invite_Info] ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            // The return value is true only when at least one row was removed. Deleting an id that
            // is already gone returns false.
            int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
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
            // Repeats the constructor's load against an existing instance, so it can fill an
            // object built with the parameterless constructor or refresh one that is already
            // loaded.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select id,zpzwid,zpzw,gztype,zprs,zpsex,zpminyear,zpmaxyear,zpzy,zpxl,gzyear,langid,_lang,langlevel,zpzz,zphk,zpfromid,_zpfrom,zpday,zpother,zpman,zpmobile,zpemail,qylxfs,qyname,_qyname2,lookcount,_famous,urgent,hot,height,bumen,desp,EducationTypeID,ExperienceID,SalaryTypeID,uptime,overtime,addtime ");
            strSql.Append(" FROM [Invite_Info] ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            // Same single-parameter query as the constructor. Only the first row of the first
            // table is used.
            DataSet ds=DbHelperSQL.Query(strSql.ToString(),parameters);
            // With no matching row nothing changes, and a reused instance keeps all of its
            // previous values, including id.
            if(ds.Tables[0].Rows.Count>0)
            {
                // NULL numeric and date columns are skipped rather than cleared. Loading a second
                // id into a used instance can therefore keep the first row's values in those
                // fields.
                if(ds.Tables[0].Rows[0]["id"]!=null && ds.Tables[0].Rows[0]["id"].ToString()!="")
                {
                    this.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                // String columns are always overwritten when a row is found, with empty text for
                // NULL, so they never carry over from an earlier load.
                if(ds.Tables[0].Rows[0]["zpzwid"]!=null)
                {
                    this.zpzwid=ds.Tables[0].Rows[0]["zpzwid"].ToString();
                }
                if(ds.Tables[0].Rows[0]["zpzw"]!=null)
                {
                    this.zpzw=ds.Tables[0].Rows[0]["zpzw"].ToString();
                }
                if(ds.Tables[0].Rows[0]["gztype"]!=null && ds.Tables[0].Rows[0]["gztype"].ToString()!="")
                {
                    this.gztype=int.Parse(ds.Tables[0].Rows[0]["gztype"].ToString());
                }
                if(ds.Tables[0].Rows[0]["zprs"]!=null && ds.Tables[0].Rows[0]["zprs"].ToString()!="")
                {
                    this.zprs=int.Parse(ds.Tables[0].Rows[0]["zprs"].ToString());
                }
                if(ds.Tables[0].Rows[0]["zpsex"]!=null)
                {
                    this.zpsex=ds.Tables[0].Rows[0]["zpsex"].ToString();
                }
                if(ds.Tables[0].Rows[0]["zpminyear"]!=null && ds.Tables[0].Rows[0]["zpminyear"].ToString()!="")
                {
                    this.zpminyear=int.Parse(ds.Tables[0].Rows[0]["zpminyear"].ToString());
                }
                if(ds.Tables[0].Rows[0]["zpmaxyear"]!=null && ds.Tables[0].Rows[0]["zpmaxyear"].ToString()!="")
                {
                    this.zpmaxyear=int.Parse(ds.Tables[0].Rows[0]["zpmaxyear"].ToString());
                }
                if(ds.Tables[0].Rows[0]["zpzy"]!=null)
                {
                    this.zpzy=ds.Tables[0].Rows[0]["zpzy"].ToString();
                }
                if(ds.Tables[0].Rows[0]["zpxl"]!=null && ds.Tables[0].Rows[0]["zpxl"].ToString()!="")
                {
                    this.zpxl=int.Parse(ds.Tables[0].Rows[0]["zpxl"].ToString());
                }
                if(ds.Tables[0].Rows[0]["gzyear"]!=null && ds.Tables[0].Rows[0]["gzyear"].ToString()!="")
                {
                    this.gzyear=int.Parse(ds.Tables[0].Rows[0]["gzyear"].ToString());
                }
                if(ds.Tables[0].Rows[0]["langid"]!=null)
                {
                    this.langid=ds.Tables[0].Rows[0]["langid"].ToString();
                }
                if(ds.Tables[0].Rows[0]["_lang"]!=null)
                {
                    this._lang=ds.Tables[0].Rows[0]["_lang"].ToString();
                }
                if(ds.Tables[0].Rows[0]["langlevel"]!=null)
                {
                    this.langlevel=ds.Tables[0].Rows[0]["langlevel"].ToString();
                }
                if(ds.Tables[0].Rows[0]["zpzz"]!=null && ds.Tables[0].Rows[0]["zpzz"].ToString()!="")
                {
                    this.zpzz=int.Parse(ds.Tables[0].Rows[0]["zpzz"].ToString());
                }
                if(ds.Tables[0].Rows[0]["zphk"]!=null)
                {
                    this.zphk=ds.Tables[0].Rows[0]["zphk"].ToString();
                }
                if(ds.Tables[0].Rows[0]["zpfromid"]!=null)
                {
                    this.zpfromid=ds.Tables[0].Rows[0]["zpfromid"].ToString();
                }
                if(ds.Tables[0].Rows[0]["_zpfrom"]!=null)
                {
                    this._zpfrom=ds.Tables[0].Rows[0]["_zpfrom"].ToString();
                }
                if(ds.Tables[0].Rows[0]["zpday"]!=null && ds.Tables[0].Rows[0]["zpday"].ToString()!="")
                {
                    this.zpday=int.Parse(ds.Tables[0].Rows[0]["zpday"].ToString());
                }
                if(ds.Tables[0].Rows[0]["zpother"]!=null)
                {
                    this.zpother=ds.Tables[0].Rows[0]["zpother"].ToString();
                }
                if(ds.Tables[0].Rows[0]["zpman"]!=null)
                {
                    this.zpman=ds.Tables[0].Rows[0]["zpman"].ToString();
                }
                if(ds.Tables[0].Rows[0]["zpmobile"]!=null)
                {
                    this.zpmobile=ds.Tables[0].Rows[0]["zpmobile"].ToString();
                }
                if(ds.Tables[0].Rows[0]["zpemail"]!=null)
                {
                    this.zpemail=ds.Tables[0].Rows[0]["zpemail"].ToString();
                }
                if(ds.Tables[0].Rows[0]["qylxfs"]!=null)
                {
                    this.qylxfs=ds.Tables[0].Rows[0]["qylxfs"].ToString();
                }
                if(ds.Tables[0].Rows[0]["qyname"]!=null)
                {
                    this.qyname=ds.Tables[0].Rows[0]["qyname"].ToString();
                }
                if(ds.Tables[0].Rows[0]["_qyname2"]!=null)
                {
                    this._qyname2=ds.Tables[0].Rows[0]["_qyname2"].ToString();
                }
                if(ds.Tables[0].Rows[0]["lookcount"]!=null)
                {
                    this.lookcount=ds.Tables[0].Rows[0]["lookcount"].ToString();
                }
                if(ds.Tables[0].Rows[0]["_famous"]!=null)
                {
                    this._famous=ds.Tables[0].Rows[0]["_famous"].ToString();
                }
                // urgent keeps its earlier value on a reused instance when the new row's column is
                // NULL, because only non-empty text is parsed.
                if(ds.Tables[0].Rows[0]["urgent"]!=null && ds.Tables[0].Rows[0]["urgent"].ToString()!="")
                {
                    this.urgent=int.Parse(ds.Tables[0].Rows[0]["urgent"].ToString());
                }
                if(ds.Tables[0].Rows[0]["hot"]!=null && ds.Tables[0].Rows[0]["hot"].ToString()!="")
                {
                    this.hot=int.Parse(ds.Tables[0].Rows[0]["hot"].ToString());
                }
                if(ds.Tables[0].Rows[0]["height"]!=null && ds.Tables[0].Rows[0]["height"].ToString()!="")
                {
                    this.height=int.Parse(ds.Tables[0].Rows[0]["height"].ToString());
                }
                if(ds.Tables[0].Rows[0]["bumen"]!=null)
                {
                    this.bumen=ds.Tables[0].Rows[0]["bumen"].ToString();
                }
                if(ds.Tables[0].Rows[0]["desp"]!=null)
                {
                    this.desp=ds.Tables[0].Rows[0]["desp"].ToString();
                }
                if(ds.Tables[0].Rows[0]["EducationTypeID"]!=null && ds.Tables[0].Rows[0]["EducationTypeID"].ToString()!="")
                {
                    this.EducationTypeID=int.Parse(ds.Tables[0].Rows[0]["EducationTypeID"].ToString());
                }
                if(ds.Tables[0].Rows[0]["ExperienceID"]!=null && ds.Tables[0].Rows[0]["ExperienceID"].ToString()!="")
                {
                    this.ExperienceID=int.Parse(ds.Tables[0].Rows[0]["ExperienceID"].ToString());
                }
                if(ds.Tables[0].Rows[0]["SalaryTypeID"]!=null && ds.Tables[0].Rows[0]["SalaryTypeID"].ToString()!="")
                {
                    this.SalaryTypeID=int.Parse(ds.Tables[0].Rows[0]["SalaryTypeID"].ToString());
                }
                if(ds.Tables[0].Rows[0]["uptime"]!=null && ds.Tables[0].Rows[0]["uptime"].ToString()!="")
                {
                    this.uptime=DateTime.Parse(ds.Tables[0].Rows[0]["uptime"].ToString());
                }
                if(ds.Tables[0].Rows[0]["overtime"]!=null && ds.Tables[0].Rows[0]["overtime"].ToString()!="")
                {
                    this.overtime=DateTime.Parse(ds.Tables[0].Rows[0]["overtime"].ToString());
                }
                if(ds.Tables[0].Rows[0]["addtime"]!=null && ds.Tables[0].Rows[0]["addtime"].ToString()!="")
                {
                    // The last date copied. A NULL addtime leaves the previous or default value in
                    // place.
                    this.addtime=DateTime.Parse(ds.Tables[0].Rows[0]["addtime"].ToString());
                }
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // Returns every column of the matching rows as a DataSet without mapping them to
            // objects. strWhere is appended as raw SQL after where, so it must be a complete
            // condition.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM [Invite_Info] ");
            // An empty or whitespace-only strWhere lists the whole table. A null strWhere throws
            // NullReferenceException at Trim before any query runs.
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            // This Query overload gets no parameters, so any values in strWhere are part of the
            // SQL text itself.
            return DbHelperSQL.Query(strSql.ToString());
        }
        #endregion  成员方法
    }
}
