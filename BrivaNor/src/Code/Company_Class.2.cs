/*
 * Holds one company's profile in static properties and runs the SQL that stores and looks up
 * company data through DbHelper. Add copies every profile property, in column order, into the
 * parameters of an insert into Company_Basemeans and returns the new identity, so callers set the
 * properties first and then call Add. Apart from the [ThreadStatic] sql field, these values are
 * static and shared by every caller in the process until overwritten. The other methods each take
 * a login name or id, run a few parameterized queries against the login, profile, invitation,
 * gold, job-tree and region-tree tables, and reduce the result to a bool, a number, plain text or
 * an HTML fragment. The two mail methods fill placeholders in templates loaded through EmailConfig
 * and send them.
 */
using ClassLibrary1;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;


namespace BrivaNor.Code
{
    /// <summary>
    /// All members are static, so an instance carries no state of its own.
    /// </summary>
    public class Company_Class
    {
        #region company 配置
        /// <summary>
        /// Add never writes this field: the insert lets the database assign the id, and Add returns
        /// that value to the caller instead of storing it here.
        /// </summary>
        private static int _id;
        public static int id
        {
            get { return Company_Class._id; }
            set { Company_Class._id = value; }
        }
        private static string _pname;
        public static string pname
        {
            set { _pname = value; }
            get { return _pname; }
        }
        private static string _qyname;//企业名称
        public static string qyname
        {
            set { _qyname = value; }
            get { return _qyname; }
        }
        private static string _qyname_en;//企业英文名称
        public static string qyname_en
        {
            set { _qyname_en = value; }
            get { return _qyname_en; }
        }
        private static string _yyzz;//营业执照
        public static string yyzz
        {
            set { _yyzz = value; }
            get { return _yyzz; }
        }
        private static string _qytype;//企业类型id
        public static string qytype
        {
            set { _qytype = value; }
            get { return _qytype; }
        }
        private static string _qyhy;//企业行业id
        public static string qyhy
        {
            set { _qyhy = value; }
            get { return _qyhy; }
        }
        private static string _qyfrom;//企业所在地
        public static string qyfrom
        {
            set { _qyfrom = value; }
            get { return _qyfrom; }
        }
        private static string _qyfromid;//企业所在地ID
        public static string qyfromid
        {
            set { _qyfromid = value; }
            get { return _qyfromid; }
        }
        private static string _qymoney;//注册资金
        public static string qymoney
        {
            set { _qymoney = value; }
            get { return _qymoney; }
        }
        private static string _qyimg;//企业logo
        public static string qyimg
        {
            set { _qyimg = value; }
            get { return _qyimg; }
        }
        private static string _qyfrdb;//法人代表
        public static string qyfrdb
        {
            set { _qyfrdb = value; }
            get { return _qyfrdb; }
        }
        private static string _qyrycount;//员工人数
        public static string qyrycount
        {
            set { _qyrycount = value; }
            get { return _qyrycount; }
        }
        private static string _qycltime;//成立时间
        public static string qycltime
        {
            set { _qycltime = value; }
            get { return _qycltime; }
        }
        private static string _qyjj;//企业简介
        public static string qyjj
        {
            set { _qyjj = value; }
            get { return _qyjj; }
        }
        private static string _qylxbm;//部门
        public static string qylxbm
        {
            set { _qylxbm = value; }
            get { return _qylxbm; }
        }
        private static string _qylxr;//联系人
        public static string qylxr
        {
            set { _qylxr = value; }
            get { return _qylxr; }
        }
        private static string _qylxrzw;//联系人职位
        public static string qylxrzw
        {
            set { _qylxrzw = value; }
            get { return _qylxrzw; }
        }
        private static string _qylxmobile;//联系手机
        public static string qylxmobile
        {
            set { _qylxmobile = value; }
            get { return _qylxmobile; }
        }
        private static string _qyqq;//QQ
        public static string qyqq
        {
            set { _qyqq = value; }
            get { return _qyqq; }
        }
        private static string _qyemail;//邮箱
        public static string qyemail
        {
            set { _qyemail = value; }
            get { return _qyemail; }
        }
        private static string _qycz;//传真
        public static string qycz
        {
            set { _qycz = value; }
            get { return _qycz; }
        }
        private static string _qydizhi;//地址
        public static string qydizhi
        {
            set { _qydizhi = value; }
            get { return _qydizhi; }
        }
        private static string _qyhttp;//网址
        public static string qyhttp
        {
            set { _qyhttp = value; }
            get { return _qyhttp; }
        }
        /// <summary>
        /// Nullable, so a profile can leave the view count unset; Add passes it to an Int
        /// parameter.
        /// </summary>
        private static int? _qylookcount;
        public static int? qylookcount
        {
            set { _qylookcount = value; }
            get { return _qylookcount; }
        }
        private static string _ispast;
        public static string isPast
        {
            set { _ispast = value; }
            get { return _ispast; }
        }
        private static string _piczp;//招聘图片 
        public static string piczp
        {
            set { _piczp = value; }
            get { return _piczp; }
        }
        private static string _famous;//企业知名度
        public static string famous
        {
            set { _famous = value; }
            get { return _famous; }
        }

