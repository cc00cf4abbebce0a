/*
 * Holds one row of the [Collection] table in 49 private fields, one per column, and moves that row
 * to and from the database through DbHelperSQL. The id constructor and GetModel both read the row
 * whose id matches and copy its columns into the properties. Add and Update read the same
 * properties back and send them as command parameters. Add leaves id to the database and returns
 * the new identity value, while Update rewrites all 48 other columns of the row whose id equals
 * the id property, so an instance is normally loaded before it is updated. Exists and Delete act
 * only on the id they are given, and GetList returns whole rows filtered by a where clause built
 * by the caller.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
namespace BrivaNor.Code
{
	/// <summary>
	/// 数据访问类:Collection
	/// </summary>
	[Serializable]
	public class Collection
	{
		/// <summary>
		/// Leaves every field at its default: id is 0, and the strings and nullable ints are null.
		/// Such an instance is filled through the setters and then passed to Add, which never sends
		/// id.
		/// </summary>
		public Collection()
		{}
        #region Model
		/// <summary>
		/// Identity key of the row. Apart from the public setter, only the two loaders assign it.
		/// Add leaves it out, and Update uses it only in its where clause, so changing it changes
		/// which row Update overwrites.
		/// </summary>
		private int _id;
		/// <summary>
		/// Maps to the PageName column, which Add and Update send as VarChar of length 200.
		/// </summary>
		private string _pagename;
		/// <summary>
		/// Backs the lowercase type property and column, sent as VarChar 20.
		/// </summary>
		private string _type;
		/// <summary>
		/// Sent as Text, so unlike PageName its parameter carries no length.
		/// </summary>
		private string _pageurl;
		/// <summary>
		/// NumStart, NumCount, article_class and from_class are the only nullable int columns. The
		/// loaders assign them only when the column text is non-empty, and Add and Update send them
		/// as Int parameters of size 4.
		/// </summary>
		private int? _numstart;
		private int? _numcount;
		/// <summary>
		/// From here on most text fields come in Start/End pairs, such as TitleStart/TitleEnd and
		/// BodyStart/BodyEnd. Each pair is loaded, inserted and updated side by side, in the same
		/// order, everywhere in this class.
		/// </summary>
		private string _titlestart;
		private string _titleend;
		private string _bodystart;
		private string _bodyend;
		/// <summary>
		/// Backs the lowercase replace property and column, sent as VarChar 100 by Add and Update.
		/// </summary>
		private string _replace;
		/// <summary>
		/// Holds the Coding column, the shortest text parameter at VarChar 10.
		/// </summary>
		private string _coding;
		/// <summary>
		/// The int? article_class and the string article_name are loaded and saved independently of
		/// each other, and the same holds for from_class and from_name.
		/// </summary>
		private int? _article_class;
		private string _article_name;
		private int? _from_class;
		private string _from_name;
		/// <summary>
		/// zwListHost has no End partner, unlike its neighbours zwListStart and zwListEnd, but it
		/// is loaded and saved like every other Text column.
		/// </summary>
		private string _zwlisthost;
		private string _zwliststart;
		private string _zwlistend;
		private string _zwstart;
		private string _zwend;
		private string _rsstart;
		private string _rsend;
		private string _sexstart;
		private string _sexend;
		private string _zystart;
		private string _zyend;
		private string _xlstart;
		private string _xlend;
		private string _gzyearstart;
		private string _gzyearend;
		private string _moneystart;
		private string _moneyend;
		private string _zwsmstart;
		private string _zwsmend;
		private string _lxrstart;
		private string _lxrend;
		private string _mobilestart;
		private string _mobileend;
		private string _emailstart;
		private string _emailend;
		private string _dizhistart;
		private string _dizhiend;
		/// <summary>
		/// FromS/FromE, TradeS/TradeE and logoS/logoE use S and E suffixes instead of Start and
		/// End. The column names in the SQL below use exactly these spellings, so a rename must be
		/// made on both sides together.
		/// </summary>
		private string _froms;
		private string _frome;
		private string _trades;
		private string _tradee;
		private string _logos;
		private string _logoe;
		/// <summary>
		/// Public key property. Update reads it as the target row, and both loaders overwrite it
		/// whenever the row's id column text is non-empty.
		/// </summary>
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string PageName
		{
			set{ _pagename=value;}
			get{return _pagename;}
		}
		public string type
		{
			set{ _type=value;}
			get{return _type;}
		}
		public string PageUrl
		{
			set{ _pageurl=value;}
			get{return _pageurl;}
		}
		public int? NumStart
		{
			set{ _numstart=value;}
			get{return _numstart;}
		}
		public int? NumCount
		{
			set{ _numcount=value;}
			get{return _numcount;}
		}
		public string TitleStart
		{
			set{ _titlestart=value;}
			get{return _titlestart;}
		}
		public string TitleEnd
		{
			set{ _titleend=value;}
			get{return _titleend;}
		}
		public string BodyStart
		{
			set{ _bodystart=value;}
			get{return _bodystart;}
		}
		public string BodyEnd
		{
			set{ _bodyend=value;}
			get{return _bodyend;}
		}
		public string replace
		{
			set{ _replace=value;}
			get{return _replace;}
		}
		public string Coding
		{
			set{ _coding=value;}
			get{return _coding;}
		}
		public int? article_class
		{
			set{ _article_class=value;}
			get{return _article_class;}
		}
		public string article_name
		{
			set{ _article_name=value;}
			get{return _article_name;}
		}
		public int? from_class
		{
			set{ _from_class=value;}
			get{return _from_class;}
		}
		public string from_name
		{
			set{ _from_name=value;}
			get{return _from_name;}
		}
		public string zwListHost
		{
			set{ _zwlisthost=value;}
			get{return _zwlisthost;}
		}
		public string zwListStart
		{
			set{ _zwliststart=value;}
			get{return _zwliststart;}
		}
		public string zwListEnd
		{
			set{ _zwlistend=value;}
			get{return _zwlistend;}
		}
		public string zwStart
		{
			set{ _zwstart=value;}
			get{return _zwstart;}
		}
		public string zwEnd
		{
			set{ _zwend=value;}
			get{return _zwend;}
		}
		public string rsStart
		{
			set{ _rsstart=value;}
			get{return _rsstart;}
		}
		public string rsEnd
		{
			set{ _rsend=value;}
			get{return _rsend;}
		}
		public string sexStart
		{
			set{ _sexstart=value;}
			get{return _sexstart;}
		}
		public string sexEnd
		{
			set{ _sexend=value;}
			get{return _sexend;}
		}
		public string zyStart
		{
			set{ _zystart=value;}
			get{return _zystart;}
		}
		public string zyEnd
		{
			set{ _zyend=value;}
			get{return _zyend;}
		}
		public string xlStart
		{
			set{ _xlstart=value;}
			get{return _xlstart;}
		}
		public string xlEnd
		{
			set{ _xlend=value;}
			get{return _xlend;}
		}
		public string gzYearStart
		{
			set{ _gzyearstart=value;}
			get{return _gzyearstart;}
		}
		public string gzYearEnd
		{
			set{ _gzyearend=value;}
			get{return _gzyearend;}
		}
		public string moneyStart
		{
			set{ _moneystart=value;}
			get{return _moneystart;}
		}
		public string moneyEnd
		{
			set{ _moneyend=value;}
			get{return _moneyend;}
		}
		public string zwsmStart
		{
			set{ _zwsmstart=value;}
			get{return _zwsmstart;}
		}
		public string zwsmEnd
		{
			set{ _zwsmend=value;}
			get{return _zwsmend;}
		}
		public string lxrStart
		{
			set{ _lxrstart=value;}
			get{return _lxrstart;}
		}
		public string lxrEnd
		{
			set{ _lxrend=value;}
			get{return _lxrend;}
		}
		public string mobileStart
		{
			set{ _mobilestart=value;}
			get{return _mobilestart;}
		}
		public string mobileEnd
		{
			set{ _mobileend=value;}
			get{return _mobileend;}
		}
		public string emailStart
		{
			set{ _emailstart=value;}
			get{return _emailstart;}
		}
		public string emailEnd
		{
			set{ _emailend=value;}
			get{return _emailend;}
		}
		public string dizhiStart
		{
			set{ _dizhistart=value;}
			get{return _dizhistart;}
		}
		public string dizhiEnd
		{
			set{ _dizhiend=value;}
			get{return _dizhiend;}
		}
		public string FromS
		{
			set{ _froms=value;}
			get{return _froms;}
		}
		public string FromE
		{
			set{ _frome=value;}
			get{return _frome;}
		}
		public string TradeS
		{
			set{ _trades=value;}
			get{return _trades;}
		}
		public string TradeE
		{
			set{ _tradee=value;}
			get{return _tradee;}
		}
		public string logoS
		{
			set{ _logos=value;}
			get{return _logos;}
		}
		public string logoE
		{
			set{ _logoe=value;}
			get{return _logoe;}
		}
		#endregion Model

		#region  BasicMethod
		/// <summary>
		/// Builds an instance straight from the row with the given id, using the same query and
		/// copy rules as GetModel. If no row matches, every field stays at its default. For
		/// example, new Collection(42) on a table without id 42 yields an object whose id is 0 and
		/// whose strings are null.
		/// </summary>
		public Collection(int id)
		{
            StringBuilder strSql=new StringBuilder();
			// The code below reads columns back by name, not by position, so their order here does
			// not matter. However, every name read below must appear in this list, or the DataRow
			// indexer throws for the missing column.
			strSql.Append("select id,PageName,type,PageUrl,NumStart,NumCount,TitleStart,TitleEnd,BodyStart,BodyEnd,replace,Coding,article_class,article_name,from_class,from_name,zwListHost,zwListStart,zwListEnd,zwStart,zwEnd,rsStart,rsEnd,sexStart,sexEnd,zyStart,zyEnd,xlStart,xlEnd,gzYearStart,gzYearEnd,moneyStart,moneyEnd,zwsmStart,zwsmEnd,lxrStart,lxrEnd,mobileStart,mobileEnd,emailStart,emailEnd,dizhiStart,dizhiEnd,FromS,FromE,TradeS,TradeE,logoS,logoE ");
			strSql.Append(" FROM [Collection] ");
			strSql.Append(" where id=@id ");
			// The id is bound as an Int parameter of size 4 rather than written into the command
			// text.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

            // Only the first table of the returned set is used, and within it only Rows[0]. Any
            // further rows with the same id would be ignored.
            DataSet dt=DbHelperSQL.Query(strSql.ToString(),parameters);
            // With zero rows the whole block is skipped and no property is touched.
            if (dt.Tables[0].Rows.Count > 0)
            {
                // Int columns need both tests. A SQL NULL comes back as DBNull, whose ToString is
                // an empty string, so the second test skips int.Parse. The property then keeps its
                // previous value instead of a FormatException being thrown.
                if (dt.Tables[0].Rows[0]["id"] != null && dt.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    this.id = int.Parse(dt.Tables[0].Rows[0]["id"].ToString());
                }
                // Text columns are tested only against null, so a SQL NULL arrives through
                // DBNull.ToString as an empty string. A NULL PageName therefore becomes "" here,
                // and a later Update sends "" back rather than NULL.
                if (dt.Tables[0].Rows[0]["PageName"] != null)
                {
                    this.PageName = dt.Tables[0].Rows[0]["PageName"].ToString();
                }
                if (dt.Tables[0].Rows[0]["type"] != null)
                {
                    this.type = dt.Tables[0].Rows[0]["type"].ToString();
                }
                if (dt.Tables[0].Rows[0]["PageUrl"] != null)
                {
                    this.PageUrl = dt.Tables[0].Rows[0]["PageUrl"].ToString();
                }
                if (dt.Tables[0].Rows[0]["NumStart"] != null && dt.Tables[0].Rows[0]["NumStart"].ToString() != "")
                {
                    this.NumStart = int.Parse(dt.Tables[0].Rows[0]["NumStart"].ToString());
                }
                if (dt.Tables[0].Rows[0]["NumCount"] != null && dt.Tables[0].Rows[0]["NumCount"].ToString() != "")
                {
                    this.NumCount = int.Parse(dt.Tables[0].Rows[0]["NumCount"].ToString());
                }
                if (dt.Tables[0].Rows[0]["TitleStart"] != null)
                {
                    this.TitleStart = dt.Tables[0].Rows[0]["TitleStart"].ToString();
                }
                if (dt.Tables[0].Rows[0]["TitleEnd"] != null)
                {
                    this.TitleEnd = dt.Tables[0].Rows[0]["TitleEnd"].ToString();
                }
                if (dt.Tables[0].Rows[0]["BodyStart"] != null)
                {
                    this.BodyStart = dt.Tables[0].Rows[0]["BodyStart"].ToString();
                }
                if (dt.Tables[0].Rows[0]["BodyEnd"] != null)
                {
                    this.BodyEnd = dt.Tables[0].Rows[0]["BodyEnd"].ToString();
                }
                if (dt.Tables[0].Rows[0]["replace"] != null)
                {
                    this.replace = dt.Tables[0].Rows[0]["replace"].ToString();
                }
                if (dt.Tables[0].Rows[0]["Coding"] != null)
                {
                    this.Coding = dt.Tables[0].Rows[0]["Coding"].ToString();
                }
                // article_class and from_class use the same two-test int pattern as id and
                // NumStart.
                if (dt.Tables[0].Rows[0]["article_class"] != null && dt.Tables[0].Rows[0]["article_class"].ToString() != "")
                {
                    this.article_class = int.Parse(dt.Tables[0].Rows[0]["article_class"].ToString());
                }
                if (dt.Tables[0].Rows[0]["article_name"] != null)
                {
                    this.article_name = dt.Tables[0].Rows[0]["article_name"].ToString();
                }
                if (dt.Tables[0].Rows[0]["from_class"] != null && dt.Tables[0].Rows[0]["from_class"].ToString() != "")
                {
                    this.from_class = int.Parse(dt.Tables[0].Rows[0]["from_class"].ToString());
                }
                if (dt.Tables[0].Rows[0]["from_name"] != null)
                {
                    this.from_name = dt.Tables[0].Rows[0]["from_name"].ToString();
                }
                // Every remaining column, from zwListHost through logoE, is text and repeats the
                // single null test, copied to the property of the same name.
                if (dt.Tables[0].Rows[0]["zwListHost"] != null)
                {
                    this.zwListHost = dt.Tables[0].Rows[0]["zwListHost"].ToString();
                }
                if (dt.Tables[0].Rows[0]["zwListStart"] != null)
                {
                    this.zwListStart = dt.Tables[0].Rows[0]["zwListStart"].ToString();
                }
                if (dt.Tables[0].Rows[0]["zwListEnd"] != null)
                {
                    this.zwListEnd = dt.Tables[0].Rows[0]["zwListEnd"].ToString();
                }
                if (dt.Tables[0].Rows[0]["zwStart"] != null)
                {
                    this.zwStart = dt.Tables[0].Rows[0]["zwStart"].ToString();
                }
                if (dt.Tables[0].Rows[0]["zwEnd"] != null)
                {
                    this.zwEnd = dt.Tables[0].Rows[0]["zwEnd"].ToString();
                }
                if (dt.Tables[0].Rows[0]["rsStart"] != null)
                {
                    this.rsStart = dt.Tables[0].Rows[0]["rsStart"].ToString();
                }
                if (dt.Tables[0].Rows[0]["rsEnd"] != null)
                {
                    this.rsEnd = dt.Tables[0].Rows[0]["rsEnd"].ToString();
                }
                if (dt.Tables[0].Rows[0]["sexStart"] != null)
                {
                    this.sexStart = dt.Tables[0].Rows[0]["sexStart"].ToString();
                }
                if (dt.Tables[0].Rows[0]["sexEnd"] != null)
                {
                    this.sexEnd = dt.Tables[0].Rows[0]["sexEnd"].ToString();
                }
                if (dt.Tables[0].Rows[0]["zyStart"] != null)
                {
                    this.zyStart = dt.Tables[0].Rows[0]["zyStart"].ToString();
                }
                if (dt.Tables[0].Rows[0]["zyEnd"] != null)
                {
                    this.zyEnd = dt.Tables[0].Rows[0]["zyEnd"].ToString();
                }
                if (dt.Tables[0].Rows[0]["xlStart"] != null)
                {
                    this.xlStart = dt.Tables[0].Rows[0]["xlStart"].ToString();
                }
                if (dt.Tables[0].Rows[0]["xlEnd"] != null)
                {
                    this.xlEnd = dt.Tables[0].Rows[0]["xlEnd"].ToString();
                }
                if (dt.Tables[0].Rows[0]["gzYearStart"] != null)
                {
                    this.gzYearStart = dt.Tables[0].Rows[0]["gzYearStart"].ToString();
                }
                if (dt.Tables[0].Rows[0]["gzYearEnd"] != null)
                {
                    this.gzYearEnd = dt.Tables[0].Rows[0]["gzYearEnd"].ToString();
                }
                if (dt.Tables[0].Rows[0]["moneyStart"] != null)
                {
                    this.moneyStart = dt.Tables[0].Rows[0]["moneyStart"].ToString();
                }
                if (dt.Tables[0].Rows[0]["moneyEnd"] != null)
                {
                    this.moneyEnd = dt.Tables[0].Rows[0]["moneyEnd"].ToString();
                }
                if (dt.Tables[0].Rows[0]["zwsmStart"] != null)
                {
                    this.zwsmStart = dt.Tables[0].Rows[0]["zwsmStart"].ToString();
                }
                if (dt.Tables[0].Rows[0]["zwsmEnd"] != null)
                {
                    this.zwsmEnd = dt.Tables[0].Rows[0]["zwsmEnd"].ToString();
                }
                if (dt.Tables[0].Rows[0]["lxrStart"] != null)
                {
                    this.lxrStart = dt.Tables[0].Rows[0]["lxrStart"].ToString();
                }
                if (dt.Tables[0].Rows[0]["lxrEnd"] != null)
                {
                    this.lxrEnd = dt.Tables[0].Rows[0]["lxrEnd"].ToString();
                }
                if (dt.Tables[0].Rows[0]["mobileStart"] != null)
                {
                    this.mobileStart = dt.Tables[0].Rows[0]["mobileStart"].ToString();
                }
                if (dt.Tables[0].Rows[0]["mobileEnd"] != null)
                {
                    this.mobileEnd = dt.Tables[0].Rows[0]["mobileEnd"].ToString();
                }
                if (dt.Tables[0].Rows[0]["emailStart"] != null)
                {
                    this.emailStart = dt.Tables[0].Rows[0]["emailStart"].ToString();
                }
                if (dt.Tables[0].Rows[0]["emailEnd"] != null)
                {
                    this.emailEnd = dt.Tables[0].Rows[0]["emailEnd"].ToString();
                }
                if (dt.Tables[0].Rows[0]["dizhiStart"] != null)
                {
                    this.dizhiStart = dt.Tables[0].Rows[0]["dizhiStart"].ToString();
                }
                if (dt.Tables[0].Rows[0]["dizhiEnd"] != null)
                {
                    this.dizhiEnd = dt.Tables[0].Rows[0]["dizhiEnd"].ToString();
                }
                if (dt.Tables[0].Rows[0]["FromS"] != null)
                {
                    this.FromS = dt.Tables[0].Rows[0]["FromS"].ToString();
                }
                if (dt.Tables[0].Rows[0]["FromE"] != null)
                {
                    this.FromE = dt.Tables[0].Rows[0]["FromE"].ToString();
                }
                if (dt.Tables[0].Rows[0]["TradeS"] != null)
                {
                    this.TradeS = dt.Tables[0].Rows[0]["TradeS"].ToString();
                }
                if (dt.Tables[0].Rows[0]["TradeE"] != null)
                {
                    this.TradeE = dt.Tables[0].Rows[0]["TradeE"].ToString();
                }
                if (dt.Tables[0].Rows[0]["logoS"] != null)
                {
                    this.logoS = dt.Tables[0].Rows[0]["logoS"].ToString();
                }
                if (dt.Tables[0].Rows[0]["logoE"] != null)
                {
                    this.logoE = dt.Tables[0].Rows[0]["logoE"].ToString();
                }
            }
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			// Counts the rows with the given id and returns the bool from DbHelperSQL.Exists
			// unchanged. The instance's own fields are neither read nor changed.
			StringBuilder strSql=new StringBuilder();
			// count(1) over the matching rows. This statement and its single @id parameter are all
			// that reach the helper.
			strSql.Append("select count(1) from [Collection]");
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
			// Inserts a new row from the current property values and returns the id reported back
			// by the command.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into [Collection] (");
			// id is absent from this list, so the table supplies it. An insert pairs column names
			// and values by position, so the placeholders in the values list must follow the same
			// order as these 48 names.
			strSql.Append("PageName,type,PageUrl,NumStart,NumCount,TitleStart,TitleEnd,BodyStart,BodyEnd,replace,Coding,article_class,article_name,from_class,from_name,zwListHost,zwListStart,zwListEnd,zwStart,zwEnd,rsStart,rsEnd,sexStart,sexEnd,zyStart,zyEnd,xlStart,xlEnd,gzYearStart,gzYearEnd,moneyStart,moneyEnd,zwsmStart,zwsmEnd,lxrStart,lxrEnd,mobileStart,mobileEnd,emailStart,emailEnd,dizhiStart,dizhiEnd,FromS,FromE,TradeS,TradeE,logoS,logoE)");
			strSql.Append(" values (");
			strSql.Append("@PageName,@type,@PageUrl,@NumStart,@NumCount,@TitleStart,@TitleEnd,@BodyStart,@BodyEnd,@replace,@Coding,@article_class,@article_name,@from_class,@from_name,@zwListHost,@zwListStart,@zwListEnd,@zwStart,@zwEnd,@rsStart,@rsEnd,@sexStart,@sexEnd,@zyStart,@zyEnd,@xlStart,@xlEnd,@gzYearStart,@gzYearEnd,@moneyStart,@moneyEnd,@zwsmStart,@zwsmEnd,@lxrStart,@lxrEnd,@mobileStart,@mobileEnd,@emailStart,@emailEnd,@dizhiStart,@dizhiEnd,@FromS,@FromE,@TradeS,@TradeE,@logoS,@logoE)");
			// A second statement selects @@IDENTITY, the last identity value generated on the
			// connection, so the insert and the id lookup go out as one command text.
			strSql.Append(";select @@IDENTITY");
			// Parameter types follow the columns: PageName VarChar 200, type VarChar 20, replace
			// VarChar 100, Coding VarChar 10, article_name and from_name VarChar 50, the four
			// nullable ints Int 4, and every other column Text. The position of each entry fixes
			// the index used in the assignments below.
			SqlParameter[] parameters = {
					new SqlParameter("@PageName", SqlDbType.VarChar,200),
					new SqlParameter("@type", SqlDbType.VarChar,20),
					new SqlParameter("@PageUrl", SqlDbType.Text),
					new SqlParameter("@NumStart", SqlDbType.Int,4),
					new SqlParameter("@NumCount", SqlDbType.Int,4),
					new SqlParameter("@TitleStart", SqlDbType.Text),
					new SqlParameter("@TitleEnd", SqlDbType.Text),
					new SqlParameter("@BodyStart", SqlDbType.Text),
					new SqlParameter("@BodyEnd", SqlDbType.Text),
					new SqlParameter("@replace", SqlDbType.VarChar,100),
					new SqlParameter("@Coding", SqlDbType.VarChar,10),
					new SqlParameter("@article_class", SqlDbType.Int,4),
					new SqlParameter("@article_name", SqlDbType.VarChar,50),
					new SqlParameter("@from_class", SqlDbType.Int,4),
					new SqlParameter("@from_name", SqlDbType.VarChar,50),
					new SqlParameter("@zwListHost", SqlDbType.Text),
					new SqlParameter("@zwListStart", SqlDbType.Text),
					new SqlParameter("@zwListEnd", SqlDbType.Text),
					new SqlParameter("@zwStart", SqlDbType.Text),
					new SqlParameter("@zwEnd", SqlDbType.Text),
					new SqlParameter("@rsStart", SqlDbType.Text),
					new SqlParameter("@rsEnd", SqlDbType.Text),
					new SqlParameter("@sexStart", SqlDbType.Text),
					new SqlParameter("@sexEnd", SqlDbType.Text),
					new SqlParameter("@zyStart", SqlDbType.Text),
					new SqlParameter("@zyEnd", SqlDbType.Text),
					new SqlParameter("@xlStart", SqlDbType.Text),
					new SqlParameter("@xlEnd", SqlDbType.Text),
					new SqlParameter("@gzYearStart", SqlDbType.Text),
					new SqlParameter("@gzYearEnd", SqlDbType.Text),
					new SqlParameter("@moneyStart", SqlDbType.Text),
					new SqlParameter("@moneyEnd", SqlDbType.Text),
					new SqlParameter("@zwsmStart", SqlDbType.Text),
					new SqlParameter("@zwsmEnd", SqlDbType.Text),
					new SqlParameter("@lxrStart", SqlDbType.Text),
					new SqlParameter("@lxrEnd", SqlDbType.Text),
					new SqlParameter("@mobileStart", SqlDbType.Text),
					new SqlParameter("@mobileEnd", SqlDbType.Text),
					new SqlParameter("@emailStart", SqlDbType.Text),
					new SqlParameter("@emailEnd", SqlDbType.Text),
					new SqlParameter("@dizhiStart", SqlDbType.Text),
					new SqlParameter("@dizhiEnd", SqlDbType.Text),
					new SqlParameter("@FromS", SqlDbType.Text),
					new SqlParameter("@FromE", SqlDbType.Text),
					new SqlParameter("@TradeS", SqlDbType.Text),
					new SqlParameter("@TradeE", SqlDbType.Text),
					new SqlParameter("@logoS", SqlDbType.Text),
					new SqlParameter("@logoE", SqlDbType.Text)};
			// Values are set by array index, so each index must match its parameter name. For
			// example, parameters[3] is @NumStart and receives NumStart, and parameters[47] is
			// @logoE. Adding a column means extending the column list, the values list, this array
			// and these assignments together.
			parameters[0].Value = PageName;
			parameters[1].Value = type;
			parameters[2].Value = PageUrl;
			// NumStart and NumCount are int? and are assigned boxed, so a set value goes out as an
			// Int.
			parameters[3].Value = NumStart;
			parameters[4].Value = NumCount;
			parameters[5].Value = TitleStart;
			parameters[6].Value = TitleEnd;
			parameters[7].Value = BodyStart;
			parameters[8].Value = BodyEnd;
			parameters[9].Value = replace;
			parameters[10].Value = Coding;
			parameters[11].Value = article_class;
			parameters[12].Value = article_name;
			parameters[13].Value = from_class;
			parameters[14].Value = from_name;
			parameters[15].Value = zwListHost;
			parameters[16].Value = zwListStart;
			parameters[17].Value = zwListEnd;
			parameters[18].Value = zwStart;
			parameters[19].Value = zwEnd;
			parameters[20].Value = rsStart;
			parameters[21].Value = rsEnd;
			parameters[22].Value = sexStart;
			parameters[23].Value = sexEnd;
			parameters[24].Value = zyStart;
			parameters[25].Value = zyEnd;
			parameters[26].Value = xlStart;
			parameters[27].Value = xlEnd;
			parameters[28].Value = gzYearStart;
			parameters[29].Value = gzYearEnd;
			parameters[30].Value = moneyStart;
			parameters[31].Value = moneyEnd;
			parameters[32].Value = zwsmStart;
			parameters[33].Value = zwsmEnd;
			parameters[34].Value = lxrStart;
			parameters[35].Value = lxrEnd;
			parameters[36].Value = mobileStart;
			parameters[37].Value = mobileEnd;
			parameters[38].Value = emailStart;
			parameters[39].Value = emailEnd;
			parameters[40].Value = dizhiStart;
			parameters[41].Value = dizhiEnd;
			parameters[42].Value = FromS;
			parameters[43].Value = FromE;
			parameters[44].Value = TradeS;
			parameters[45].Value = TradeE;
			parameters[46].Value = logoS;
			parameters[47].Value = logoE;

			// The command's single scalar result comes back as an object.
			object obj = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			// A null result is returned as 0, so callers can test for 0 before treating the return
			// as a new id.
			if (obj == null)
			{
				return 0;
			}
			else
			{
				// @@IDENTITY is typed numeric(38,0), so the boxed value is a decimal.
				// Convert.ToInt32 converts it, where a direct (int) unboxing cast would throw. A
				// new row numbered 15 returns 15.
				return Convert.ToInt32(obj);
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update()
		{
			// Overwrites every non-key column of the row whose id equals the id property. There is
			// no partial update: whatever each property holds is sent, including properties that
			// were never loaded or set.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Collection] set ");
			strSql.Append("PageName=@PageName,");
			strSql.Append("type=@type,");
			strSql.Append("PageUrl=@PageUrl,");
			strSql.Append("NumStart=@NumStart,");
			strSql.Append("NumCount=@NumCount,");
			strSql.Append("TitleStart=@TitleStart,");
			strSql.Append("TitleEnd=@TitleEnd,");
			strSql.Append("BodyStart=@BodyStart,");
			strSql.Append("BodyEnd=@BodyEnd,");
			strSql.Append("replace=@replace,");
			strSql.Append("Coding=@Coding,");
			strSql.Append("article_class=@article_class,");
			strSql.Append("article_name=@article_name,");
			strSql.Append("from_class=@from_class,");
			strSql.Append("from_name=@from_name,");
			strSql.Append("zwListHost=@zwListHost,");
			strSql.Append("zwListStart=@zwListStart,");
			strSql.Append("zwListEnd=@zwListEnd,");
			strSql.Append("zwStart=@zwStart,");
			strSql.Append("zwEnd=@zwEnd,");
			strSql.Append("rsStart=@rsStart,");
			strSql.Append("rsEnd=@rsEnd,");
			strSql.Append("sexStart=@sexStart,");
			strSql.Append("sexEnd=@sexEnd,");
			strSql.Append("zyStart=@zyStart,");
			strSql.Append("zyEnd=@zyEnd,");
			strSql.Append("xlStart=@xlStart,");
			strSql.Append("xlEnd=@xlEnd,");
			strSql.Append("gzYearStart=@gzYearStart,");
			strSql.Append("gzYearEnd=@gzYearEnd,");
			strSql.Append("moneyStart=@moneyStart,");
			strSql.Append("moneyEnd=@moneyEnd,");
			strSql.Append("zwsmStart=@zwsmStart,");
			strSql.Append("zwsmEnd=@zwsmEnd,");
			strSql.Append("lxrStart=@lxrStart,");
			strSql.Append("lxrEnd=@lxrEnd,");
			strSql.Append("mobileStart=@mobileStart,");
			strSql.Append("mobileEnd=@mobileEnd,");
			strSql.Append("emailStart=@emailStart,");
			strSql.Append("emailEnd=@emailEnd,");
			strSql.Append("dizhiStart=@dizhiStart,");
			strSql.Append("dizhiEnd=@dizhiEnd,");
			strSql.Append("FromS=@FromS,");
			strSql.Append("FromE=@FromE,");
			strSql.Append("TradeS=@TradeS,");
			strSql.Append("TradeE=@TradeE,");
			strSql.Append("logoS=@logoS,");
			strSql.Append("logoE=@logoE");
			// The target row comes from this.id. On an instance made with the parameterless
			// constructor, id is 0, so the command only matches a row whose id is 0.
			strSql.Append(" where id=@id ");
			// Same types and sizes as in Add, plus @id appended last at index 48. SqlClient binds
			// these by name, so the SET list above need not follow this array's order. Each index
			// below must still match the entry it fills.
			SqlParameter[] parameters = {
					new SqlParameter("@PageName", SqlDbType.VarChar,200),
					new SqlParameter("@type", SqlDbType.VarChar,20),
					new SqlParameter("@PageUrl", SqlDbType.Text),
					new SqlParameter("@NumStart", SqlDbType.Int,4),
					new SqlParameter("@NumCount", SqlDbType.Int,4),
					new SqlParameter("@TitleStart", SqlDbType.Text),
					new SqlParameter("@TitleEnd", SqlDbType.Text),
					new SqlParameter("@BodyStart", SqlDbType.Text),
					new SqlParameter("@BodyEnd", SqlDbType.Text),
					new SqlParameter("@replace", SqlDbType.VarChar,100),
					new SqlParameter("@Coding", SqlDbType.VarChar,10),
					new SqlParameter("@article_class", SqlDbType.Int,4),
					new SqlParameter("@article_name", SqlDbType.VarChar,50),
					new SqlParameter("@from_class", SqlDbType.Int,4),
					new SqlParameter("@from_name", SqlDbType.VarChar,50),
					new SqlParameter("@zwListHost", SqlDbType.Text),
					new SqlParameter("@zwListStart", SqlDbType.Text),
					new SqlParameter("@zwListEnd", SqlDbType.Text),
					new SqlParameter("@zwStart", SqlDbType.Text),
					new SqlParameter("@zwEnd", SqlDbType.Text),
					new SqlParameter("@rsStart", SqlDbType.Text),
					new SqlParameter("@rsEnd", SqlDbType.Text),
					new SqlParameter("@sexStart", SqlDbType.Text),
					new SqlParameter("@sexEnd", SqlDbType.Text),
					new SqlParameter("@zyStart", SqlDbType.Text),
					new SqlParameter("@zyEnd", SqlDbType.Text),
					new SqlParameter("@xlStart", SqlDbType.Text),
					new SqlParameter("@xlEnd", SqlDbType.Text),
					new SqlParameter("@gzYearStart", SqlDbType.Text),
					new SqlParameter("@gzYearEnd", SqlDbType.Text),
					new SqlParameter("@moneyStart", SqlDbType.Text),
					new SqlParameter("@moneyEnd", SqlDbType.Text),
					new SqlParameter("@zwsmStart", SqlDbType.Text),
					new SqlParameter("@zwsmEnd", SqlDbType.Text),
					new SqlParameter("@lxrStart", SqlDbType.Text),
					new SqlParameter("@lxrEnd", SqlDbType.Text),
					new SqlParameter("@mobileStart", SqlDbType.Text),
					new SqlParameter("@mobileEnd", SqlDbType.Text),
					new SqlParameter("@emailStart", SqlDbType.Text),
					new SqlParameter("@emailEnd", SqlDbType.Text),
					new SqlParameter("@dizhiStart", SqlDbType.Text),
					new SqlParameter("@dizhiEnd", SqlDbType.Text),
					new SqlParameter("@FromS", SqlDbType.Text),
					new SqlParameter("@FromE", SqlDbType.Text),
					new SqlParameter("@TradeS", SqlDbType.Text),
					new SqlParameter("@TradeE", SqlDbType.Text),
					new SqlParameter("@logoS", SqlDbType.Text),
					new SqlParameter("@logoE", SqlDbType.Text),
					new SqlParameter("@id", SqlDbType.Int,4)};
			// Indices 0 to 47 map to the same properties as in Add.
			parameters[0].Value = PageName;
			parameters[1].Value = type;
			parameters[2].Value = PageUrl;
			parameters[3].Value = NumStart;
			parameters[4].Value = NumCount;
			parameters[5].Value = TitleStart;
			parameters[6].Value = TitleEnd;
			parameters[7].Value = BodyStart;
			parameters[8].Value = BodyEnd;
			parameters[9].Value = replace;
			parameters[10].Value = Coding;
			parameters[11].Value = article_class;
			parameters[12].Value = article_name;
			parameters[13].Value = from_class;
			parameters[14].Value = from_name;
			parameters[15].Value = zwListHost;
			parameters[16].Value = zwListStart;
			parameters[17].Value = zwListEnd;
			parameters[18].Value = zwStart;
			parameters[19].Value = zwEnd;
			parameters[20].Value = rsStart;
			parameters[21].Value = rsEnd;
			parameters[22].Value = sexStart;
			parameters[23].Value = sexEnd;
			parameters[24].Value = zyStart;
			parameters[25].Value = zyEnd;
			parameters[26].Value = xlStart;
			parameters[27].Value = xlEnd;
			parameters[28].Value = gzYearStart;
			parameters[29].Value = gzYearEnd;
			parameters[30].Value = moneyStart;
			parameters[31].Value = moneyEnd;
			parameters[32].Value = zwsmStart;
			parameters[33].Value = zwsmEnd;
			parameters[34].Value = lxrStart;
			parameters[35].Value = lxrEnd;
			parameters[36].Value = mobileStart;
			parameters[37].Value = mobileEnd;
			parameters[38].Value = emailStart;
			parameters[39].Value = emailEnd;
			parameters[40].Value = dizhiStart;
			parameters[41].Value = dizhiEnd;
			parameters[42].Value = FromS;
			parameters[43].Value = FromE;
			parameters[44].Value = TradeS;
			parameters[45].Value = TradeE;
			parameters[46].Value = logoS;
			parameters[47].Value = logoE;
			// The key comes last and is taken from the id property, not from any argument.
			parameters[48].Value = id;

			// The affected-row count decides the result: a matching id gives 1 and true, while an
			// id that no row has gives 0 and false.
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
		/// 删除一条数据
		/// </summary>
		public bool Delete(int id)
		{
			
			// Removes the row whose id equals the argument. this.id and the other fields are
			// neither read nor changed, so an instance can delete a different row from the one it
			// holds.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from [Collection] ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			// Returns true when at least one row was removed, and false when the id matched
			// nothing.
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
			
			// Reloads this instance from the row with the given id, using the same query and copy
			// rules as the id constructor. Fields are only ever assigned, never cleared, so values
			// can carry over. After loading id 5 with NumStart 10, GetModel(7) on a row whose
			// NumStart is NULL leaves NumStart at 10. GetModel on an id with no row leaves all of
			// id 5's values, including id 5 itself.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,PageName,type,PageUrl,NumStart,NumCount,TitleStart,TitleEnd,BodyStart,BodyEnd,replace,Coding,article_class,article_name,from_class,from_name,zwListHost,zwListStart,zwListEnd,zwStart,zwEnd,rsStart,rsEnd,sexStart,sexEnd,zyStart,zyEnd,xlStart,xlEnd,gzYearStart,gzYearEnd,moneyStart,moneyEnd,zwsmStart,zwsmEnd,lxrStart,lxrEnd,mobileStart,mobileEnd,emailStart,emailEnd,dizhiStart,dizhiEnd,FromS,FromE,TradeS,TradeE,logoS,logoE ");
			strSql.Append(" FROM [Collection] ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			// Only the first table of the returned set is inspected, as in the constructor.
			DataSet ds=DbHelperSQL.Query(strSql.ToString(),parameters);
			// No matching row means no assignment at all, so a failed lookup cannot be told apart
			// from the instance alone.
			if(ds.Tables[0].Rows.Count>0)
			{
				// id is assigned here from the row, so after a successful load Update targets this
				// same row.
				if(ds.Tables[0].Rows[0]["id"]!=null && ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					this.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["PageName"]!=null)
				{
					this.PageName=ds.Tables[0].Rows[0]["PageName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["type"]!=null)
				{
					this.type=ds.Tables[0].Rows[0]["type"].ToString();
				}
				if(ds.Tables[0].Rows[0]["PageUrl"]!=null)
				{
					this.PageUrl=ds.Tables[0].Rows[0]["PageUrl"].ToString();
				}
				// NumStart and NumCount keep their old values when the column is NULL, because the
				// empty-text test blocks the parse.
				if(ds.Tables[0].Rows[0]["NumStart"]!=null && ds.Tables[0].Rows[0]["NumStart"].ToString()!="")
				{
					this.NumStart=int.Parse(ds.Tables[0].Rows[0]["NumStart"].ToString());
				}
				if(ds.Tables[0].Rows[0]["NumCount"]!=null && ds.Tables[0].Rows[0]["NumCount"].ToString()!="")
				{
					this.NumCount=int.Parse(ds.Tables[0].Rows[0]["NumCount"].ToString());
				}
				if(ds.Tables[0].Rows[0]["TitleStart"]!=null)
				{
					this.TitleStart=ds.Tables[0].Rows[0]["TitleStart"].ToString();
				}
				if(ds.Tables[0].Rows[0]["TitleEnd"]!=null)
				{
					this.TitleEnd=ds.Tables[0].Rows[0]["TitleEnd"].ToString();
				}
				if(ds.Tables[0].Rows[0]["BodyStart"]!=null)
				{
					this.BodyStart=ds.Tables[0].Rows[0]["BodyStart"].ToString();
				}
				if(ds.Tables[0].Rows[0]["BodyEnd"]!=null)
				{
					this.BodyEnd=ds.Tables[0].Rows[0]["BodyEnd"].ToString();
				}
				if(ds.Tables[0].Rows[0]["replace"]!=null)
				{
					this.replace=ds.Tables[0].Rows[0]["replace"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Coding"]!=null)
				{
					this.Coding=ds.Tables[0].Rows[0]["Coding"].ToString();
				}
				if(ds.Tables[0].Rows[0]["article_class"]!=null && ds.Tables[0].Rows[0]["article_class"].ToString()!="")
				{
					this.article_class=int.Parse(ds.Tables[0].Rows[0]["article_class"].ToString());
				}
				if(ds.Tables[0].Rows[0]["article_name"]!=null)
				{
					this.article_name=ds.Tables[0].Rows[0]["article_name"].ToString();
				}
				if(ds.Tables[0].Rows[0]["from_class"]!=null && ds.Tables[0].Rows[0]["from_class"].ToString()!="")
				{
					this.from_class=int.Parse(ds.Tables[0].Rows[0]["from_class"].ToString());
				}
				if(ds.Tables[0].Rows[0]["from_name"]!=null)
				{
					this.from_name=ds.Tables[0].Rows[0]["from_name"].ToString();
				}
				// From zwListHost to logoE every column is text and follows the single null test.
				if(ds.Tables[0].Rows[0]["zwListHost"]!=null)
				{
					this.zwListHost=ds.Tables[0].Rows[0]["zwListHost"].ToString();
				}
				if(ds.Tables[0].Rows[0]["zwListStart"]!=null)
				{
					this.zwListStart=ds.Tables[0].Rows[0]["zwListStart"].ToString();
				}
				if(ds.Tables[0].Rows[0]["zwListEnd"]!=null)
				{
					this.zwListEnd=ds.Tables[0].Rows[0]["zwListEnd"].ToString();
				}
				if(ds.Tables[0].Rows[0]["zwStart"]!=null)
				{
					this.zwStart=ds.Tables[0].Rows[0]["zwStart"].ToString();
				}
				if(ds.Tables[0].Rows[0]["zwEnd"]!=null)
				{
					this.zwEnd=ds.Tables[0].Rows[0]["zwEnd"].ToString();
				}
				if(ds.Tables[0].Rows[0]["rsStart"]!=null)
				{
					this.rsStart=ds.Tables[0].Rows[0]["rsStart"].ToString();
				}
				if(ds.Tables[0].Rows[0]["rsEnd"]!=null)
				{
					this.rsEnd=ds.Tables[0].Rows[0]["rsEnd"].ToString();
				}
				if(ds.Tables[0].Rows[0]["sexStart"]!=null)
				{
					this.sexStart=ds.Tables[0].Rows[0]["sexStart"].ToString();
				}
				if(ds.Tables[0].Rows[0]["sexEnd"]!=null)
				{
					this.sexEnd=ds.Tables[0].Rows[0]["sexEnd"].ToString();
				}
				if(ds.Tables[0].Rows[0]["zyStart"]!=null)
				{
					this.zyStart=ds.Tables[0].Rows[0]["zyStart"].ToString();
				}
				if(ds.Tables[0].Rows[0]["zyEnd"]!=null)
				{
					this.zyEnd=ds.Tables[0].Rows[0]["zyEnd"].ToString();
				}
				if(ds.Tables[0].Rows[0]["xlStart"]!=null)
				{
					this.xlStart=ds.Tables[0].Rows[0]["xlStart"].ToString();
				}
				if(ds.Tables[0].Rows[0]["xlEnd"]!=null)
				{
					this.xlEnd=ds.Tables[0].Rows[0]["xlEnd"].ToString();
				}
				if(ds.Tables[0].Rows[0]["gzYearStart"]!=null)
				{
					this.gzYearStart=ds.Tables[0].Rows[0]["gzYearStart"].ToString();
				}
				if(ds.Tables[0].Rows[0]["gzYearEnd"]!=null)
				{
					this.gzYearEnd=ds.Tables[0].Rows[0]["gzYearEnd"].ToString();
				}
				if(ds.Tables[0].Rows[0]["moneyStart"]!=null)
				{
					this.moneyStart=ds.Tables[0].Rows[0]["moneyStart"].ToString();
				}
				if(ds.Tables[0].Rows[0]["moneyEnd"]!=null)
				{
					this.moneyEnd=ds.Tables[0].Rows[0]["moneyEnd"].ToString();
				}
				if(ds.Tables[0].Rows[0]["zwsmStart"]!=null)
				{
					this.zwsmStart=ds.Tables[0].Rows[0]["zwsmStart"].ToString();
				}
				if(ds.Tables[0].Rows[0]["zwsmEnd"]!=null)
				{
					this.zwsmEnd=ds.Tables[0].Rows[0]["zwsmEnd"].ToString();
				}
				if(ds.Tables[0].Rows[0]["lxrStart"]!=null)
				{
					this.lxrStart=ds.Tables[0].Rows[0]["lxrStart"].ToString();
				}
				if(ds.Tables[0].Rows[0]["lxrEnd"]!=null)
				{
					this.lxrEnd=ds.Tables[0].Rows[0]["lxrEnd"].ToString();
				}
				if(ds.Tables[0].Rows[0]["mobileStart"]!=null)
				{
					this.mobileStart=ds.Tables[0].Rows[0]["mobileStart"].ToString();
				}
				if(ds.Tables[0].Rows[0]["mobileEnd"]!=null)
				{
					this.mobileEnd=ds.Tables[0].Rows[0]["mobileEnd"].ToString();
				}
				if(ds.Tables[0].Rows[0]["emailStart"]!=null)
				{
					this.emailStart=ds.Tables[0].Rows[0]["emailStart"].ToString();
				}
				if(ds.Tables[0].Rows[0]["emailEnd"]!=null)
				{
					this.emailEnd=ds.Tables[0].Rows[0]["emailEnd"].ToString();
				}
				if(ds.Tables[0].Rows[0]["dizhiStart"]!=null)
				{
					this.dizhiStart=ds.Tables[0].Rows[0]["dizhiStart"].ToString();
				}
				if(ds.Tables[0].Rows[0]["dizhiEnd"]!=null)
				{
					this.dizhiEnd=ds.Tables[0].Rows[0]["dizhiEnd"].ToString();
				}
				// FromS through logoE close the list. Their order matches the select list, but
				// only the column names matter for the lookup.
				if(ds.Tables[0].Rows[0]["FromS"]!=null)
				{
					this.FromS=ds.Tables[0].Rows[0]["FromS"].ToString();
				}
				if(ds.Tables[0].Rows[0]["FromE"]!=null)
				{
					this.FromE=ds.Tables[0].Rows[0]["FromE"].ToString();
				}
				if(ds.Tables[0].Rows[0]["TradeS"]!=null)
				{
					this.TradeS=ds.Tables[0].Rows[0]["TradeS"].ToString();
				}
				if(ds.Tables[0].Rows[0]["TradeE"]!=null)
				{
					this.TradeE=ds.Tables[0].Rows[0]["TradeE"].ToString();
				}
				if(ds.Tables[0].Rows[0]["logoS"]!=null)
				{
					this.logoS=ds.Tables[0].Rows[0]["logoS"].ToString();
				}
				if(ds.Tables[0].Rows[0]["logoE"]!=null)
				{
					this.logoE=ds.Tables[0].Rows[0]["logoE"].ToString();
				}
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			// Returns every column of the rows chosen by strWhere. The instance's fields play no
			// part.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM [Collection] ");
			// strWhere must not be null, since Trim would throw. An empty or all-blank string
			// drops the where clause and returns the whole table. For example, "id>3" produces
			// select * FROM [Collection] where id>3.
			if(strWhere.Trim()!="")
			{
				// The trimmed text is used only for the test, and the untrimmed strWhere is what
				// gets appended after where.
				strSql.Append(" where "+strWhere);
			}
			// This Query call passes no parameters, so any values the filter needs must already be
			// written into the strWhere text.
			return DbHelperSQL.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
