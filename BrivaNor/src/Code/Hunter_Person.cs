/*
 * Maps one row of the [Hunter_Person] table onto an object whose private fields mirror its
 * columns, and reads, inserts, updates and deletes that row through the DbHelperSQL helper. A
 * record is loaded either by the constructor that takes an id or by GetModel on an existing
 * instance. Both run the same parameterized select and copy each non-empty column into the
 * matching property. Add and Update send the current property values, so an instance should be
 * filled, usually by loading it, before Update, because Update rewrites every column. The Exists
 * overloads, GetList and Delete work from their arguments alone and leave the instance's fields
 * unchanged.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace BrivaNor.Code
{
	/// <summary>
	///猎头个人信息数据实体。
	/// </summary>
	[Serializable]
    public class Hunter_Person
	{
        #region variable
        /// <summary>
        /// Holds the key column. Add does not write it and does not set it afterwards; Update uses
        /// it only in the where clause; the two loaders assign it from the row.
        /// </summary>
        private int _id;
        private string _login;
        private string _pwd;
        private string _username;
        private string _headimg;
        /// <summary>
        /// Integer columns are held as nullable ints, so a NULL column can be told apart from 0. On
        /// load they stay null unless the column text is non-empty.
        /// </summary>
        private int? _isopen;
        private string _company;
        private int? _sure;
        private string _sex;
        private string _email;
        private string _phone;
        private string _addressid;
        private string _address;
        private string _workingtime;
        private string _currenttitle;
        private string _tradeid;
        private string _tradetext;
        private string _jobid;
        private string _jobtext;
        private int? _congyesure;
        private string _congyesuretext;
        private string _jianjie;
        private string _hezuocompany;
        private string _sfzimg;
        private int? _sfzsure;
        private string _sfzsuretext;
        private string _zigeimg;
        private int? _companysure;
        private string _companysuretext;
        private string _companyimg;
        private int? _level;
        private int? _level_guanzhu;
        private int? _level_zhiweicount;
        private int? _level_downjl;
        /// <summary>
        /// Both timestamps start at the moment the object is built. A loader whose column is NULL
        /// leaves this construction time in place, and Add writes it unless a caller replaces it.
        /// For example, an object built at 10:00 and inserted at 10:05 stores 10:00.
        /// </summary>
        private DateTime? _qiandao = DateTime.Now;
        private DateTime? _addtime = DateTime.Now;
        private int? _groupid; 
        #endregion variable
		/// <summary>
		/// Leaves every field at its default except the two timestamps. Callers use this form to
		/// fill properties for Add, or to call GetModel later.
		/// </summary>
		public Hunter_Person()
		{}
		#region Model
		/// <summary>
		/// Not part of the insert column list, so the database supplies the value on Add. The new
		/// key is returned by Add rather than stored here.
		/// </summary>
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string login
		{
			set{ _login=value;}
			get{return _login;}
		}
		public string pwd
		{
			set{ _pwd=value;}
			get{return _pwd;}
		}
		public string UserName
		{
			set{ _username=value;}
			get{return _username;}
		}
		public string headimg
		{
			set{ _headimg=value;}
			get{return _headimg;}
		}
		public int? isOpen
		{
			set{ _isopen=value;}
			get{return _isopen;}
		}
		public string Company
		{
			set{ _company=value;}
			get{return _company;}
		}
		/// <summary>
		/// 0未提出申请，1审核中，2审核成功，3审核失败
		/// </summary>		
		public int? sure
		{
			set{ _sure=value;}
			get{return _sure;}
		}
		/// <summary>
		/// 0=女，1=男
		/// </summary>		
		public string sex
		{
			set{ _sex=value;}
			get{return _sex;}
		}
		public string email
		{
			set{ _email=value;}
			get{return _email;}
		}
		public string phone
		{
			set{ _phone=value;}
			get{return _phone;}
		}
		public string addressID
		{
			set{ _addressid=value;}
			get{return _addressid;}
		}
		public string address
		{
			set{ _address=value;}
			get{return _address;}
		}
		public string workingTime
		{
			set{ _workingtime=value;}
			get{return _workingtime;}
		}
		public string currentTitle
		{
			set{ _currenttitle=value;}
			get{return _currenttitle;}
		}
		public string TradeID
		{
			set{ _tradeid=value;}
			get{return _tradeid;}
		}
		public string TradeText
		{
			set{ _tradetext=value;}
			get{return _tradetext;}
		}
		public string JobID
		{
			set{ _jobid=value;}
			get{return _jobid;}
		}
		public string JobText
		{
			set{ _jobtext=value;}
			get{return _jobtext;}
		}
		/// <summary>
		/// 0未提出认证，1认证中，2认证成功
		/// </summary>		
		public int? congyeSure
		{
			set{ _congyesure=value;}
			get{return _congyesure;}
		}
		public string congyeSureText
		{
			set{ _congyesuretext=value;}
			get{return _congyesuretext;}
		}
		public string jianjie
		{
			set{ _jianjie=value;}
			get{return _jianjie;}
		}
		public string hezuoCompany
		{
			set{ _hezuocompany=value;}
			get{return _hezuocompany;}
		}
		public string sfzImg
		{
			set{ _sfzimg=value;}
			get{return _sfzimg;}
		}
		/// <summary>
		/// 0未提出认证，1认证中，2认证成功
		/// </summary>		
		public int? sfzSure
		{
			set{ _sfzsure=value;}
			get{return _sfzsure;}
		}
		public string sfzSureText
		{
			set{ _sfzsuretext=value;}
			get{return _sfzsuretext;}
		}
		public string zigeImg
		{
			set{ _zigeimg=value;}
			get{return _zigeimg;}
		}
		/// <summary>
		/// 0未提出认证，1认证中，2认证成功
		/// </summary>		
		public int? CompanySure
		{
			set{ _companysure=value;}
			get{return _companysure;}
		}
		public string CompanySureText
		{
			set{ _companysuretext=value;}
			get{return _companysuretext;}
		}
		public string CompanyImg
		{
			set{ _companyimg=value;}
			get{return _companyimg;}
		}
		public int? Level
		{
			set{ _level=value;}
			get{return _level;}
		}
		/// <summary>
		/// 关注获得的
		/// </summary>		
		public int? Level_guanzhu
		{
			set{ _level_guanzhu=value;}
			get{return _level_guanzhu;}
		}
		public int? Level_zhiweiCount
		{
			set{ _level_zhiweicount=value;}
			get{return _level_zhiweicount;}
		}
		/// <summary>
		/// 直属下级奖励+3
		/// </summary>		
		public int? Level_downJL
		{
			set{ _level_downjl=value;}
			get{return _level_downjl;}
		}
		public DateTime? qiandao
		{
			set{ _qiandao=value;}
			get{return _qiandao;}
		}
		public DateTime? addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public int? groupID
		{
			set{ _groupid=value;}
			get{return _groupid;}
		}
		#endregion Model
        /// <summary>
        /// Builds an instance already loaded from the row with the given key. It runs the same
        /// select and column-by-column copy as GetModel. If no row matches, the object stays as the
        /// default constructor leaves it: id 0 and both timestamps set to the construction time.
        /// </summary>
        public Hunter_Person(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // The column order matches GetModel's select. The copy code below reads columns by
            // name, so a column added here must also be added to the name lookups. Otherwise it is
            // fetched but ignored.
            strSql.Append("select id,login,pwd,UserName,headimg,isOpen,Company,sure,sex,email,phone,addressID,address,workingTime,currentTitle,TradeID,TradeText,JobID,JobText,congyeSure,congyeSureText,jianjie,hezuoCompany,sfzImg,sfzSure,sfzSureText,zigeImg,CompanySure,CompanySureText,CompanyImg,Level,Level_guanzhu,Level_zhiweiCount,Level_downJL,qiandao,addtime,groupID ");
            strSql.Append(" FROM [Hunter_Person] ");
            strSql.Append(" where id=@id ");
            // The key is sent as a typed Int parameter bound by name to @id, and its value is set
            // by index right after.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            // Only the first table of the returned DataSet is read. Because the where clause is on
            // the key, only its first row is used.
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // With zero rows the whole copy is skipped and no exception is raised. The caller has
            // to inspect id or other fields to know whether anything was found.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A NULL column comes back as DBNull, whose ToString is empty, so the empty-string
                // test is what skips NULL keys before int.Parse. Parsing an empty string would
                // throw.
                if (ds.Tables[0].Rows[0]["id"] != null && ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    this.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                // String columns are copied even when NULL. DBNull.ToString yields an empty
                // string, so a NULL login becomes "" rather than null.
                if (ds.Tables[0].Rows[0]["login"] != null)
                {
                    this.login = ds.Tables[0].Rows[0]["login"].ToString();
                }
                if (ds.Tables[0].Rows[0]["pwd"] != null)
                {
                    this.pwd = ds.Tables[0].Rows[0]["pwd"].ToString();
                }
                if (ds.Tables[0].Rows[0]["UserName"] != null)
                {
                    this.UserName = ds.Tables[0].Rows[0]["UserName"].ToString();
                }
                if (ds.Tables[0].Rows[0]["headimg"] != null)
                {
                    this.headimg = ds.Tables[0].Rows[0]["headimg"].ToString();
                }
                // Same pattern as the key: a NULL isOpen leaves the property null, while a value
                // such as 1 is round-tripped through text, "1" then int.Parse, to 1.
                if (ds.Tables[0].Rows[0]["isOpen"] != null && ds.Tables[0].Rows[0]["isOpen"].ToString() != "")
                {
                    this.isOpen = int.Parse(ds.Tables[0].Rows[0]["isOpen"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Company"] != null)
                {
                    this.Company = ds.Tables[0].Rows[0]["Company"].ToString();
                }
                // For sure, the property's own summary lists 0 to 3 as the meaningful states. The
                // code does not check the range, so any stored integer is accepted.
                if (ds.Tables[0].Rows[0]["sure"] != null && ds.Tables[0].Rows[0]["sure"].ToString() != "")
                {
                    this.sure = int.Parse(ds.Tables[0].Rows[0]["sure"].ToString());
                }
                if (ds.Tables[0].Rows[0]["sex"] != null)
                {
                    this.sex = ds.Tables[0].Rows[0]["sex"].ToString();
                }
                if (ds.Tables[0].Rows[0]["email"] != null)
                {
                    this.email = ds.Tables[0].Rows[0]["email"].ToString();
                }
                if (ds.Tables[0].Rows[0]["phone"] != null)
                {
                    this.phone = ds.Tables[0].Rows[0]["phone"].ToString();
                }
                if (ds.Tables[0].Rows[0]["addressID"] != null)
                {
                    this.addressID = ds.Tables[0].Rows[0]["addressID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["address"] != null)
                {
                    this.address = ds.Tables[0].Rows[0]["address"].ToString();
                }
                if (ds.Tables[0].Rows[0]["workingTime"] != null)
                {
                    this.workingTime = ds.Tables[0].Rows[0]["workingTime"].ToString();
                }
                if (ds.Tables[0].Rows[0]["currentTitle"] != null)
                {
                    this.currentTitle = ds.Tables[0].Rows[0]["currentTitle"].ToString();
                }
                if (ds.Tables[0].Rows[0]["TradeID"] != null)
                {
                    this.TradeID = ds.Tables[0].Rows[0]["TradeID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["TradeText"] != null)
                {
                    this.TradeText = ds.Tables[0].Rows[0]["TradeText"].ToString();
                }
                if (ds.Tables[0].Rows[0]["JobID"] != null)
                {
                    this.JobID = ds.Tables[0].Rows[0]["JobID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["JobText"] != null)
                {
                    this.JobText = ds.Tables[0].Rows[0]["JobText"].ToString();
                }
                if (ds.Tables[0].Rows[0]["congyeSure"] != null && ds.Tables[0].Rows[0]["congyeSure"].ToString() != "")
                {
                    this.congyeSure = int.Parse(ds.Tables[0].Rows[0]["congyeSure"].ToString());
                }
                if (ds.Tables[0].Rows[0]["congyeSureText"] != null)
                {
                    this.congyeSureText = ds.Tables[0].Rows[0]["congyeSureText"].ToString();
                }
                if (ds.Tables[0].Rows[0]["jianjie"] != null)
                {
                    this.jianjie = ds.Tables[0].Rows[0]["jianjie"].ToString();
                }
                if (ds.Tables[0].Rows[0]["hezuoCompany"] != null)
                {
                    this.hezuoCompany = ds.Tables[0].Rows[0]["hezuoCompany"].ToString();
                }
                if (ds.Tables[0].Rows[0]["sfzImg"] != null)
                {
                    this.sfzImg = ds.Tables[0].Rows[0]["sfzImg"].ToString();
                }
                if (ds.Tables[0].Rows[0]["sfzSure"] != null && ds.Tables[0].Rows[0]["sfzSure"].ToString() != "")
                {
                    this.sfzSure = int.Parse(ds.Tables[0].Rows[0]["sfzSure"].ToString());
                }
                if (ds.Tables[0].Rows[0]["sfzSureText"] != null)
                {
                    this.sfzSureText = ds.Tables[0].Rows[0]["sfzSureText"].ToString();
                }
                if (ds.Tables[0].Rows[0]["zigeImg"] != null)
                {
                    this.zigeImg = ds.Tables[0].Rows[0]["zigeImg"].ToString();
                }
                if (ds.Tables[0].Rows[0]["CompanySure"] != null && ds.Tables[0].Rows[0]["CompanySure"].ToString() != "")
                {
                    this.CompanySure = int.Parse(ds.Tables[0].Rows[0]["CompanySure"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CompanySureText"] != null)
                {
                    this.CompanySureText = ds.Tables[0].Rows[0]["CompanySureText"].ToString();
                }
                if (ds.Tables[0].Rows[0]["CompanyImg"] != null)
                {
                    this.CompanyImg = ds.Tables[0].Rows[0]["CompanyImg"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Level"] != null && ds.Tables[0].Rows[0]["Level"].ToString() != "")
                {
                    this.Level = int.Parse(ds.Tables[0].Rows[0]["Level"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Level_guanzhu"] != null && ds.Tables[0].Rows[0]["Level_guanzhu"].ToString() != "")
                {
                    this.Level_guanzhu = int.Parse(ds.Tables[0].Rows[0]["Level_guanzhu"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Level_zhiweiCount"] != null && ds.Tables[0].Rows[0]["Level_zhiweiCount"].ToString() != "")
                {
                    this.Level_zhiweiCount = int.Parse(ds.Tables[0].Rows[0]["Level_zhiweiCount"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Level_downJL"] != null && ds.Tables[0].Rows[0]["Level_downJL"].ToString() != "")
                {
                    this.Level_downJL = int.Parse(ds.Tables[0].Rows[0]["Level_downJL"].ToString());
                }
                // The DateTime is turned into text and parsed back with the current culture on
                // both sides. A NULL qiandao keeps the construction-time default set on the field.
                if (ds.Tables[0].Rows[0]["qiandao"] != null && ds.Tables[0].Rows[0]["qiandao"].ToString() != "")
                {
                    this.qiandao = DateTime.Parse(ds.Tables[0].Rows[0]["qiandao"].ToString());
                }
                // As with qiandao, a NULL addtime leaves the field at the construction time rather
                // than null.
                if (ds.Tables[0].Rows[0]["addtime"] != null && ds.Tables[0].Rows[0]["addtime"].ToString() != "")
                {
                    this.addtime = DateTime.Parse(ds.Tables[0].Rows[0]["addtime"].ToString());
                }
                // groupID is the last column copied. It follows the same empty-check-then-parse
                // rule as the other integer columns.
                if (ds.Tables[0].Rows[0]["groupID"] != null && ds.Tables[0].Rows[0]["groupID"].ToString() != "")
                {
                    this.groupID = int.Parse(ds.Tables[0].Rows[0]["groupID"].ToString());
                }
            }
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			// Checks a key without looking at this instance's id field. The count query returns a
			// single number, and the helper's Exists call turns it into the boolean result.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from [Hunter_Person]");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			// The result depends only on the row count for this key, so the object's loaded state
			// has no effect on the answer.
			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add()
		{
			// Inserts every property except id as a new row and returns the key the database
			// assigned. The returned key is not written back into the id property.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into [Hunter_Person] (");
			strSql.Append("login,pwd,UserName,headimg,isOpen,Company,sure,sex,email,phone,addressID,address,workingTime,currentTitle,TradeID,TradeText,JobID,JobText,congyeSure,congyeSureText,jianjie,hezuoCompany,sfzImg,sfzSure,sfzSureText,zigeImg,CompanySure,CompanySureText,CompanyImg,Level,Level_guanzhu,Level_zhiweiCount,Level_downJL,qiandao,addtime,groupID)");
			strSql.Append(" values (");
			strSql.Append("@login,@pwd,@UserName,@headimg,@isOpen,@Company,@sure,@sex,@email,@phone,@addressID,@address,@workingTime,@currentTitle,@TradeID,@TradeText,@JobID,@JobText,@congyeSure,@congyeSureText,@jianjie,@hezuoCompany,@sfzImg,@sfzSure,@sfzSureText,@zigeImg,@CompanySure,@CompanySureText,@CompanyImg,@Level,@Level_guanzhu,@Level_zhiweiCount,@Level_downJL,@qiandao,@addtime,@groupID)");
			// The second statement runs in the same batch, so @@IDENTITY gives the identity value
			// produced by the insert just above. That value is what GetSingle returns.
			strSql.Append(";select @@IDENTITY");
			// Parameter types and sizes follow the column declarations: NVarChar 50 for short
			// text, NVarChar 500 for headimg, jianjie and the image paths, and Int or DateTime
			// elsewhere. Longer strings are cut or refused according to these sizes.
			SqlParameter[] parameters = {	
					new SqlParameter("@login", SqlDbType.NVarChar,50),
					new SqlParameter("@pwd", SqlDbType.NVarChar,50),
					new SqlParameter("@UserName", SqlDbType.NVarChar,50),
					new SqlParameter("@headimg", SqlDbType.NVarChar,500),
					new SqlParameter("@isOpen", SqlDbType.Int,4),
					new SqlParameter("@Company", SqlDbType.NVarChar,50),
					new SqlParameter("@sure", SqlDbType.Int,4),
					new SqlParameter("@sex", SqlDbType.NVarChar,50),
					new SqlParameter("@email", SqlDbType.NVarChar,50),
					new SqlParameter("@phone", SqlDbType.NVarChar,50),
					new SqlParameter("@addressID", SqlDbType.NVarChar,50),
					new SqlParameter("@address", SqlDbType.NVarChar,50),
					new SqlParameter("@workingTime", SqlDbType.NVarChar,50),
					new SqlParameter("@currentTitle", SqlDbType.NVarChar,50),
					new SqlParameter("@TradeID", SqlDbType.NVarChar,50),
					new SqlParameter("@TradeText", SqlDbType.NVarChar,50),
					new SqlParameter("@JobID", SqlDbType.NVarChar,50),
					new SqlParameter("@JobText", SqlDbType.NVarChar,50),
					new SqlParameter("@congyeSure", SqlDbType.Int,4),
					new SqlParameter("@congyeSureText", SqlDbType.NVarChar,50),
					new SqlParameter("@jianjie", SqlDbType.NVarChar,500),
					new SqlParameter("@hezuoCompany", SqlDbType.NVarChar,50),
					new SqlParameter("@sfzImg", SqlDbType.NVarChar,500),
					new SqlParameter("@sfzSure", SqlDbType.Int,4),
					new SqlParameter("@sfzSureText", SqlDbType.NVarChar,50),
					new SqlParameter("@zigeImg", SqlDbType.NVarChar,500),
					new SqlParameter("@CompanySure", SqlDbType.Int,4),
					new SqlParameter("@CompanySureText", SqlDbType.NVarChar,50),
					new SqlParameter("@CompanyImg", SqlDbType.NVarChar,500),
					new SqlParameter("@Level", SqlDbType.Int,4),
					new SqlParameter("@Level_guanzhu", SqlDbType.Int,4),
					new SqlParameter("@Level_zhiweiCount", SqlDbType.Int,4),
					new SqlParameter("@Level_downJL", SqlDbType.Int,4),
					new SqlParameter("@qiandao", SqlDbType.DateTime),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@groupID", SqlDbType.Int,4)};
			// Values are assigned by array index, so index n must match the nth SqlParameter
			// above. Inserting a column in the middle of the array means renumbering every later
			// assignment.
			parameters[0].Value = login;
			parameters[1].Value = pwd;
			parameters[2].Value = UserName;
			parameters[3].Value = headimg;
			// Nullable ints are passed as they are. A property never set contributes a null value
			// rather than 0.
			parameters[4].Value = isOpen;
			parameters[5].Value = Company;
			parameters[6].Value = sure;
			parameters[7].Value = sex;
			parameters[8].Value = email;
			parameters[9].Value = phone;
			parameters[10].Value = addressID;
			parameters[11].Value = address;
			parameters[12].Value = workingTime;
			parameters[13].Value = currentTitle;
			parameters[14].Value = TradeID;
			parameters[15].Value = TradeText;
			parameters[16].Value = JobID;
			parameters[17].Value = JobText;
			parameters[18].Value = congyeSure;
			parameters[19].Value = congyeSureText;
			parameters[20].Value = jianjie;
			parameters[21].Value = hezuoCompany;
			parameters[22].Value = sfzImg;
			parameters[23].Value = sfzSure;
			parameters[24].Value = sfzSureText;
			parameters[25].Value = zigeImg;
			parameters[26].Value = CompanySure;
			parameters[27].Value = CompanySureText;
			parameters[28].Value = CompanyImg;
			parameters[29].Value = Level;
			parameters[30].Value = Level_guanzhu;
			parameters[31].Value = Level_zhiweiCount;
			parameters[32].Value = Level_downJL;
			// Unless changed after construction, qiandao and addtime carry the time the object was
			// built, not the time of the insert.
			parameters[33].Value = qiandao;
			parameters[34].Value = addtime;
			parameters[35].Value = groupID;

			// GetSingle yields the first column of the first result, which here is the @@IDENTITY
			// value from the trailing select.
			object obj = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			// A null result is mapped to 0, so callers can treat 0 as no key obtained.
			if (obj == null)
			{
				return 0;
			}
			else
			{
				// @@IDENTITY is returned as a decimal. Convert.ToInt32 turns a result such as 42
				// into the int 42.
				return Convert.ToInt32(obj);
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update()
		{
			// Rewrites every non-key column of the row whose key equals the id property with the
			// current property values. Fields that were never loaded or set overwrite the stored
			// data with their defaults, so load first with GetModel or the id constructor.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Hunter_Person] set ");
			strSql.Append("login=@login,");
			strSql.Append("pwd=@pwd,");
			strSql.Append("UserName=@UserName,");
			strSql.Append("headimg=@headimg,");
			strSql.Append("isOpen=@isOpen,");
			strSql.Append("Company=@Company,");
			strSql.Append("sure=@sure,");
			strSql.Append("sex=@sex,");
			strSql.Append("email=@email,");
			strSql.Append("phone=@phone,");
			strSql.Append("addressID=@addressID,");
			strSql.Append("address=@address,");
			strSql.Append("workingTime=@workingTime,");
			strSql.Append("currentTitle=@currentTitle,");
			strSql.Append("TradeID=@TradeID,");
			strSql.Append("TradeText=@TradeText,");
			strSql.Append("JobID=@JobID,");
			strSql.Append("JobText=@JobText,");
			strSql.Append("congyeSure=@congyeSure,");
			strSql.Append("congyeSureText=@congyeSureText,");
			strSql.Append("jianjie=@jianjie,");
			strSql.Append("hezuoCompany=@hezuoCompany,");
			strSql.Append("sfzImg=@sfzImg,");
			strSql.Append("sfzSure=@sfzSure,");
			strSql.Append("sfzSureText=@sfzSureText,");
			strSql.Append("zigeImg=@zigeImg,");
			strSql.Append("CompanySure=@CompanySure,");
			strSql.Append("CompanySureText=@CompanySureText,");
			strSql.Append("CompanyImg=@CompanyImg,");
			strSql.Append("Level=@Level,");
			strSql.Append("Level_guanzhu=@Level_guanzhu,");
			strSql.Append("Level_zhiweiCount=@Level_zhiweiCount,");
			strSql.Append("Level_downJL=@Level_downJL,");
			strSql.Append("qiandao=@qiandao,");
			strSql.Append("addtime=@addtime,");
			// The last assignment has no trailing comma. The where clause follows directly, so a
			// new column appended after it must add a comma here.
			strSql.Append("groupID=@groupID");
			// The key comes from the id property. With id 0, as after the default constructor, the
			// update matches no row unless a row with key 0 exists.
			strSql.Append(" where id=@id ");
			// Same layout as Add's array, with @id appended last at index 36. Only the key
			// parameter differs between the two arrays.
			SqlParameter[] parameters = {
					new SqlParameter("@login", SqlDbType.NVarChar,50),
					new SqlParameter("@pwd", SqlDbType.NVarChar,50),
					new SqlParameter("@UserName", SqlDbType.NVarChar,50),
					new SqlParameter("@headimg", SqlDbType.NVarChar,500),
					new SqlParameter("@isOpen", SqlDbType.Int,4),
					new SqlParameter("@Company", SqlDbType.NVarChar,50),
					new SqlParameter("@sure", SqlDbType.Int,4),
					new SqlParameter("@sex", SqlDbType.NVarChar,50),
					new SqlParameter("@email", SqlDbType.NVarChar,50),
					new SqlParameter("@phone", SqlDbType.NVarChar,50),
					new SqlParameter("@addressID", SqlDbType.NVarChar,50),
					new SqlParameter("@address", SqlDbType.NVarChar,50),
					new SqlParameter("@workingTime", SqlDbType.NVarChar,50),
					new SqlParameter("@currentTitle", SqlDbType.NVarChar,50),
					new SqlParameter("@TradeID", SqlDbType.NVarChar,50),
					new SqlParameter("@TradeText", SqlDbType.NVarChar,50),
					new SqlParameter("@JobID", SqlDbType.NVarChar,50),
					new SqlParameter("@JobText", SqlDbType.NVarChar,50),
					new SqlParameter("@congyeSure", SqlDbType.Int,4),
					new SqlParameter("@congyeSureText", SqlDbType.NVarChar,50),
					new SqlParameter("@jianjie", SqlDbType.NVarChar,500),
					new SqlParameter("@hezuoCompany", SqlDbType.NVarChar,50),
					new SqlParameter("@sfzImg", SqlDbType.NVarChar,500),
					new SqlParameter("@sfzSure", SqlDbType.Int,4),
					new SqlParameter("@sfzSureText", SqlDbType.NVarChar,50),
					new SqlParameter("@zigeImg", SqlDbType.NVarChar,500),
					new SqlParameter("@CompanySure", SqlDbType.Int,4),
					new SqlParameter("@CompanySureText", SqlDbType.NVarChar,50),
					new SqlParameter("@CompanyImg", SqlDbType.NVarChar,500),
					new SqlParameter("@Level", SqlDbType.Int,4),
					new SqlParameter("@Level_guanzhu", SqlDbType.Int,4),
					new SqlParameter("@Level_zhiweiCount", SqlDbType.Int,4),
					new SqlParameter("@Level_downJL", SqlDbType.Int,4),
					new SqlParameter("@qiandao", SqlDbType.DateTime),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@groupID", SqlDbType.Int,4),
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = login;
			parameters[1].Value = pwd;
			parameters[2].Value = UserName;
			parameters[3].Value = headimg;
			parameters[4].Value = isOpen;
			parameters[5].Value = Company;
			parameters[6].Value = sure;
			parameters[7].Value = sex;
			parameters[8].Value = email;
			parameters[9].Value = phone;
			parameters[10].Value = addressID;
			parameters[11].Value = address;
			parameters[12].Value = workingTime;
			parameters[13].Value = currentTitle;
			parameters[14].Value = TradeID;
			parameters[15].Value = TradeText;
			parameters[16].Value = JobID;
			parameters[17].Value = JobText;
			parameters[18].Value = congyeSure;
			parameters[19].Value = congyeSureText;
			parameters[20].Value = jianjie;
			parameters[21].Value = hezuoCompany;
			parameters[22].Value = sfzImg;
			parameters[23].Value = sfzSure;
			parameters[24].Value = sfzSureText;
			parameters[25].Value = zigeImg;
			parameters[26].Value = CompanySure;
			parameters[27].Value = CompanySureText;
			parameters[28].Value = CompanyImg;
			parameters[29].Value = Level;
			parameters[30].Value = Level_guanzhu;
			parameters[31].Value = Level_zhiweiCount;
			parameters[32].Value = Level_downJL;
			parameters[33].Value = qiandao;
			parameters[34].Value = addtime;
			parameters[35].Value = groupID;
			// The key is taken from this instance, unlike Delete and Exists, which take it as an
			// argument.
			parameters[36].Value = id;

			// ExecuteSql returns the affected row count. For a key lookup that count is 0 or 1.
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// Reports false when no row matched. For example, Update on an instance whose id is 7
			// returns false if key 7 is absent.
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
			
			// Deletes by the id argument, ignoring this instance's own id field. The instance's
			// fields are left as they are after the row is removed.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from [Hunter_Person] ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			// The row count tells whether a row with that key existed. It is 0 for a missing key,
			// which gives false.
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
			// Refills this existing instance from the row with the given key, and returns nothing.
			// With no matching row, fields keep their previous values, so a reused instance can
			// still show data from an earlier record.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,login,pwd,UserName,headimg,isOpen,Company,sure,sex,email,phone,addressID,address,workingTime,currentTitle,TradeID,TradeText,JobID,JobText,congyeSure,congyeSureText,jianjie,hezuoCompany,sfzImg,sfzSure,sfzSureText,zigeImg,CompanySure,CompanySureText,CompanyImg,Level,Level_guanzhu,Level_zhiweiCount,Level_downJL,qiandao,addtime,groupID ");
			strSql.Append(" FROM [Hunter_Person] ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			// The query and parameters match the id constructor. Only the first table's first row
			// is copied below.
			DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
			// Zero rows means every property is left as it was before the call.
			if (ds.Tables[0].Rows.Count > 0)
			{
				// The row is fetched once here and reused for all the lookups below. The id
				// constructor repeats the full table and row indexing on every column instead.
				DataRow row = ds.Tables[0].Rows[0];
				// The empty-string test skips NULL keys, because DBNull.ToString yields an empty
				// string. For example, "15" parses to 15.
				if (row["id"] != null && row["id"].ToString() != "")
				{
					this.id = int.Parse(row["id"].ToString());
				}
				if (row["login"] != null)
				{
					this.login = row["login"].ToString();
				}
				if (row["pwd"] != null)
				{
					this.pwd = row["pwd"].ToString();
				}
				if (row["UserName"] != null)
				{
					this.UserName = row["UserName"].ToString();
				}
				if (row["headimg"] != null)
				{
					this.headimg = row["headimg"].ToString();
				}
				if (row["isOpen"] != null && row["isOpen"].ToString() != "")
				{
					this.isOpen = int.Parse(row["isOpen"].ToString());
				}
				if (row["Company"] != null)
				{
					this.Company = row["Company"].ToString();
				}
				if (row["sure"] != null && row["sure"].ToString() != "")
				{
					this.sure = int.Parse(row["sure"].ToString());
				}
				if (row["sex"] != null)
				{
					this.sex = row["sex"].ToString();
				}
				if (row["email"] != null)
				{
					this.email = row["email"].ToString();
				}
				if (row["phone"] != null)
				{
					this.phone = row["phone"].ToString();
				}
				if (row["addressID"] != null)
				{
					this.addressID = row["addressID"].ToString();
				}
				if (row["address"] != null)
				{
					this.address = row["address"].ToString();
				}
				if (row["workingTime"] != null)
				{
					this.workingTime = row["workingTime"].ToString();
				}
				if (row["currentTitle"] != null)
				{
					this.currentTitle = row["currentTitle"].ToString();
				}
				if (row["TradeID"] != null)
				{
					this.TradeID = row["TradeID"].ToString();
				}
				if (row["TradeText"] != null)
				{
					this.TradeText = row["TradeText"].ToString();
				}
				if (row["JobID"] != null)
				{
					this.JobID = row["JobID"].ToString();
				}
				if (row["JobText"] != null)
				{
					this.JobText = row["JobText"].ToString();
				}
				if (row["congyeSure"] != null && row["congyeSure"].ToString() != "")
				{
					this.congyeSure = int.Parse(row["congyeSure"].ToString());
				}
				if (row["congyeSureText"] != null)
				{
					this.congyeSureText = row["congyeSureText"].ToString();
				}
				if (row["jianjie"] != null)
				{
					this.jianjie = row["jianjie"].ToString();
				}
				if (row["hezuoCompany"] != null)
				{
					this.hezuoCompany = row["hezuoCompany"].ToString();
				}
				if (row["sfzImg"] != null)
				{
					this.sfzImg = row["sfzImg"].ToString();
				}
				if (row["sfzSure"] != null && row["sfzSure"].ToString() != "")
				{
					this.sfzSure = int.Parse(row["sfzSure"].ToString());
				}
				if (row["sfzSureText"] != null)
				{
					this.sfzSureText = row["sfzSureText"].ToString();
				}
				if (row["zigeImg"] != null)
				{
					this.zigeImg = row["zigeImg"].ToString();
				}
				if (row["CompanySure"] != null && row["CompanySure"].ToString() != "")
				{
					this.CompanySure = int.Parse(row["CompanySure"].ToString());
				}
				if (row["CompanySureText"] != null)
				{
					this.CompanySureText = row["CompanySureText"].ToString();
				}
				if (row["CompanyImg"] != null)
				{
					this.CompanyImg = row["CompanyImg"].ToString();
				}
				if (row["Level"] != null && row["Level"].ToString() != "")
				{
					this.Level = int.Parse(row["Level"].ToString());
				}
				if (row["Level_guanzhu"] != null && row["Level_guanzhu"].ToString() != "")
				{
					this.Level_guanzhu = int.Parse(row["Level_guanzhu"].ToString());
				}
				if (row["Level_zhiweiCount"] != null && row["Level_zhiweiCount"].ToString() != "")
				{
					this.Level_zhiweiCount = int.Parse(row["Level_zhiweiCount"].ToString());
				}
				if (row["Level_downJL"] != null && row["Level_downJL"].ToString() != "")
				{
					this.Level_downJL = int.Parse(row["Level_downJL"].ToString());
				}
				// The value is round-tripped through culture-dependent text. A NULL qiandao leaves
				// the current value, which on a fresh instance is the construction time.
				if (row["qiandao"] != null && row["qiandao"].ToString() != "")
				{
					this.qiandao = DateTime.Parse(row["qiandao"].ToString());
				}
				if (row["addtime"] != null && row["addtime"].ToString() != "")
				{
					this.addtime = DateTime.Parse(row["addtime"].ToString());
				}
				// groupID is the last column handled. The integer pattern applies: NULL leaves it
				// unchanged, text such as "2" becomes 2.
				if (row["groupID"] != null && row["groupID"].ToString() != "")
				{
					this.groupID = int.Parse(row["groupID"].ToString());
				}
			}
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			// Returns all columns of every row that satisfies strWhere, without changing this
			// instance. strWhere is SQL text without the where keyword, such as "sure=2".
			StringBuilder strSql=new StringBuilder();
			// select * returns whatever columns the table has, unlike the fixed column list in the
			// loaders.
			strSql.Append("select * ");
			strSql.Append(" FROM [Hunter_Person] ");
			// An empty or all-space filter returns the whole table. A null strWhere throws here,
			// on the Trim call, before any query runs.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The call passes no parameters, so any values inside strWhere reach the database
			// exactly as written.
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 手机号或登录名是否已存在
		/// </summary>	
        public bool Exists_phone(string phone)
        {
            // Used to see whether a value is already taken. The one value is compared against both
            // phone and login, so "alice" is found whether it sits in either column.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Hunter_Person");
            // Both placeholders share one parameter, which is why the array below has a single
            // entry.
            strSql.Append(" where phone=@phone or login=@phone");
            // This constructor infers the SQL type from the .NET value, a string becoming
            // NVarChar, rather than using the explicit types of the other methods.
            SqlParameter[] parameters = { new SqlParameter("@phone", phone)
					};

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }
		/// <summary>
		/// 登录名和密码是否匹配
		/// </summary>	
        public bool Exists(string login,string pwd)
        {
            // Matches login and pwd against the stored columns exactly as given, and changes no
            // field of this instance.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Hunter_Person");
            // Both conditions must hold on the same row. A right login with another row's password
            // does not match.
            strSql.Append(" where login=@login and pwd=@pwd");
            SqlParameter[] parameters = { new SqlParameter("@login", login),
                                            new SqlParameter("@pwd", pwd)
					};
            // The count of matching rows is turned into a boolean by the helper, the same way as
            // in the other Exists overloads.
            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }
		#endregion  BasicMethod
	}
}