        /// <summary>
        /// Nullable like overtime below; Add passes either one to a DateTime parameter.
        /// </summary>
        private static DateTime? _up_time;//刷新时间
        public static DateTime? up_time
        {
            set { _up_time = value; }
            get { return _up_time; }
        }
        private static string _color;
        public static string color
        {
            set { _color = value; }
            get { return _color; }
        }

        private static DateTime? _overtime;//底蛋截止时间
        public static DateTime? overtime
        {
            set { _overtime = value; }
            get { return _overtime; }
        }
        private static string _mapkey;
        public static string mapkey
        {
            set { _mapkey = value; }
            get { return _mapkey; }
        }
        private static int? _templatenum;//企业模板
        public static int? templatenum
        {
            set { _templatenum = value; }
            get { return _templatenum; }
        }
        private static string _showordisable;//显示或是屏蔽
        public static string ShowOrDisable
        {
            set { _showordisable = value; }
            get { return _showordisable; }
        }

        /// <summary>
        /// Per-thread scratch text for queries; login, Exists_invite, Bztx, TextBztx,
        /// CompanysjType, Exists_Gold and Exists_Base_IsPast assign it before each query, while
        /// Open_GuestBook, Exists_Base, qySMSCount and qyLookCount declare locals of the same name
        /// that hide it.
        /// </summary>
        [ThreadStatic]
        private static string sql;//SQL

        
           #endregion

