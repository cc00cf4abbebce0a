/*
 * Maps one row of the Company_Basemeans SQL Server table onto a serializable object that both
 * holds the values and runs its own SQL through DbHelperSQL. Private fields back one public
 * property per column. Two constructors and GetModel fill those properties from the first row a
 * select returns, while Add and Update write every property back as typed SqlParameters. Exists,
 * Delete and GetList work only from their arguments and never touch the instance. Loading and
 * saving are tied by position and name: the column lists, the @-parameter names and the
 * parameters[i] assignments must stay in step. A caller must copy Add's returned key into id
 * itself before Update can find that row.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BrivaNor.Code
{
    /// <summary>
    /// Company_Basemeans:实体类
    /// </summary>
    [Serializable]
    public class Company_Basemeans
    {
        /// <summary>
        /// Runs no query and leaves every field at its initializer: id 0, the three type ids -1,
        /// agent -1, qylookcount and IsPast 0, Piczp and Famous "0", everything else null. This is
        /// the starting state for Add, or for a later GetModel call.
        /// </summary>
        public Company_Basemeans()
        { }
        #region Model
        /// <summary>
        /// Primary key. The loaders set it only from a returned row, and Update uses it as its
        /// where key, so it stays 0 until a load succeeds or a caller assigns it.
        /// </summary>
        private int _id;
        private string _pname;
        private string _qyname;
        private string _qyname_en;
        private string _yyzz;
        /// <summary>
        /// Starts at -1, so an object never loaded, or loaded from a row whose CompanyTypeID is
        /// NULL, carries -1, and Add or Update then sends that -1 to the column.
        /// </summary>
        private int _companytypeid = -1;
        /// <summary>
        /// Same -1 starting value as _companytypeid; the loaders replace it only when the column's
        /// text is non-empty.
        /// </summary>
        private int _companysizetypeid = -1;
        /// <summary>
        /// Stays -1 until a row supplies a non-empty TradeID.
        /// </summary>
        private int _tradeid = -1;
        private string _qytype;
        private string _qyhy;
        private string _qyfrom;
        private string _qyfromid;
        private string _qymoney;
        private string _qyimg;
        private string _qyfrdb;
        private string __qyrycount;
        /// <summary>
        /// Nullable so a NULL qycltime column has a representation; the loaders leave it null (or
        /// unchanged, in GetModel) when the column text is empty.
        /// </summary>
        private DateTime? _qycltime;
        /// <summary>
        /// Bound as SqlDbType.Text in Add and Update, unlike the VarChar parameters around it.
        /// </summary>
        private string _qyjj;
        private string _qylxbm;
        private string _qylxr;
        private string _qylxrzw;
        private string _qylxmobile;
        private string _qyqq;
        private string _qyemail;
        private string _qycz;
        /// <summary>
        /// Bound as VarChar(300), a longer length than most of the string fields.
        /// </summary>
        private string _qydizhi;
        private string _qyhttp;
        /// <summary>
        /// Zero by default, so Add inserts 0 when the caller never sets it.
        /// </summary>
        private int _qylookcount = 0;
        private int _ispast = 0;
        /// <summary>
        /// Held as text with a default of "0", so an unset object sends the string "0" rather than
        /// a number.
        /// </summary>
        private string _piczp = "0";
        /// <summary>
        /// Same string "0" default as _piczp.
        /// </summary>
        private string _famous = "0";
        private DateTime? _up_time;
        /// <summary>
        /// Bound as VarChar(10) in Add and Update.
        /// </summary>
        private string _color;
        private DateTime? _overtime;
        private string _mapkey;
        /// <summary>
        /// Nullable int with no initializer, so it stays null unless a row supplies a non-empty
        /// value.
        /// </summary>
        private int? _templatenum;
        private string _showordisable;
        /// <summary>
        /// Bound as VarChar(4), the shortest string parameter in Add and Update.
        /// </summary>
        private string _smsswitch;
        /// <summary>
        /// Held as decimal? in memory but bound as SqlDbType.Float on write, and read back through
        /// decimal.Parse of the column's string form.
        /// </summary>
        private decimal? _company_skin_id;
        /// <summary>
        /// The only field bound as NVarChar (length 300); every other string parameter is VarChar
        /// or Text.
        /// </summary>
        private string _bztx;
        /// <summary>
        /// Nullable yet initialized to -1, so a fresh object sends -1 rather than null for agent;
        /// only an explicit null assignment makes it null.
        /// </summary>
        private int? _agent = -1;

        /// <summary>
        /// The loaders write this as this.id because the int parameter of the constructor and of
        /// GetModel shares the name and hides it.
        /// </summary>
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }

        /// <summary>
        /// The string constructor's parameter is also called pname, which is why that constructor
        /// must write this.pname.
        /// </summary>
        public string pname
        {
            set { _pname = value; }
            get { return _pname; }
        }

        public string qyname
        {
            set { _qyname = value; }
            get { return _qyname; }
        }

        public string qyname_en
        {
            set { _qyname_en = value; }
            get { return _qyname_en; }
        }

        public string yyzz
        {
            set { _yyzz = value; }
            get { return _yyzz; }
        }
        public int CompanyTypeID
        {
            set { _companytypeid = value; }
            get { return _companytypeid; }
        }

        public int CompanySizeTypeID
        {
            set { _companysizetypeid = value; }
            get { return _companysizetypeid; }
        }

        public int TradeID
        {
            set { _tradeid = value; }
            get { return _tradeid; }
        }

        public string qytype
        {
            set { _qytype = value; }
            get { return _qytype; }
        }

        public string qyhy
        {
            set { _qyhy = value; }
            get { return _qyhy; }
        }

        public string qyfrom
        {
            set { _qyfrom = value; }
            get { return _qyfrom; }
        }

        public string qyfromid
        {
            set { _qyfromid = value; }
            get { return _qyfromid; }
        }

        public string qymoney
        {
            set { _qymoney = value; }
            get { return _qymoney; }
        }

        public string qyimg
        {
            set { _qyimg = value; }
            get { return _qyimg; }
        }

        public string qyfrdb
        {
            set { _qyfrdb = value; }
            get { return _qyfrdb; }
        }

        /// <summary>
        /// A public property whose name starts with an underscore; it maps to the _qyrycount column
        /// and wraps the __qyrycount field.
        /// </summary>
        public string _qyrycount
        {
            set { __qyrycount = value; }
            get { return __qyrycount; }
        }

        public DateTime? qycltime
        {
            set { _qycltime = value; }
            get { return _qycltime; }
        }

        public string qyjj
        {
            set { _qyjj = value; }
            get { return _qyjj; }
        }

        public string qylxbm
        {
            set { _qylxbm = value; }
            get { return _qylxbm; }
        }

        public string qylxr
        {
            set { _qylxr = value; }
            get { return _qylxr; }
        }

        public string qylxrzw
        {
            set { _qylxrzw = value; }
            get { return _qylxrzw; }
        }

        public string qylxmobile
        {
            set { _qylxmobile = value; }
            get { return _qylxmobile; }
        }

        public string qyqq
        {
            set { _qyqq = value; }
            get { return _qyqq; }
        }

        public string qyemail
        {
            set { _qyemail = value; }
            get { return _qyemail; }
        }

        public string qycz
        {
            set { _qycz = value; }
            get { return _qycz; }
        }

        public string qydizhi
        {
            set { _qydizhi = value; }
            get { return _qydizhi; }
        }

        public string qyhttp
        {
            set { _qyhttp = value; }
            get { return _qyhttp; }
        }

        public int qylookcount
        {
            set { _qylookcount = value; }
            get { return _qylookcount; }
        }

        public int IsPast
        {
            set { _ispast = value; }
            get { return _ispast; }
        }

        public string Piczp
        {
            set { _piczp = value; }
            get { return _piczp; }
        }

        public string Famous
        {
            set { _famous = value; }
            get { return _famous; }
        }

        public DateTime? Up_Time
        {
            set { _up_time = value; }
            get { return _up_time; }
        }

        public string Color
        {
            set { _color = value; }
            get { return _color; }
        }

        public DateTime? OverTime
        {
            set { _overtime = value; }
            get { return _overtime; }
        }

        public string MapKey
        {
            set { _mapkey = value; }
            get { return _mapkey; }
        }

        /// <summary>
        /// Read back from a row only when its text is non-empty, so a NULL column leaves it null
        /// rather than at a sentinel.
        /// </summary>
        public int? TemplateNum
        {
            set { _templatenum = value; }
            get { return _templatenum; }
        }

        public string ShowOrDisable
        {
            set { _showordisable = value; }
            get { return _showordisable; }
        }

        public string smsSwitch
        {
            set { _smsswitch = value; }
            get { return _smsswitch; }
        }

        public decimal? Company_Skin_ID
        {
            set { _company_skin_id = value; }
            get { return _company_skin_id; }
        }

        public string bztx
        {
            set { _bztx = value; }
            get { return _bztx; }
        }

        /// <summary>
        /// Can hold null, but it reads -1 on a fresh object because of the field initializer.
        /// </summary>
        public int? agent
        {
            set { _agent = value; }
            get { return _agent; }
        }
        #endregion Model

        #region  BasicMethod
        /// <summary>
        /// Loads the row whose id equals the argument, copying each column from the first returned
        /// row into its property. When no row matches, nothing is assigned and the object looks
        /// like one from the parameterless constructor. id then stays 0 rather than taking the
        /// argument: new Company_Basemeans(42) with no row 42 leaves id 0, CompanyTypeID -1 and
        /// Piczp "0".
        /// </summary>
        public Company_Basemeans(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // The columns are named one by one, and the row is later indexed by these same names,
            // so renaming a column here requires the matching indexer change below.
            strSql.Append("select id,pname,qyname,qyname_en,yyzz,CompanyTypeID,CompanySizeTypeID,TradeID,qytype,qyhy,qyfrom,qyfromid,qymoney,qyimg,qyfrdb,_qyrycount,qycltime,qyjj,qylxbm,qylxr,qylxrzw,qylxmobile,qyqq,qyemail,qycz,qydizhi,qyhttp,qylookcount,IsPast,Piczp,Famous,Up_Time,Color,OverTime,MapKey,TemplateNum,ShowOrDisable,smsSwitch,Company_Skin_ID,bztx,agent ");
            strSql.Append(" FROM [Company_Basemeans] ");
            strSql.Append(" where id=@id ");
            // Declared as Int with size 4 and given its value separately; its name must match @id
            // in the where clause.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)
			};
            parameters[0].Value = id;

            // Only Tables[0] is read, so the helper's result is expected to hold at least one
            // table even when no row matches.
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Zero rows is the not-found case and leaves every property untouched; if more rows
            // came back, only row 0 would be read.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A SQL NULL arrives as DBNull.Value, which passes the != null test but whose
                // ToString() is empty. The empty-string test is what skips NULLs here, leaving id
                // at 0. Non-numeric text would make int.Parse throw.
                if (ds.Tables[0].Rows[0]["id"] != null && ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    this.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                // String columns get only the null test, so a NULL pname becomes "" rather than
                // null, because DBNull.Value.ToString() is empty.
                if (ds.Tables[0].Rows[0]["pname"] != null)
                {
                    pname = ds.Tables[0].Rows[0]["pname"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyname"] != null)
                {
                    qyname = ds.Tables[0].Rows[0]["qyname"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyname_en"] != null)
                {
                    qyname_en = ds.Tables[0].Rows[0]["qyname_en"].ToString();
                }
                if (ds.Tables[0].Rows[0]["yyzz"] != null)
                {
                    yyzz = ds.Tables[0].Rows[0]["yyzz"].ToString();
                }
                // Parsed only when the text is non-empty; a row with CompanyTypeID NULL leaves the
                // -1 initializer, giving CompanyTypeID == -1.
                if (ds.Tables[0].Rows[0]["CompanyTypeID"] != null && ds.Tables[0].Rows[0]["CompanyTypeID"].ToString() != "")
                {
                    CompanyTypeID = int.Parse(ds.Tables[0].Rows[0]["CompanyTypeID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CompanySizeTypeID"] != null && ds.Tables[0].Rows[0]["CompanySizeTypeID"].ToString() != "")
                {
                    CompanySizeTypeID = int.Parse(ds.Tables[0].Rows[0]["CompanySizeTypeID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["TradeID"] != null && ds.Tables[0].Rows[0]["TradeID"].ToString() != "")
                {
                    TradeID = int.Parse(ds.Tables[0].Rows[0]["TradeID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["qytype"] != null)
                {
                    qytype = ds.Tables[0].Rows[0]["qytype"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyhy"] != null)
                {
                    qyhy = ds.Tables[0].Rows[0]["qyhy"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyfrom"] != null)
                {
                    qyfrom = ds.Tables[0].Rows[0]["qyfrom"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyfromid"] != null)
                {
                    qyfromid = ds.Tables[0].Rows[0]["qyfromid"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qymoney"] != null)
                {
                    qymoney = ds.Tables[0].Rows[0]["qymoney"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyimg"] != null)
                {
                    qyimg = ds.Tables[0].Rows[0]["qyimg"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyfrdb"] != null)
                {
                    qyfrdb = ds.Tables[0].Rows[0]["qyfrdb"].ToString();
                }
                // Assigns the public property named _qyrycount, not a field; the column name
                // carries the same leading underscore.
                if (ds.Tables[0].Rows[0]["_qyrycount"] != null)
                {
                    _qyrycount = ds.Tables[0].Rows[0]["_qyrycount"].ToString();
                }
                // Dates are converted to text and parsed back with DateTime.Parse, both steps
                // using the current culture; a NULL column leaves qycltime null.
                if (ds.Tables[0].Rows[0]["qycltime"] != null && ds.Tables[0].Rows[0]["qycltime"].ToString() != "")
                {
                    qycltime = DateTime.Parse(ds.Tables[0].Rows[0]["qycltime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["qyjj"] != null)
                {
                    qyjj = ds.Tables[0].Rows[0]["qyjj"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qylxbm"] != null)
                {
                    qylxbm = ds.Tables[0].Rows[0]["qylxbm"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qylxr"] != null)
                {
                    qylxr = ds.Tables[0].Rows[0]["qylxr"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qylxrzw"] != null)
                {
                    qylxrzw = ds.Tables[0].Rows[0]["qylxrzw"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qylxmobile"] != null)
                {
                    qylxmobile = ds.Tables[0].Rows[0]["qylxmobile"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyqq"] != null)
                {
                    qyqq = ds.Tables[0].Rows[0]["qyqq"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyemail"] != null)
                {
                    qyemail = ds.Tables[0].Rows[0]["qyemail"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qycz"] != null)
                {
                    qycz = ds.Tables[0].Rows[0]["qycz"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qydizhi"] != null)
                {
                    qydizhi = ds.Tables[0].Rows[0]["qydizhi"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyhttp"] != null)
                {
                    qyhttp = ds.Tables[0].Rows[0]["qyhttp"].ToString();
                }
                // A NULL qylookcount keeps the 0 initializer.
                if (ds.Tables[0].Rows[0]["qylookcount"] != null && ds.Tables[0].Rows[0]["qylookcount"].ToString() != "")
                {
                    qylookcount = int.Parse(ds.Tables[0].Rows[0]["qylookcount"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsPast"] != null && ds.Tables[0].Rows[0]["IsPast"].ToString() != "")
                {
                    IsPast = int.Parse(ds.Tables[0].Rows[0]["IsPast"].ToString());
                }
                // Piczp's "0" default is replaced by "" when the column is NULL, because string
                // columns are copied without the empty-text test.
                if (ds.Tables[0].Rows[0]["Piczp"] != null)
                {
                    Piczp = ds.Tables[0].Rows[0]["Piczp"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Famous"] != null)
                {
                    Famous = ds.Tables[0].Rows[0]["Famous"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Up_Time"] != null && ds.Tables[0].Rows[0]["Up_Time"].ToString() != "")
                {
                    Up_Time = DateTime.Parse(ds.Tables[0].Rows[0]["Up_Time"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Color"] != null)
                {
                    Color = ds.Tables[0].Rows[0]["Color"].ToString();
                }
                if (ds.Tables[0].Rows[0]["OverTime"] != null && ds.Tables[0].Rows[0]["OverTime"].ToString() != "")
                {
                    OverTime = DateTime.Parse(ds.Tables[0].Rows[0]["OverTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["MapKey"] != null)
                {
                    MapKey = ds.Tables[0].Rows[0]["MapKey"].ToString();
                }
                // TemplateNum is int?, so a NULL column leaves it null instead of a sentinel
                // value.
                if (ds.Tables[0].Rows[0]["TemplateNum"] != null && ds.Tables[0].Rows[0]["TemplateNum"].ToString() != "")
                {
                    TemplateNum = int.Parse(ds.Tables[0].Rows[0]["TemplateNum"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ShowOrDisable"] != null)
                {
                    ShowOrDisable = ds.Tables[0].Rows[0]["ShowOrDisable"].ToString();
                }
                if (ds.Tables[0].Rows[0]["smsSwitch"] != null)
                {
                    smsSwitch = ds.Tables[0].Rows[0]["smsSwitch"].ToString();
                }
                // decimal.Parse reads the column's string form: a stored 3 prints as "3" and
                // becomes 3m.
                if (ds.Tables[0].Rows[0]["Company_Skin_ID"] != null && ds.Tables[0].Rows[0]["Company_Skin_ID"].ToString() != "")
                {
                    Company_Skin_ID = decimal.Parse(ds.Tables[0].Rows[0]["Company_Skin_ID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["bztx"] != null)
                {
                    bztx = ds.Tables[0].Rows[0]["bztx"].ToString();
                }
                // agent keeps -1 when the column is NULL, even though the property is nullable.
                if (ds.Tables[0].Rows[0]["agent"] != null && ds.Tables[0].Rows[0]["agent"].ToString() != "")
                {
                    agent = int.Parse(ds.Tables[0].Rows[0]["agent"].ToString());
                }
            }
        }



        /// <summary>
        /// Performs the same load as the id constructor, but keyed on pname. If several rows share
        /// that pname, only the first returned is used, and without an order by clause which row
        /// that is isn't fixed. No match leaves every default, including id 0.
        /// </summary>
        public Company_Basemeans(string pname)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,pname,qyname,qyname_en,yyzz,CompanyTypeID,CompanySizeTypeID,TradeID,qytype,qyhy,qyfrom,qyfromid,qymoney,qyimg,qyfrdb,_qyrycount,qycltime,qyjj,qylxbm,qylxr,qylxrzw,qylxmobile,qyqq,qyemail,qycz,qydizhi,qyhttp,qylookcount,IsPast,Piczp,Famous,Up_Time,Color,OverTime,MapKey,TemplateNum,ShowOrDisable,smsSwitch,Company_Skin_ID,bztx,agent ");
            strSql.Append(" FROM [Company_Basemeans] ");
            strSql.Append(" where pname=@pname ");
            // Built from the value alone, so SqlParameter infers its type from the .NET string
            // (NVarChar) instead of the VarChar(50) declared in Add and Update.
            SqlParameter[] parameters = {
					new SqlParameter("@pname", pname)
			};

            // Same single-table DataSet read as in the id constructor; the rest of this method
            // differs only in the key used.
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // id comes from the row, which is how a lookup by name produces the key that
                // Update later needs.
                if (ds.Tables[0].Rows[0]["id"] != null && ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    this.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                // this.pname is needed because the parameter pname hides the property; a bare
                // pname = ... here would overwrite only the argument.
                if (ds.Tables[0].Rows[0]["pname"] != null)
                {
                    this.pname = ds.Tables[0].Rows[0]["pname"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyname"] != null)
                {
                    qyname = ds.Tables[0].Rows[0]["qyname"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyname_en"] != null)
                {
                    qyname_en = ds.Tables[0].Rows[0]["qyname_en"].ToString();
                }
                if (ds.Tables[0].Rows[0]["yyzz"] != null)
                {
                    yyzz = ds.Tables[0].Rows[0]["yyzz"].ToString();
                }
                // As in the id constructor, the empty-text test keeps the -1 initializer when the
                // column is NULL.
                if (ds.Tables[0].Rows[0]["CompanyTypeID"] != null && ds.Tables[0].Rows[0]["CompanyTypeID"].ToString() != "")
                {
                    CompanyTypeID = int.Parse(ds.Tables[0].Rows[0]["CompanyTypeID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CompanySizeTypeID"] != null && ds.Tables[0].Rows[0]["CompanySizeTypeID"].ToString() != "")
                {
                    CompanySizeTypeID = int.Parse(ds.Tables[0].Rows[0]["CompanySizeTypeID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["TradeID"] != null && ds.Tables[0].Rows[0]["TradeID"].ToString() != "")
                {
                    TradeID = int.Parse(ds.Tables[0].Rows[0]["TradeID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["qytype"] != null)
                {
                    qytype = ds.Tables[0].Rows[0]["qytype"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyhy"] != null)
                {
                    qyhy = ds.Tables[0].Rows[0]["qyhy"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyfrom"] != null)
                {
                    qyfrom = ds.Tables[0].Rows[0]["qyfrom"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyfromid"] != null)
                {
                    qyfromid = ds.Tables[0].Rows[0]["qyfromid"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qymoney"] != null)
                {
                    qymoney = ds.Tables[0].Rows[0]["qymoney"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyimg"] != null)
                {
                    qyimg = ds.Tables[0].Rows[0]["qyimg"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyfrdb"] != null)
                {
                    qyfrdb = ds.Tables[0].Rows[0]["qyfrdb"].ToString();
                }
                // Writes the underscore-named property from the underscore-named column.
                if (ds.Tables[0].Rows[0]["_qyrycount"] != null)
                {
                    _qyrycount = ds.Tables[0].Rows[0]["_qyrycount"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qycltime"] != null && ds.Tables[0].Rows[0]["qycltime"].ToString() != "")
                {
                    qycltime = DateTime.Parse(ds.Tables[0].Rows[0]["qycltime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["qyjj"] != null)
                {
                    qyjj = ds.Tables[0].Rows[0]["qyjj"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qylxbm"] != null)
                {
                    qylxbm = ds.Tables[0].Rows[0]["qylxbm"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qylxr"] != null)
                {
                    qylxr = ds.Tables[0].Rows[0]["qylxr"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qylxrzw"] != null)
                {
                    qylxrzw = ds.Tables[0].Rows[0]["qylxrzw"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qylxmobile"] != null)
                {
                    qylxmobile = ds.Tables[0].Rows[0]["qylxmobile"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyqq"] != null)
                {
                    qyqq = ds.Tables[0].Rows[0]["qyqq"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyemail"] != null)
                {
                    qyemail = ds.Tables[0].Rows[0]["qyemail"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qycz"] != null)
                {
                    qycz = ds.Tables[0].Rows[0]["qycz"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qydizhi"] != null)
                {
                    qydizhi = ds.Tables[0].Rows[0]["qydizhi"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyhttp"] != null)
                {
                    qyhttp = ds.Tables[0].Rows[0]["qyhttp"].ToString();
                }
                // qylookcount stays 0 when the column is NULL.
                if (ds.Tables[0].Rows[0]["qylookcount"] != null && ds.Tables[0].Rows[0]["qylookcount"].ToString() != "")
                {
                    qylookcount = int.Parse(ds.Tables[0].Rows[0]["qylookcount"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsPast"] != null && ds.Tables[0].Rows[0]["IsPast"].ToString() != "")
                {
                    IsPast = int.Parse(ds.Tables[0].Rows[0]["IsPast"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Piczp"] != null)
                {
                    Piczp = ds.Tables[0].Rows[0]["Piczp"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Famous"] != null)
                {
                    Famous = ds.Tables[0].Rows[0]["Famous"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Up_Time"] != null && ds.Tables[0].Rows[0]["Up_Time"].ToString() != "")
                {
                    Up_Time = DateTime.Parse(ds.Tables[0].Rows[0]["Up_Time"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Color"] != null)
                {
                    Color = ds.Tables[0].Rows[0]["Color"].ToString();
                }
                if (ds.Tables[0].Rows[0]["OverTime"] != null && ds.Tables[0].Rows[0]["OverTime"].ToString() != "")
                {
                    OverTime = DateTime.Parse(ds.Tables[0].Rows[0]["OverTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["MapKey"] != null)
                {
                    MapKey = ds.Tables[0].Rows[0]["MapKey"].ToString();
                }
                if (ds.Tables[0].Rows[0]["TemplateNum"] != null && ds.Tables[0].Rows[0]["TemplateNum"].ToString() != "")
                {
                    TemplateNum = int.Parse(ds.Tables[0].Rows[0]["TemplateNum"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ShowOrDisable"] != null)
                {
                    ShowOrDisable = ds.Tables[0].Rows[0]["ShowOrDisable"].ToString();
                }
                if (ds.Tables[0].Rows[0]["smsSwitch"] != null)
                {
                    smsSwitch = ds.Tables[0].Rows[0]["smsSwitch"].ToString();
                }
                // Float column read back through its text form into a decimal.
                if (ds.Tables[0].Rows[0]["Company_Skin_ID"] != null && ds.Tables[0].Rows[0]["Company_Skin_ID"].ToString() != "")
                {
                    Company_Skin_ID = decimal.Parse(ds.Tables[0].Rows[0]["Company_Skin_ID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["bztx"] != null)
                {
                    bztx = ds.Tables[0].Rows[0]["bztx"].ToString();
                }
                // agent stays -1 on a NULL column.
                if (ds.Tables[0].Rows[0]["agent"] != null && ds.Tables[0].Rows[0]["agent"].ToString() != "")
                {
                    agent = int.Parse(ds.Tables[0].Rows[0]["agent"].ToString());
                }
            }
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int id)
        {
            // Checks the argument id, not this.id, and leaves the instance unchanged; the count(1)
            // query returns one number, and the method returns whatever DbHelperSQL.Exists makes
            // of it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from [Company_Basemeans]");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)
			};
            // Value set after construction because the constructor overload used only fixes the
            // type and size.
            parameters[0].Value = id;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add()
        {
            // Inserts every property except id, and returns the result of select @@IDENTITY, the
            // last identity value generated in the connection's session, as an int. It does not
            // copy that value into this.id, so a caller who goes on to Update must assign it
            // first.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [Company_Basemeans] (");
            // This column order, the @-names below and parameters[0..39] must line up. Parameters
            // bind by name, but the Value assignments go by array index, so inserting a column
            // means shifting every later index.
            strSql.Append("pname,qyname,qyname_en,yyzz,CompanyTypeID,CompanySizeTypeID,TradeID,qytype,qyhy,qyfrom,qyfromid,qymoney,qyimg,qyfrdb,_qyrycount,qycltime,qyjj,qylxbm,qylxr,qylxrzw,qylxmobile,qyqq,qyemail,qycz,qydizhi,qyhttp,qylookcount,IsPast,Piczp,Famous,Up_Time,Color,OverTime,MapKey,TemplateNum,ShowOrDisable,smsSwitch,Company_Skin_ID,bztx,agent)");
            strSql.Append(" values (");
            strSql.Append("@pname,@qyname,@qyname_en,@yyzz,@CompanyTypeID,@CompanySizeTypeID,@TradeID,@qytype,@qyhy,@qyfrom,@qyfromid,@qymoney,@qyimg,@qyfrdb,@_qyrycount,@qycltime,@qyjj,@qylxbm,@qylxr,@qylxrzw,@qylxmobile,@qyqq,@qyemail,@qycz,@qydizhi,@qyhttp,@qylookcount,@IsPast,@Piczp,@Famous,@Up_Time,@Color,@OverTime,@MapKey,@TemplateNum,@ShowOrDisable,@smsSwitch,@Company_Skin_ID,@bztx,@agent)");
            // Sent in the same batch as the insert so that @@IDENTITY refers to the row just
            // added.
            strSql.Append(";select @@IDENTITY");
            // Types and lengths are declared per parameter: @qyjj is Text, @bztx is NVarChar(300)
            // while the other strings are VarChar, and @Company_Skin_ID is Float though its
            // property is decimal?.
            SqlParameter[] parameters = {
					new SqlParameter("@pname", SqlDbType.VarChar,50),
					new SqlParameter("@qyname", SqlDbType.VarChar,50),
					new SqlParameter("@qyname_en", SqlDbType.VarChar,50),
					new SqlParameter("@yyzz", SqlDbType.VarChar,500),
					new SqlParameter("@CompanyTypeID", SqlDbType.Int,4),
					new SqlParameter("@CompanySizeTypeID", SqlDbType.Int,4),
					new SqlParameter("@TradeID", SqlDbType.Int,4),
					new SqlParameter("@qytype", SqlDbType.VarChar,50),
					new SqlParameter("@qyhy", SqlDbType.VarChar,50),
					new SqlParameter("@qyfrom", SqlDbType.VarChar,50),
					new SqlParameter("@qyfromid", SqlDbType.VarChar,50),
					new SqlParameter("@qymoney", SqlDbType.VarChar,50),
					new SqlParameter("@qyimg", SqlDbType.VarChar,500),
					new SqlParameter("@qyfrdb", SqlDbType.VarChar,50),
					new SqlParameter("@_qyrycount", SqlDbType.VarChar,50),
					new SqlParameter("@qycltime", SqlDbType.DateTime),
					new SqlParameter("@qyjj", SqlDbType.Text),
					new SqlParameter("@qylxbm", SqlDbType.VarChar,50),
					new SqlParameter("@qylxr", SqlDbType.VarChar,50),
					new SqlParameter("@qylxrzw", SqlDbType.VarChar,50),
					new SqlParameter("@qylxmobile", SqlDbType.VarChar,50),
					new SqlParameter("@qyqq", SqlDbType.VarChar,50),
					new SqlParameter("@qyemail", SqlDbType.VarChar,50),
					new SqlParameter("@qycz", SqlDbType.VarChar,50),
					new SqlParameter("@qydizhi", SqlDbType.VarChar,300),
					new SqlParameter("@qyhttp", SqlDbType.VarChar,50),
					new SqlParameter("@qylookcount", SqlDbType.Int,4),
					new SqlParameter("@IsPast", SqlDbType.Int,4),
					new SqlParameter("@Piczp", SqlDbType.VarChar,50),
					new SqlParameter("@Famous", SqlDbType.VarChar,50),
					new SqlParameter("@Up_Time", SqlDbType.DateTime),
					new SqlParameter("@Color", SqlDbType.VarChar,10),
					new SqlParameter("@OverTime", SqlDbType.DateTime),
					new SqlParameter("@MapKey", SqlDbType.VarChar,50),
					new SqlParameter("@TemplateNum", SqlDbType.Int,4),
					new SqlParameter("@ShowOrDisable", SqlDbType.VarChar,50),
					new SqlParameter("@smsSwitch", SqlDbType.VarChar,4),
					new SqlParameter("@Company_Skin_ID", SqlDbType.Float,8),
					new SqlParameter("@bztx", SqlDbType.NVarChar,300),
					new SqlParameter("@agent", SqlDbType.Int,4)};
            // Index i must be the i-th entry of the array above; for example, parameters[14] is
            // @_qyrycount and receives the _qyrycount property.
            parameters[0].Value = pname;
            parameters[1].Value = qyname;
            parameters[2].Value = qyname_en;
            parameters[3].Value = yyzz;
            parameters[4].Value = CompanyTypeID;
            parameters[5].Value = CompanySizeTypeID;
            parameters[6].Value = TradeID;
            parameters[7].Value = qytype;
            parameters[8].Value = qyhy;
            parameters[9].Value = qyfrom;
            parameters[10].Value = qyfromid;
            parameters[11].Value = qymoney;
            parameters[12].Value = qyimg;
            parameters[13].Value = qyfrdb;
            parameters[14].Value = _qyrycount;
            // Nullable values are assigned as they stand, so an unset qycltime is passed as a null
            // Value.
            parameters[15].Value = qycltime;
            parameters[16].Value = qyjj;
            parameters[17].Value = qylxbm;
            parameters[18].Value = qylxr;
            parameters[19].Value = qylxrzw;
            parameters[20].Value = qylxmobile;
            parameters[21].Value = qyqq;
            parameters[22].Value = qyemail;
            parameters[23].Value = qycz;
            parameters[24].Value = qydizhi;
            parameters[25].Value = qyhttp;
            parameters[26].Value = qylookcount;
            parameters[27].Value = IsPast;
            parameters[28].Value = Piczp;
            parameters[29].Value = Famous;
            parameters[30].Value = Up_Time;
            parameters[31].Value = Color;
            parameters[32].Value = OverTime;
            parameters[33].Value = MapKey;
            // TemplateNum is int?, so an unloaded object passes null here rather than a number.
            parameters[34].Value = TemplateNum;
            parameters[35].Value = ShowOrDisable;
            parameters[36].Value = smsSwitch;
            // The decimal? goes into a Float parameter, so it is converted to a double on the way
            // in.
            parameters[37].Value = Company_Skin_ID;
            parameters[38].Value = bztx;
            // agent starts at -1, so an object that never set it inserts -1.
            parameters[39].Value = agent;

            // GetSingle yields the one value produced by the batch, which is the identity from the
            // trailing select.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null result falls back to 0, so a return of 0 means no identity came back.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                // @@IDENTITY is numeric and arrives as a decimal such as 1057m, which
                // Convert.ToInt32 turns into 1057; a value beyond int range would throw
                // OverflowException.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update()
        {
            // Overwrites every column of the row whose id equals this.id with the current property
            // values; there is no partial update. An object built with new Company_Basemeans(),
            // given id and qyname only, writes CompanyTypeID -1 and Piczp "0" to that row. A
            // string loaded from a NULL column goes back as "", not NULL.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Company_Basemeans] set ");
            // Each assignment ends with a comma except the last one (agent), which is followed
            // directly by the where clause.
            strSql.Append("pname=@pname,");
            strSql.Append("qyname=@qyname,");
            strSql.Append("qyname_en=@qyname_en,");
            strSql.Append("yyzz=@yyzz,");
            strSql.Append("CompanyTypeID=@CompanyTypeID,");
            strSql.Append("CompanySizeTypeID=@CompanySizeTypeID,");
            strSql.Append("TradeID=@TradeID,");
            strSql.Append("qytype=@qytype,");
            strSql.Append("qyhy=@qyhy,");
            strSql.Append("qyfrom=@qyfrom,");
            strSql.Append("qyfromid=@qyfromid,");
            strSql.Append("qymoney=@qymoney,");
            strSql.Append("qyimg=@qyimg,");
            strSql.Append("qyfrdb=@qyfrdb,");
            strSql.Append("_qyrycount=@_qyrycount,");
            strSql.Append("qycltime=@qycltime,");
            strSql.Append("qyjj=@qyjj,");
            strSql.Append("qylxbm=@qylxbm,");
            strSql.Append("qylxr=@qylxr,");
            strSql.Append("qylxrzw=@qylxrzw,");
            strSql.Append("qylxmobile=@qylxmobile,");
            strSql.Append("qyqq=@qyqq,");
            strSql.Append("qyemail=@qyemail,");
            strSql.Append("qycz=@qycz,");
            strSql.Append("qydizhi=@qydizhi,");
            strSql.Append("qyhttp=@qyhttp,");
            strSql.Append("qylookcount=@qylookcount,");
            strSql.Append("IsPast=@IsPast,");
            strSql.Append("Piczp=@Piczp,");
            strSql.Append("Famous=@Famous,");
            strSql.Append("Up_Time=@Up_Time,");
            strSql.Append("Color=@Color,");
            strSql.Append("OverTime=@OverTime,");
            strSql.Append("MapKey=@MapKey,");
            strSql.Append("TemplateNum=@TemplateNum,");
            strSql.Append("ShowOrDisable=@ShowOrDisable,");
            strSql.Append("smsSwitch=@smsSwitch,");
            strSql.Append("Company_Skin_ID=@Company_Skin_ID,");
            strSql.Append("bztx=@bztx,");
            // No trailing comma here, because the where clause comes next.
            strSql.Append("agent=@agent");
            // The key comes from this.id, so an instance whose id is still 0 only matches a row
            // with id 0.
            strSql.Append(" where id=@id ");
            // The same 40 column parameters as in Add, in the same order, plus @id at the end.
            SqlParameter[] parameters = {
					new SqlParameter("@pname", SqlDbType.VarChar,50),
					new SqlParameter("@qyname", SqlDbType.VarChar,50),
					new SqlParameter("@qyname_en", SqlDbType.VarChar,50),
					new SqlParameter("@yyzz", SqlDbType.VarChar,500),
					new SqlParameter("@CompanyTypeID", SqlDbType.Int,4),
					new SqlParameter("@CompanySizeTypeID", SqlDbType.Int,4),
					new SqlParameter("@TradeID", SqlDbType.Int,4),
					new SqlParameter("@qytype", SqlDbType.VarChar,50),
					new SqlParameter("@qyhy", SqlDbType.VarChar,50),
					new SqlParameter("@qyfrom", SqlDbType.VarChar,50),
					new SqlParameter("@qyfromid", SqlDbType.VarChar,50),
					new SqlParameter("@qymoney", SqlDbType.VarChar,50),
					new SqlParameter("@qyimg", SqlDbType.VarChar,500),
					new SqlParameter("@qyfrdb", SqlDbType.VarChar,50),
					new SqlParameter("@_qyrycount", SqlDbType.VarChar,50),
					new SqlParameter("@qycltime", SqlDbType.DateTime),
					new SqlParameter("@qyjj", SqlDbType.Text),
					new SqlParameter("@qylxbm", SqlDbType.VarChar,50),
					new SqlParameter("@qylxr", SqlDbType.VarChar,50),
					new SqlParameter("@qylxrzw", SqlDbType.VarChar,50),
					new SqlParameter("@qylxmobile", SqlDbType.VarChar,50),
					new SqlParameter("@qyqq", SqlDbType.VarChar,50),
					new SqlParameter("@qyemail", SqlDbType.VarChar,50),
					new SqlParameter("@qycz", SqlDbType.VarChar,50),
					new SqlParameter("@qydizhi", SqlDbType.VarChar,300),
					new SqlParameter("@qyhttp", SqlDbType.VarChar,50),
					new SqlParameter("@qylookcount", SqlDbType.Int,4),
					new SqlParameter("@IsPast", SqlDbType.Int,4),
					new SqlParameter("@Piczp", SqlDbType.VarChar,50),
					new SqlParameter("@Famous", SqlDbType.VarChar,50),
					new SqlParameter("@Up_Time", SqlDbType.DateTime),
					new SqlParameter("@Color", SqlDbType.VarChar,10),
					new SqlParameter("@OverTime", SqlDbType.DateTime),
					new SqlParameter("@MapKey", SqlDbType.VarChar,50),
					new SqlParameter("@TemplateNum", SqlDbType.Int,4),
					new SqlParameter("@ShowOrDisable", SqlDbType.VarChar,50),
					new SqlParameter("@smsSwitch", SqlDbType.VarChar,4),
					new SqlParameter("@Company_Skin_ID", SqlDbType.Float,8),
					new SqlParameter("@bztx", SqlDbType.NVarChar,300),
					new SqlParameter("@agent", SqlDbType.Int,4),
					new SqlParameter("@id", SqlDbType.Int,4)};
            // Indices 0 to 39 match Add's assignments exactly, so a column added to one method
            // must be added to both at the same position.
            parameters[0].Value = pname;
            parameters[1].Value = qyname;
            parameters[2].Value = qyname_en;
            parameters[3].Value = yyzz;
            parameters[4].Value = CompanyTypeID;
            parameters[5].Value = CompanySizeTypeID;
            parameters[6].Value = TradeID;
            parameters[7].Value = qytype;
            parameters[8].Value = qyhy;
            parameters[9].Value = qyfrom;
            parameters[10].Value = qyfromid;
            parameters[11].Value = qymoney;
            parameters[12].Value = qyimg;
            parameters[13].Value = qyfrdb;
            parameters[14].Value = _qyrycount;
            parameters[15].Value = qycltime;
            parameters[16].Value = qyjj;
            parameters[17].Value = qylxbm;
            parameters[18].Value = qylxr;
            parameters[19].Value = qylxrzw;
            parameters[20].Value = qylxmobile;
            parameters[21].Value = qyqq;
            parameters[22].Value = qyemail;
            parameters[23].Value = qycz;
            parameters[24].Value = qydizhi;
            parameters[25].Value = qyhttp;
            parameters[26].Value = qylookcount;
            parameters[27].Value = IsPast;
            parameters[28].Value = Piczp;
            parameters[29].Value = Famous;
            parameters[30].Value = Up_Time;
            parameters[31].Value = Color;
            parameters[32].Value = OverTime;
            parameters[33].Value = MapKey;
            parameters[34].Value = TemplateNum;
            parameters[35].Value = ShowOrDisable;
            parameters[36].Value = smsSwitch;
            parameters[37].Value = Company_Skin_ID;
            parameters[38].Value = bztx;
            parameters[39].Value = agent;
            // @id is the 41st parameter (index 40) and takes this.id, not any argument.
            parameters[40].Value = id;

            // The count of affected rows returned by ExecuteSql decides the result.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // True when at least one row changed; false when this.id matched nothing.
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

            // Deletes by the argument id, not this.id, and leaves the instance's properties as
            // they were.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [Company_Basemeans] ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)
			};
            // Only the key is bound, so the values held in this object play no part in the delete.
            parameters[0].Value = id;

            // The affected-row count decides the bool result.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // True when a row was removed; false when no row had that id.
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

            // Refills this existing object from the row with the given id, using the same column
            // list and tests as the id constructor. It starts from whatever the object already
            // holds: a missing row changes nothing, and a NULL numeric or date column keeps the
            // previous value, while NULL string columns still become "". After loading a company
            // with TradeID 7, GetModel on a row whose TradeID is NULL leaves TradeID at 7.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,pname,qyname,qyname_en,yyzz,CompanyTypeID,CompanySizeTypeID,TradeID,qytype,qyhy,qyfrom,qyfromid,qymoney,qyimg,qyfrdb,_qyrycount,qycltime,qyjj,qylxbm,qylxr,qylxrzw,qylxmobile,qyqq,qyemail,qycz,qydizhi,qyhttp,qylookcount,IsPast,Piczp,Famous,Up_Time,Color,OverTime,MapKey,TemplateNum,ShowOrDisable,smsSwitch,Company_Skin_ID,bztx,agent ");
            strSql.Append(" FROM [Company_Basemeans] ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)
			};
            // The argument, not this.id, selects the row to load.
            parameters[0].Value = id;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // With no matching row the method returns, and every property, including id, still
            // holds the earlier values.
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["id"] != null && ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    // id is overwritten from the row, so after a successful call Update targets
                    // the newly loaded row.
                    this.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pname"] != null)
                {
                    pname = ds.Tables[0].Rows[0]["pname"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyname"] != null)
                {
                    qyname = ds.Tables[0].Rows[0]["qyname"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyname_en"] != null)
                {
                    qyname_en = ds.Tables[0].Rows[0]["qyname_en"].ToString();
                }
                if (ds.Tables[0].Rows[0]["yyzz"] != null)
                {
                    yyzz = ds.Tables[0].Rows[0]["yyzz"].ToString();
                }
                if (ds.Tables[0].Rows[0]["CompanyTypeID"] != null && ds.Tables[0].Rows[0]["CompanyTypeID"].ToString() != "")
                {
                    CompanyTypeID = int.Parse(ds.Tables[0].Rows[0]["CompanyTypeID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CompanySizeTypeID"] != null && ds.Tables[0].Rows[0]["CompanySizeTypeID"].ToString() != "")
                {
                    CompanySizeTypeID = int.Parse(ds.Tables[0].Rows[0]["CompanySizeTypeID"].ToString());
                }
                // A NULL TradeID keeps the value from before this call rather than resetting to
                // -1.
                if (ds.Tables[0].Rows[0]["TradeID"] != null && ds.Tables[0].Rows[0]["TradeID"].ToString() != "")
                {
                    TradeID = int.Parse(ds.Tables[0].Rows[0]["TradeID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["qytype"] != null)
                {
                    qytype = ds.Tables[0].Rows[0]["qytype"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyhy"] != null)
                {
                    qyhy = ds.Tables[0].Rows[0]["qyhy"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyfrom"] != null)
                {
                    qyfrom = ds.Tables[0].Rows[0]["qyfrom"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyfromid"] != null)
                {
                    qyfromid = ds.Tables[0].Rows[0]["qyfromid"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qymoney"] != null)
                {
                    qymoney = ds.Tables[0].Rows[0]["qymoney"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyimg"] != null)
                {
                    qyimg = ds.Tables[0].Rows[0]["qyimg"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyfrdb"] != null)
                {
                    qyfrdb = ds.Tables[0].Rows[0]["qyfrdb"].ToString();
                }
                if (ds.Tables[0].Rows[0]["_qyrycount"] != null)
                {
                    // String columns are always reassigned when the row exists, so stale text
                    // never survives a reload.
                    _qyrycount = ds.Tables[0].Rows[0]["_qyrycount"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qycltime"] != null && ds.Tables[0].Rows[0]["qycltime"].ToString() != "")
                {
                    qycltime = DateTime.Parse(ds.Tables[0].Rows[0]["qycltime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["qyjj"] != null)
                {
                    qyjj = ds.Tables[0].Rows[0]["qyjj"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qylxbm"] != null)
                {
                    qylxbm = ds.Tables[0].Rows[0]["qylxbm"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qylxr"] != null)
                {
                    qylxr = ds.Tables[0].Rows[0]["qylxr"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qylxrzw"] != null)
                {
                    qylxrzw = ds.Tables[0].Rows[0]["qylxrzw"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qylxmobile"] != null)
                {
                    qylxmobile = ds.Tables[0].Rows[0]["qylxmobile"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyqq"] != null)
                {
                    qyqq = ds.Tables[0].Rows[0]["qyqq"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyemail"] != null)
                {
                    qyemail = ds.Tables[0].Rows[0]["qyemail"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qycz"] != null)
                {
                    qycz = ds.Tables[0].Rows[0]["qycz"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qydizhi"] != null)
                {
                    qydizhi = ds.Tables[0].Rows[0]["qydizhi"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qyhttp"] != null)
                {
                    qyhttp = ds.Tables[0].Rows[0]["qyhttp"].ToString();
                }
                if (ds.Tables[0].Rows[0]["qylookcount"] != null && ds.Tables[0].Rows[0]["qylookcount"].ToString() != "")
                {
                    // A NULL qylookcount keeps the earlier count.
                    qylookcount = int.Parse(ds.Tables[0].Rows[0]["qylookcount"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsPast"] != null && ds.Tables[0].Rows[0]["IsPast"].ToString() != "")
                {
                    IsPast = int.Parse(ds.Tables[0].Rows[0]["IsPast"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Piczp"] != null)
                {
                    Piczp = ds.Tables[0].Rows[0]["Piczp"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Famous"] != null)
                {
                    Famous = ds.Tables[0].Rows[0]["Famous"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Up_Time"] != null && ds.Tables[0].Rows[0]["Up_Time"].ToString() != "")
                {
                    Up_Time = DateTime.Parse(ds.Tables[0].Rows[0]["Up_Time"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Color"] != null)
                {
                    Color = ds.Tables[0].Rows[0]["Color"].ToString();
                }
                // A NULL OverTime keeps the earlier date, which may be non-null from a previous
                // load.
                if (ds.Tables[0].Rows[0]["OverTime"] != null && ds.Tables[0].Rows[0]["OverTime"].ToString() != "")
                {
                    OverTime = DateTime.Parse(ds.Tables[0].Rows[0]["OverTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["MapKey"] != null)
                {
                    MapKey = ds.Tables[0].Rows[0]["MapKey"].ToString();
                }
                if (ds.Tables[0].Rows[0]["TemplateNum"] != null && ds.Tables[0].Rows[0]["TemplateNum"].ToString() != "")
                {
                    // TemplateNum keeps its earlier value on a NULL column.
                    TemplateNum = int.Parse(ds.Tables[0].Rows[0]["TemplateNum"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ShowOrDisable"] != null)
                {
                    ShowOrDisable = ds.Tables[0].Rows[0]["ShowOrDisable"].ToString();
                }
                if (ds.Tables[0].Rows[0]["smsSwitch"] != null)
                {
                    smsSwitch = ds.Tables[0].Rows[0]["smsSwitch"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Company_Skin_ID"] != null && ds.Tables[0].Rows[0]["Company_Skin_ID"].ToString() != "")
                {
                    // Float text parsed into the decimal? property, as in the constructors.
                    Company_Skin_ID = decimal.Parse(ds.Tables[0].Rows[0]["Company_Skin_ID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["bztx"] != null)
                {
                    bztx = ds.Tables[0].Rows[0]["bztx"].ToString();
                }
                if (ds.Tables[0].Rows[0]["agent"] != null && ds.Tables[0].Rows[0]["agent"].ToString() != "")
                {
                    // A NULL agent keeps the earlier value; on a fresh object that is -1.
                    agent = int.Parse(ds.Tables[0].Rows[0]["agent"].ToString());
                }
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // Returns every column of every row that matches strWhere as a DataSet, without
            // reading or changing this object's properties.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM [Company_Basemeans] ");
            // Trim() is called on strWhere directly, so a null argument throws
            // NullReferenceException; pass "" to list every row.
            if (strWhere.Trim() != "")
            {
                // The text is appended after where as given, so it must be a complete SQL
                // condition: "TradeID=3 and IsPast=0" produces select * FROM [Company_Basemeans]
                // where TradeID=3 and IsPast=0.
                strSql.Append(" where " + strWhere);
            }
            // Called without parameters, since any condition is already part of the SQL text.
            return DbHelperSQL.Query(strSql.ToString());
        }

        #endregion  BasicMethod
    }
}