           #region 添加企业基本信息
        /// <summary>
        /// 添加企业基本信息
        /// </summary>
        /// <returns></returns>
        public static int Add()
        {
            // The column list and the values list must name the same 33 fields in the same order,
            // because each @name below pairs with the column at its position.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Company_Basemeans(");
            strSql.Append("pname,qyname,qyname_en,yyzz,qytype,qyhy,qyfrom,qyfromid,qymoney,qyimg,qyfrdb,qyrycount,qycltime,qyjj,qylxbm,qylxr,qylxrzw,qylxmobile,qyqq,qyemail,qycz,qydizhi,qyhttp,qylookcount,isPast,piczp,famous,up_time,color,overtime,mapkey,templatenum,ShowOrDisable)");
            strSql.Append(" values (");
            strSql.Append("@pname,@qyname,@qyname_en,@yyzz,@qytype,@qyhy,@qyfrom,@qyfromid,@qymoney,@qyimg,@qyfrdb,@qyrycount,@qycltime,@qyjj,@qylxbm,@qylxr,@qylxrzw,@qylxmobile,@qyqq,@qyemail,@qycz,@qydizhi,@qyhttp,@qylookcount,@isPast,@piczp,@famous,@up_time,@color,@overtime,@mapkey,@templatenum,@ShowOrDisable)");
            // Appending select @@IDENTITY to the same batch makes ExecuteScalar return the
            // identity created by this insert rather than a count of affected rows.
            strSql.Append(";select @@IDENTITY");
            // Array position must match the Value assignments below: index 13 is @qyjj, the only
            // Text parameter; index 21 is @qydizhi with 300 characters; index 28 is @color with
            // 10; index 23 and index 31 are the two Int parameters.
            SqlParameter[] parameters = {
					new SqlParameter("@pname", SqlDbType.VarChar,50),
					new SqlParameter("@qyname", SqlDbType.VarChar,50),
					new SqlParameter("@qyname_en", SqlDbType.VarChar,50),
					new SqlParameter("@yyzz", SqlDbType.VarChar,50),
					new SqlParameter("@qytype", SqlDbType.VarChar,50),
					new SqlParameter("@qyhy", SqlDbType.VarChar,50),
					new SqlParameter("@qyfrom", SqlDbType.VarChar,50),
					new SqlParameter("@qyfromid", SqlDbType.VarChar,50),
					new SqlParameter("@qymoney", SqlDbType.VarChar,50),
					new SqlParameter("@qyimg", SqlDbType.VarChar,50),
					new SqlParameter("@qyfrdb", SqlDbType.VarChar,50),
					new SqlParameter("@qyrycount", SqlDbType.VarChar,50),
					new SqlParameter("@qycltime", SqlDbType.VarChar,50),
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
					new SqlParameter("@isPast", SqlDbType.VarChar,50),
					new SqlParameter("@piczp", SqlDbType.VarChar,50),
					new SqlParameter("@famous", SqlDbType.VarChar,50),
					new SqlParameter("@up_time", SqlDbType.DateTime),
                    new SqlParameter("@color", SqlDbType.VarChar,10),
					new SqlParameter("@overtime", SqlDbType.DateTime),
					new SqlParameter("@mapkey", SqlDbType.VarChar,50),
					new SqlParameter("@templatenum", SqlDbType.Int,4),
					new SqlParameter("@ShowOrDisable", SqlDbType.VarChar,50)};
            // Values are read from the static properties at call time, so whatever the last caller
            // set is what gets inserted.
            parameters[0].Value = pname;
            parameters[1].Value = qyname;
            parameters[2].Value = qyname_en;
            parameters[3].Value = yyzz;
            parameters[4].Value = qytype;
            parameters[5].Value = qyhy;
            parameters[6].Value = qyfrom;
            parameters[7].Value = qyfromid;
            parameters[8].Value = qymoney;
            parameters[9].Value = qyimg;
            parameters[10].Value = qyfrdb;
            parameters[11].Value = qyrycount;
            parameters[12].Value = qycltime;
            parameters[13].Value = qyjj;
            parameters[14].Value = qylxbm;
            parameters[15].Value = qylxr;
            parameters[16].Value = qylxrzw;
            parameters[17].Value = qylxmobile;
            parameters[18].Value = qyqq;
            parameters[19].Value = qyemail;
            parameters[20].Value = qycz;
            parameters[21].Value = qydizhi;
            parameters[22].Value = qyhttp;
            parameters[23].Value = qylookcount;
            parameters[24].Value = isPast;
            parameters[25].Value = piczp;
            parameters[26].Value = famous;
            parameters[27].Value = up_time;
            parameters[28].Value = color;
            parameters[29].Value = overtime;
            parameters[30].Value = mapkey;
            parameters[31].Value = templatenum;
            parameters[32].Value = ShowOrDisable;
            object obj = DbHelper.ExecuteScalar(System.Data.CommandType.Text, strSql.ToString(), parameters);

            // When the scalar comes back null, 1 is returned in place of an id.
            if (obj == null)
            {
                return 1;
            }
            else
            {
                // @@IDENTITY comes back as a numeric (decimal) value, so Convert.ToInt32 is used;
                // a direct (int) unboxing cast would throw on it.
                return Convert.ToInt32(obj);
            }
        }
        #endregion

        #region 方付开启留言本
        /// <summary>
        /// 方付开启留言本
        /// </summary>
        /// <param name="_id">ID</param>
        /// <returns></returns>
        public static bool Open_GuestBook(string _id)
        {
            // This local StringBuilder hides the static sql field.
            StringBuilder sql = new StringBuilder();
            // The lookup matches the argument against the qyname column of Company_Login, even
            // though the parameter is called _id.
            sql.Append("select GuestBook from Company_Login where qyname=@_id");
            SqlParameter[] parmeters ={
                                          new SqlParameter("@_id",_id)
                                      };
            // The using block disposes the reader on every return path inside it.
            using (SqlDataReader sdr=(SqlDataReader)DbHelper.ExecuteReader(CommandType.Text,sql.ToString(),parmeters))
            {
                if (sdr.Read())
                {
                    // Only the exact text "1" opens the guest book; any other value, including
                    // NULL, which ToString turns into an empty string, gives false.
                    if (sdr[0].ToString() == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // A login name with no Company_Login row is treated as closed.
                    return false;
                }
            }
        }
        #endregion

        #region 判断企业基本资料是否存在
        /// <summary>
        /// 判断企业基本资料是否存在
        /// </summary>
        /// <param name="_str">需要判断的字符串</param>
        /// <returns></returns>
        public static bool returnBasemeans(string _str)
        {
            // Unlike Exists_Base, which filters on pname, this counts profiles whose qyname column
            // equals the argument.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(id) ");
            strSql.Append(" FROM Company_Basemeans ");
            strSql.Append(" where qyname=@_str ");
            SqlParameter[] parameters = {
					new SqlParameter("@_str", SqlDbType.VarChar,50)			};
            parameters[0].Value = _str;

            // count() yields an int, so the direct unboxing cast holds; zero means no profile, and
            // any positive count means at least one.
            int num = (int)DbHelper.ExecuteScalar(System.Data.CommandType.Text, strSql.ToString(), parameters);
            if (num == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region 判断企业登陆验证
        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="_name">登录名</param>
        /// <param name="_pwd">登陆密码</param>
        /// <returns></returns>
        public static bool login(string _name, string _pwd)
        {
            // A row only matches when both the login name and the stored qypwd equal the
            // arguments.
            sql = "select * from [Company_Login] where qyname = @LogName and qypwd = @Pwd";
            bool y;
            SqlParameter[] prams = new SqlParameter[] {
                new SqlParameter("@LogName", _name),
                new SqlParameter("@Pwd", _pwd)
             };
            // The reader is not in a using block; it is closed explicitly once the result is
            // known.
            SqlDataReader dr = (SqlDataReader)DbHelper.ExecuteReader(System.Data.CommandType.Text, sql, prams);
            // Only whether some row exists is used; none of its columns are read.
            if (dr.Read())
            {
                y = true;
            }
            else
            {
                y = false;
            }
            dr.Close();
            return y;
        }
        #endregion

        #region 判断该邀请函是否已经写入数据库
        /// <summary>
        /// 判断该邀请函是否已经写入数据库
        /// </summary>
        /// <param name="_qyid"></param>
        /// <returns></returns>
        public static bool Exists_invite(object _qyid)
        {
            // The value is passed as an object, so the parameter's SQL type is inferred from
            // whatever runtime type the caller supplies.
            SqlParameter pram = new SqlParameter("@qyname", _qyid);
            sql = "select count(*) from invite_info where qyname=@qyname";
            int num = (int)DbHelper.ExecuteScalar(CommandType.Text, sql, pram);
            // Any positive count means an invitation already exists for this login name.
            if (num > 0) { return true; } else { return false; }
        }
        #endregion

        #region 返回企业包推类型
        /// <summary>
        /// 返回企业包推类型
        /// </summary>
        /// <param name="qyname">企业登录用户名</param>
        /// <returns></returns>
        public static string Bztx(string qyname)
        {
            // Starts as null; C# treats null as empty when concatenating, so the += steps below
            // still build a string. If a row exists but no keyword matches, including a NULL bztx
            // column, null is returned.
            string strbztx = null;
            SqlParameter pram = new SqlParameter("@qyname", qyname);
            // The profile is found by pname, the login name.
            sql = "select bztx from Company_Basemeans where pname=@qyname";
            using (SqlDataReader dr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, sql, pram))
            {
                if (dr.Read())
                {
                    // Each benefit keyword is tested independently as a substring, in a fixed
                    // order, so output order follows these checks and not the stored text. For
                    // example, bztx "保险,双休" yields the 双休 div (bicon2) before the 保险 div
                    // (bicon10).
                    if (dr[0].ToString().Contains("高薪"))
                    {
                        strbztx += "<div class='s12_div'><img src='../images/12S/bicon1.png' class='s12_small' title='薪资高于同行业平均水平' /><br/ >薪资高于同行业平均水平</div>";
                    }
                    if (dr[0].ToString().Contains("双休"))
                    {
                        strbztx += "<div class='s12_div'><img src='../images/12S/bicon2.png' class='s12_small' alt='每周有两天休息时间' /><br/ >每周有两天休息时间</div>";
                    }
                    if (dr[0].ToString().Contains("公积金"))
                    {
                        strbztx += "<div class='s12_div'><img src='../images/12S/bicon3.png' class='s12_small' alt='企业给缴纳住房公积金' /><br/ >企业给缴纳住房公积金</div>";
                    }
                    if (dr[0].ToString().Contains("年假"))
                    {
                        strbztx += "<div class='s12_div'><img src='../images/12S/bicon4.png' class='s12_small' alt='有带薪年休假' /><br/ >有带薪年休假</div>";
                    }
                    if (dr[0].ToString().Contains("年终奖"))
                    {
                        strbztx += "<div class='s12_div'><img src='../images/12S/bicon5.png' class='s12_small' alt='年底有奖金或13/14月薪' /><br/ >年底有奖金或13/14月薪</div>";
                    }
                    if (dr[0].ToString().Contains("工作餐"))
                    {
                        strbztx += "<div class='s12_div'><img src='../images/12S/bicon6.png' class='s12_small' alt='提供免费工作餐或餐补' /><br/ >提供免费工作餐或餐补</div>";
                    }
                    if (dr[0].ToString().Contains("公费旅游"))
                    {
                        strbztx += "<div class='s12_div'><img src='../images/12S/bicon7.png' class='s12_small' alt='有计划组织员工集体旅游' /><br/ >有计划组织员工集体旅游</div>";
                    }
                    if (dr[0].ToString().Contains("公费培训"))
                    {
                        strbztx += "<div class='s12_div'><img src='../images/12S/bicon8.png' class='s12_small' alt='企业公费组织员工培训' /><br/ >企业公费组织员工培训</div>";
                    }
                    if (dr[0].ToString().Contains("8小时工作"))
                    {
                        strbztx += "<div class='s12_div'><img src='../images/12S/bicon9.png' class='s12_small' alt='每天工作时间不超过8小时' /><br/ >每天工作时间不超过8小时</div>";
                    }
                    if (dr[0].ToString().Contains("保险"))
                    {
                        strbztx += "<div class='s12_div'><img src='../images/12S/bicon10.png' class='s12_small' alt='企业给缴纳保险' /><br/ >企业给缴纳保险</div>";
                    }
                }
                else
                {
                    // This message is returned only when there is no profile row at all.
                    strbztx = "该企业无任何相关福利";
                }
                return strbztx;
            }
        }
        #endregion

        #region 返回企业包推类型(只汉字无图片)
        /// <summary>
        /// 返回企业包推类型(只汉字无图片)
        /// </summary>
        /// <param name="qyname">企业登录用户名</param>
        /// <returns></returns>
        public static string TextBztx(string qyname)
        {
            // Uses the same lookup and the same ten keyword checks as Bztx, but wraps each matched
            // keyword in an <i> tag instead of an icon div. For example, bztx "年假,高薪" gives
            // "<i>高薪</i><i>年假</i>".
            string strbztx = null;
            SqlParameter pram = new SqlParameter("@qyname", qyname);
            sql = "select bztx from Company_Basemeans where pname=@qyname";
            using (SqlDataReader dr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, sql, pram))
            {
                // With no row it returns the same fixed message as Bztx; with a row but no match
                // it returns null.
                if (dr.Read())
                {
                    if (dr[0].ToString().Contains("高薪"))
                    {
                        strbztx += "<i>高薪</i>";
                    }
                    if (dr[0].ToString().Contains("双休"))
                    {
                        strbztx += "<i>双休</i>";
                    }
                    if (dr[0].ToString().Contains("公积金"))
                    {
                        strbztx += "<i>公积金</i>";
                    }
                    if (dr[0].ToString().Contains("年假"))
                    {
                        strbztx += "<i>年假</i>";
                    }
                    if (dr[0].ToString().Contains("年终奖"))
                    {
                        strbztx += "<i>年终奖</i>";
                    }
                    if (dr[0].ToString().Contains("工作餐"))
                    {
                        strbztx += "<i>工作餐</i>";
                    }
                    if (dr[0].ToString().Contains("公费旅游"))
                    {
                        strbztx += "<i>公费旅游</i>";
                    }
                    if (dr[0].ToString().Contains("公费培训"))
                    {
                        strbztx += "<i>公费培训</i>";
                    }
                    if (dr[0].ToString().Contains("8小时工作"))
                    {
                        strbztx += "<i>8小时工作</i>";
                    }
                    if (dr[0].ToString().Contains("保险"))
                    {
                        strbztx += "<i>保险</i>";
                    }
                }
                else
                {
                    strbztx = "该企业无任何相关福利";
                }
                return strbztx;
            }
        }
        #endregion

        #region 返回企业赛季标识
        /// <summary>
        /// 返回企业赛季标识
        /// </summary>
        /// <param name="_qyname">企业登录名</param>
        /// <returns></returns>
        public static string CompanysjType(string _qyname)
        {
            // Stays null when the login name has no Company_Login row; a NULL baotimetype becomes
            // an empty string.
            string type = null;
            sql = "select baotimetype from Company_Login where qyname=@qyname";
            SqlParameter pram = new SqlParameter("@qyname", _qyname);
            SqlDataReader dr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, sql, pram);
            if (dr.Read())
            {
                type = dr[0].ToString();
            }
            // Closed explicitly because this reader is not wrapped in using.
            dr.Close();
            return type;
        }
        #endregion

        #region 判断企业代金券的存在
        /// <summary>
        /// 判断企业代金券的存在
        /// </summary>
        /// <param name="session">企业登录名</param>
        /// <returns></returns>
        public static int Exists_Gold(string session)
        {
            SqlParameter pram = new SqlParameter("@qyname", session);
            // Only the most recent qygoldmanage row for the login name counts, taken as the one
            // with the highest id.
            sql = "select top 1 qygold from qygoldmanage where qyname=@qyname order by id desc";
            object gold = DbHelper.ExecuteScalar(CommandType.Text, sql, pram);
            // No row (null) and a NULL column (DBNull) both become 0; otherwise the value must be
            // stored as an int for the unboxing cast to succeed.
            int num = (gold == null || gold == DBNull.Value) ? 0 : (int)gold;
            // Negative balances are reported as 0, so -5 gives 0 and 30 gives 30.
            if (num > 0) { return num; } else { return 0; }
        }
        #endregion

        #region 职位意向反馈
        /// <summary>
        /// 职位意向反馈
        /// </summary>
        /// <param name="_qyname">收件人登录名</param>
        /// <param name="_zpzw">职位名字</param>
        /// <param name="_Pagetitle">网站名字</param>
        /// <param name="_Pageurl">网站地址</param>
        /// <param name="_send">EMAIL</param>
        /// <returns></returns>
        public static bool Send_qyEmail(string _qyname, string _zpzw, string _Pagetitle, string _Pageurl, string _send)
        {
            //发送邮件
            EmailConfig ema = new EmailConfig();
            // LoadXML has to run before the template text and the sender settings on ema are read.
            ema.LoadXML();
            ema.Title = _qyname + "您好，您的职位有人有意向，快来看看吧。";
            // Placeholders {User}, {PageName}, {PageUrl}, {zw} and {time} are replaced in the
            // recruiter-notice template; any other placeholders are left as they are.
            string Etext = ema.Emailtext_PtoC;
            Etext = Etext.Replace("{User}", _qyname);
            Etext = Etext.Replace("{PageName}", _Pagetitle);
            Etext = Etext.Replace("{PageUrl}", _Pageurl);
            Etext = Etext.Replace("{zw}", _zpzw);
            Etext=Etext.Replace("{time}",DateTime.Now.ToString());
            ema.Body = Etext;
            string result = ema.sendEmail(_send);
            // Success is judged only by sendEmail returning a non-empty string; null or an empty
            // string counts as failure.
            if (!string.IsNullOrEmpty(result)) return true;
            return false;
        }
        #endregion
      
        #region 企业注册发送邮箱
        /// <summary>
        /// 企业注册发送邮箱
        /// </summary>
        /// <param name="_qyName">接收人</param>
        /// <param name="_logName">登录名</param>
        /// <param name="_pass">登录密码</param>
        /// <param name="_logque">密码问题</param>
        /// <param name="_logans">问题答案</param>
        /// <param name="_PageName">网站名</param>
        /// <param name="_PageUrl">网站地址</param>
        /// <param name="_send">接收邮箱</param>
        /// <returns></returns>
        public static bool Reg_SendEmail(string _qyName, string _logName, string _pass, string _logque, string _logans, object _PageName, object _PageUrl, string _send)
        {
            EmailConfig ema = new EmailConfig();
            ema.LoadXML();
            // _PageName is an object here, so concatenation uses its ToString.
            ema.Title = _qyName + "您好，欢迎您在" + _PageName + "注册账号。";
            string Etext = ema.Emailtext_C;
            // The body greets the login name, while the subject line uses _qyName.
            Etext = Etext.Replace("{User}", _logName);
            Etext = Etext.Replace("{Pass}", _pass);
            // These casts require _PageName and _PageUrl to be strings or null; any other runtime
            // type throws InvalidCastException.
            Etext = Etext.Replace("{PageName}", (string)_PageName);
            Etext = Etext.Replace("{PageUrl}", (string)_PageUrl);
            Etext = Etext.Replace("{wt}", _logque);
            Etext = Etext.Replace("{dn}", _logans);
            Etext=Etext.Replace("{time}",DateTime.Now.ToString());
            ema.Body = Etext;
            string result = ema.sendEmail(_send);
            // Uses the same non-empty-result rule as Send_qyEmail.
            if (!string.IsNullOrEmpty(result)) return true;
            return false;
        }
        #endregion
      
        #region 企业基本资料存在验证
        /// <summary>
        /// 验证企业基本资料存在
        /// </summary>
        /// <param name="session">企业登录名</param>
        /// <returns></returns>
        public static bool Exists_Base(string session)
        {
            // This local hides the static sql field; the profile is matched by pname.
            string sql = "select * from [Company_Basemeans] where pname=@qyname";
            SqlParameter pram = new SqlParameter("@qyname", session);
            using (SqlDataReader dr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, sql, pram))
            {
                if (dr.Read())
                {
                    // Any matching profile row counts as existing; no column is checked.
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion
      
        #region 返回短信剩余数
        public static int qySMSCount(string _name)
        {
            // Stays 0 when the login name has no row.
            int qySmsCount = 0;
            string sql;
            sql = "select SMSCount from Company_Login where qyname=@name";
            SqlParameter pram = new SqlParameter("@name", _name);
            using (SqlDataReader dr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, sql, pram))
            {
            // int.Parse throws on a NULL column, because DBNull.ToString() is an empty string, and
            // on non-numeric text; the catch turns those cases into 0.
            try
            {
                if (dr.Read())
                {
                    qySmsCount = int.Parse(dr[0].ToString());
                }
            }
            catch
            {
                qySmsCount = 0;
            }
            }
            return qySmsCount;
        }
        #endregion

        #region 企业查看简历数量
        public static int qyLookCount(string _name)
        {
            int qyLookCount = 0;
            string sql;
            // Counts the qyDownWillJob rows recorded under this login name.
            sql = "select count(id) from qyDownWillJob where qyname=@name";
            SqlParameter pram = new SqlParameter("@name", _name);
            try
            {
                // Any failure, including a null result that cannot be unboxed, makes the method
                // return 0.
                qyLookCount = (int)DbHelper.ExecuteScalar(CommandType.Text, sql, pram);
            }
            catch
            {
                qyLookCount = 0;
            }
            return qyLookCount;
        }
        #endregion

        #region 企业基本资料是否填写完整
        /// <summary>
        /// 验证企业基本资料是否填写完整
        /// </summary>
        /// <param name="qyname">企业登录名</param>
        /// <returns></returns>
        public static bool Exists_Base_IsPast(string qyname)
        {
            // Only the first profile row with this pname is inspected.
            sql = "select * from [Company_Basemeans] where pname=@pname";
            SqlParameter pram = new SqlParameter("@pname", qyname);
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, pram);
            if (dt.Rows.Count > 0)
            {
                // Seven fields are required, checked in this order: pname, qyname, qyhy, qyfrom,
                // qyjj, qylxr, qylxmobile. The first one that is empty or NULL returns false.
                // Whitespace-only text counts as filled in.
                if (string.IsNullOrEmpty(dt.Rows[0]["pname"].ToString()))
                {
                    return false;
                }
                else if (string.IsNullOrEmpty(dt.Rows[0]["qyname"].ToString()))
                {
                    return false;
                }
                else if (string.IsNullOrEmpty(dt.Rows[0]["qyhy"].ToString()))
                {
                    return false;
                }
                else if (string.IsNullOrEmpty(dt.Rows[0]["qyfrom"].ToString()))
                {
                    return false;
                }
                else if (string.IsNullOrEmpty(dt.Rows[0]["qyjj"].ToString()))
                {
                    return false;
                }
                else if (string.IsNullOrEmpty(dt.Rows[0]["qylxr"].ToString()))
                {
                    return false;
                }
                else if (string.IsNullOrEmpty(dt.Rows[0]["qylxmobile"].ToString()))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // A login name without any profile row is treated as incomplete.
                return false;
            }
        }
        #endregion
      
        #region 多级职位处理
        /// <summary>
        /// _pid is an invite_info row id; it is then reused to hold that row's job id from zpzwid.
        /// </summary>
        public static string smalltoBig_Job(int _pid)
        {
            string _big = null;
            string _small = null;
            try
            {
                // Rows[0] throws when no invite_info row matches, and the catch below then returns
                // "0".
                DataRow dr = DbHelper.ExecuteTable(CommandType.Text, "select zpzwid from invite_info where id=" + _pid + "", null).Rows[0];
                _pid = int.Parse(dr[0].ToString());
                DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select id, pid from JobTree where id=" + _pid + "", null);
                // A pid of "0" marks a top-level category, so the node itself is the big category;
                // otherwise its parent is taken. Only one level is climbed.
                if (dt.Rows[0]["pid"].ToString() == "0")
                {
                    _big = dt.Rows[0]["id"].ToString();
                }
                else
                {
                    _big = dt.Rows[0]["pid"].ToString();
                }
                // Collects every direct child of the big category, each followed by a comma.
                DataTable dt2 = DbHelper.ExecuteTable(CommandType.Text, "select id from JobTree where pid=" + _big + "", null);
                foreach (DataRow dr1 in dt2.Rows)
                {
                    _small = _small + dr1["id"].ToString() + ",";
                }
                // Child ids come first and the big id last. For example, zpzwid 12 with pid 3,
                // where category 3 has children 12 and 15, gives "12,15,3"; a big category with no
                // children returns just its own id, such as "3".
                return _small + _big;
            }
            catch
            {
                // Any failure in the chain, such as a missing row or unparsable id, yields "0".
                return "0";
            }
        }
        #endregion
      
        #region 多级地区处理
        /// <summary>
        /// Same walk as smalltoBig_Job, using zpfromid and the FromTree table.
        /// </summary>
        public static string smalltoBig_From(int _pid)
        {
            string _big = null;
            string _small = null;
            try
            {
                // A missing invite_info row throws here, and the catch turns that into "0".
                DataRow dr = DbHelper.ExecuteTable(CommandType.Text, "select zpfromid from invite_info where id=" + _pid + "", null).Rows[0];
                _pid = int.Parse(dr[0].ToString());
                DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select id, pid from FromTree where id=" + _pid + "", null);
                if (dt.Rows[0]["pid"].ToString() == "0")
                {
                    _big = dt.Rows[0]["id"].ToString();
                }
                else
                {
                    _big = dt.Rows[0]["pid"].ToString();
                }
                DataTable dt2 = DbHelper.ExecuteTable(CommandType.Text, "select id from FromTree where pid=" + _big + "", null);
                foreach (DataRow dr1 in dt2.Rows)
                {
                    _small = _small + dr1["id"].ToString() + ",";
                }
                // For example, zpfromid 20 under pid 5, where region 5 has children 20 and 21,
                // gives "20,21,5".
                return _small + _big;
            }
            catch
            {
                return "0";
            }
        }
        #endregion
      
        #region 多级地区文本处理
        /// <summary>
        /// Here _pid is a willjob id. There is no catch, unlike the two methods above, so an id
        /// with no row raises an exception from Rows[0]; a NULL JobPostText returns an empty
        /// string.
        /// </summary>
        public static string smalltoBig_FromText(int _pid)
        {
            DataRow dr = DbHelper.ExecuteTable(CommandType.Text, "select JobPostText from willjob where id=" + _pid + "", null).Rows[0];
            string pdText = dr[0].ToString();
            return pdText;
        }
        #endregion
    }
}
