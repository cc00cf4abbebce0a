/*
 * Holds one company profile in static properties that Add writes as a single Company_Basemeans
 * row, and offers standalone lookups keyed by a company name against Company_Login,
 * Company_Basemeans, qygoldmanage, invite_info and qyDownWillJob. Callers set every property they
 * need and then call Add. Nothing ever resets the properties, and every caller in the application
 * domain shares them. Each lookup runs its own query through DbHelper and turns a missing row into
 * false, 0, null or a fixed text. Two methods fill EmailConfig templates and send mail, and the
 * smalltoBig methods map an invite's zpzwid or zpfromid to a list of JobTree or FromTree ids.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ClassLibrary1;

namespace BrivaNor.Code
{
    public class Company_Class
    {
        /// <summary>
        /// Shared SQL text used by login, Exists_invite, Bztx, TextBztx, CompanysjType, Exists_Gold
        /// and Exists_Base_IsPast. Each of them assigns it immediately before its own query, so its
        /// value between calls is whatever the last method left there.
        /// </summary>
        [ThreadStatic]
        static string sql;

        /// <summary>
        /// Every property below is backed by a static field, so its value lives for the whole
        /// application domain and is shared by all callers and threads. A value set for one company
        /// stays until it is overwritten. id is never written by Add, whose column list starts at
        /// pname.
        /// </summary>
        static int _id;
        /// <summary>
        /// 自增ID
        /// </summary>
        public static int id
        {
            set { _id = value; }
            get { return Company_Class._id; }
        }

        static string _pname;
        /// <summary>
        /// 注册简历用户名
        /// </summary>
        public static string pname
        {
            set { _pname = value; }
            get { return Company_Class._pname; }
        }

        static string _qyname;
        /// <summary>
        /// 企业名称
        /// </summary>
        public static string qyname
        {
            set { _qyname = value; }
            get { return Company_Class._qyname; }
        }

        static string _qyname_en;
        /// <summary>
        /// 英文名称
        /// </summary>
        public static string qyname_en
        {
            set { _qyname_en = value; }
            get { return Company_Class._qyname_en; }
        }

        static string _yyzz;
        /// <summary>
        /// 营业执照
        /// </summary>
        public static string yyzz
        {
            set { _yyzz = value; }
            get { return Company_Class._yyzz; }
        }

        static string _qytype;
        /// <summary>
        /// 企业类型
        /// </summary>
        public static string qytype
        {
            set { _qytype = value; }
            get { return Company_Class._qytype; }
        }

        static string _qyhy;
        /// <summary>
        /// 所属行业
        /// </summary>
        public static string qyhy
        {
            set { _qyhy = value; }
            get { return Company_Class._qyhy; }
        }

        static string _qyfrom;
        /// <summary>
        /// 主营行业
        /// </summary>
        public static string qyfrom
        {
            set { _qyfrom = value; }
            get { return Company_Class._qyfrom; }
        }

        static string _qyfromid;
        /// <summary>
        /// 主营行业ID
        /// </summary>
        public static string qyfromid
        {
            set { _qyfromid = value; }
            get { return Company_Class._qyfromid; }
        }

        static string _qymoney;
        /// <summary>
        /// 注册资金
        /// </summary>
        public static string qymoney
        {
            set { _qymoney = value; }
            get { return Company_Class._qymoney; }
        }

        static string _qyimg;
        /// <summary>
        /// 公司LOGO
        /// </summary>
        public static string qyimg
        {
            set { _qyimg = value; }
            get { return Company_Class._qyimg; }
        }

        static string _qyfrdb;
        /// <summary>
        /// 企业法人代表
        /// </summary>
        public static string qyfrdb
        {
            set { _qyfrdb = value; }
            get { return Company_Class._qyfrdb; }
        }

        static string _qyrycount;
        /// <summary>
        /// 员工数量
        /// </summary>
        public static string qyrycount
        {
            set { _qyrycount = value; }
            get { return Company_Class._qyrycount; }
        }

        static string _qycltime;
        /// <summary>
        /// 企业成立时间
        /// </summary>
        public static string qycltime
        {
            set { _qycltime = value; }
            get { return Company_Class._qycltime; }
        }

        static string _qyjj;
        /// <summary>
        /// 企业简介
        /// </summary>
        public static string qyjj
        {
            set { _qyjj = value; }
            get { return Company_Class._qyjj; }
        }

        static string _qylxbm;
        /// <summary>
        /// 联系部门
        /// </summary>
        public static string qylxbm
        {
            set { _qylxbm = value; }
            get { return Company_Class._qylxbm; }
        }

        static string _qylxr;
        /// <summary>
        /// 联系人
        /// </summary>
        public static string qylxr
        {
            set { _qylxr = value; }
            get { return Company_Class._qylxr; }
        }

        static string _qylxrzw;
        /// <summary>
        /// 联系人职位
        /// </summary>
        public static string qylxrzw
        {
            set { _qylxrzw = value; }
            get { return Company_Class._qylxrzw; }
        }

        static string _qylxmobile;
        /// <summary>
        /// 手机号码
        /// </summary>
        public static string qylxmobile
        {
            set { _qylxmobile = value; }
            get { return Company_Class._qylxmobile; }
        }

        static string _qyqq;
        /// <summary>
        /// QQ号码
        /// </summary>
        public static string qyqq
        {
            set { _qyqq = value; }
            get { return Company_Class._qyqq; }
        }

        static string _qyemail;
        /// <summary>
        /// 企业Email
        /// </summary>
        public static string qyemail
        {
            set { _qyemail = value; }
            get { return Company_Class._qyemail; }
        }

        static string _qycz;
        /// <summary>
        /// 企业传真
        /// </summary>
        public static string qycz
        {
            set { _qycz = value; }
            get { return Company_Class._qycz; }
        }

        static string _qydizhi;
        /// <summary>
        /// 企业地址
        /// </summary>
        public static string qydizhi
        {
            set { _qydizhi = value; }
            get { return Company_Class._qydizhi; }
        }

        static string _qyhttp;
        /// <summary>
        /// 企业主页
        /// </summary>
        public static string qyhttp
        {
            set { _qyhttp = value; }
            get { return Company_Class._qyhttp; }
        }

        /// <summary>
        /// This field, up_time, overtime and templatenum are the only non-string profile values.
        /// They are nullable, and Add passes them unchanged into its Int and DateTime parameters.
        /// </summary>
        static int? _qylookcount;
        /// <summary>
        /// 查看次数
        /// </summary>
        public static int? qylookcount
        {
            set { _qylookcount = value; }
            get { return Company_Class._qylookcount; }
        }

        static string _ispast;
        /// <summary>
        /// 是否通过
        /// </summary>
        public static string isPast
        {
            set { _ispast = value; }
            get { return Company_Class._ispast; }
        }

        static string _piczp;
        /// <summary>
        /// 标示诚招英才
        /// </summary>
        public static string piczp
        {
            set { _piczp = value; }
            get { return Company_Class._piczp; }
        }

        static string _famous;
        /// <summary>
        /// 知名企业
        /// </summary>
        public static string famous
        {
            set { _famous = value; }
            get { return Company_Class._famous; }
        }

        static DateTime? _up_time;
        /// <summary>
        /// 更新时间（同步）
        /// </summary>
        public static DateTime? up_time
        {
            set { _up_time = value; }
            get { return Company_Class._up_time; }
        }

        static string _color;
        /// <summary>
        /// 企业搜索显示的颜色
        /// </summary>
        public static string color
        {
            set { _color = value; }
            get { return Company_Class._color; }
        }

        static DateTime? _overtime;
        /// <summary>
        /// 会员到期时间
        /// </summary>
        public static DateTime? overtime
        {
            set { _overtime = value; }
            get { return Company_Class._overtime; }
        }

        static string _mapkey;
        /// <summary>
        /// 地图坐标
        /// </summary>
        public static string mapkey
        {
            set { _mapkey = value; }
            get { return Company_Class._mapkey; }
        }

        static int? _templatenum;
        /// <summary>
        /// 模板编号
        /// </summary>
        public static int? templatenum
        {
            set { _templatenum = value; }
            get { return Company_Class._templatenum; }
        }

        static string _showordisable;
        /// <summary>
        /// 显示或禁用
        /// </summary>
        public static string ShowOrDisable
        {
            set { _showordisable = value; }
            get { return Company_Class._showordisable; }
        }
        /// <summary>
        /// 添加单个企业
        /// </summary>
        public static int Add()
        {
            // The column list, the value list and the parameters array below must stay in the same
            // order. Each parameters[i].Value is assigned by position, so adding or removing a
            // column in one place but not the others shifts every later value into the wrong
            // column.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Company_Basemeans(");
            strSql.Append("pname,qyname,qyname_en,yyzz,qytype,qyhy,qyfrom,qyfromid,qymoney,qyimg,qyfrdb,qyrycount,qycltime,qyjj,qylxbm,qylxr,qylxrzw,qylxmobile,qyqq,qyemail,qycz,qydizhi,qyhttp,qylookcount,isPast,piczp,famous,up_time,color,overtime,mapkey,templatenum,ShowOrDisable)");
            strSql.Append(" values (");
            strSql.Append("@pname,@qyname,@qyname_en,@yyzz,@qytype,@qyhy,@qyfrom,@qyfromid,@qymoney,@qyimg,@qyfrdb,@qyrycount,@qycltime,@qyjj,@qylxbm,@qylxr,@qylxrzw,@qylxmobile,@qyqq,@qyemail,@qycz,@qydizhi,@qyhttp,@qylookcount,@isPast,@piczp,@famous,@up_time,@color,@overtime,@mapkey,@templatenum,@ShowOrDisable)");
            // A second statement in the same batch selects @@IDENTITY, the last identity value
            // generated in this session.
            strSql.Append(";select @@IDENTITY");
            // Declared sizes are VarChar 50 for most fields, 300 for qydizhi, 10 for color and
            // Text for qyjj. Input strings longer than a declared VarChar size are truncated to it
            // by SqlParameter.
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
					new SqlParameter("@ShowOrDisable", SqlDbType.VarChar,50)
                                          };

            // Values come straight from the static properties, so Add inserts whatever the last
            // setters left, including null for any property never set in this application domain.
            parameters[0].Value = Company_Class.pname;
            parameters[1].Value = Company_Class.qyname;
            parameters[2].Value = Company_Class.qyname_en;
            parameters[3].Value = Company_Class.yyzz;
            parameters[4].Value = Company_Class.qytype;
            parameters[5].Value = Company_Class.qyhy;
            parameters[6].Value = Company_Class.qyfrom;
            parameters[7].Value = Company_Class.qyfromid;
            parameters[8].Value = Company_Class.qymoney;
            parameters[9].Value = Company_Class.qyimg;
            parameters[10].Value = Company_Class.qyfrdb;
            parameters[11].Value = Company_Class.qyrycount;
            parameters[12].Value = Company_Class.qycltime;
            parameters[13].Value = Company_Class.qyjj;
            parameters[14].Value = Company_Class.qylxbm;
            parameters[15].Value = Company_Class.qylxr;
            parameters[16].Value = Company_Class.qylxrzw;
            parameters[17].Value = Company_Class.qylxmobile;
            parameters[18].Value = Company_Class.qyqq;
            parameters[19].Value = Company_Class.qyemail;
            parameters[20].Value = Company_Class.qycz;
            parameters[21].Value = Company_Class.qydizhi;
            parameters[22].Value = Company_Class.qyhttp;
            parameters[23].Value = Company_Class.qylookcount;
            parameters[24].Value = Company_Class.isPast;
            parameters[25].Value = Company_Class.piczp;
            parameters[26].Value = Company_Class.famous;
            parameters[27].Value = Company_Class.up_time;
            parameters[28].Value = Company_Class.color;
            parameters[29].Value = Company_Class.overtime;
            parameters[30].Value = Company_Class.mapkey;
            parameters[31].Value = Company_Class.templatenum;
            parameters[32].Value = Company_Class.ShowOrDisable;

            // A null result from the call gives a return of 1. Any other result goes through
            // Convert.ToInt32, which throws if it is not convertible to a number.
            object obj = DbHelper.ExecuteScalar(CommandType.Text, strSql.ToString(), parameters);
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
        /// 打开公司留言板
        /// </summary>
        public static bool Open_GuestBook(string _id)
        {
            StringBuilder strSql = new StringBuilder();
            // The argument, despite its name, is matched against Company_Login.qyname, the company
            // login name.
            strSql.Append("select GuestBook from Company_Login where qyname=@_id");
            SqlParameter[] parameters = {
					new SqlParameter("@_id", _id)};
            using (SqlDataReader SqlRader = DbHelper.ExecuteReader(CommandType.Text, strSql.ToString(), parameters))
            {
                if (SqlRader.Read())
                {
                    // Only the exact text "1" opens the guestbook. "0", any other value, DBNull
                    // (read as an empty string) and a missing company all give false. Only the
                    // first matching row is read.
                    if (SqlRader[0].ToString() == "1")
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 是否已经存在企业
        /// </summary>
        public static bool returnBasemeans(string _str)
        {
            // Counts Company_Basemeans rows whose qyname, not pname, equals the argument. A count
            // of one or more returns true, duplicates included.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(id) ");
            strSql.Append(" FROM Company_Basemeans ");
            strSql.Append(" where qyname=@_str ");
            SqlParameter[] parameters = { new SqlParameter("@_str", SqlDbType.VarChar, 50) };
            parameters[0].Value = _str;

            object obj = DbHelper.ExecuteScalar(CommandType.Text, strSql.ToString(), parameters);
            // count(id) always returns exactly one row, so the scalar is a number even when
            // nothing matches, and 0 means false.
            if (int.Parse(obj.ToString()) == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 企业会员登陆-----企业用户名、企业密码
        /// </summary>
        public static bool login(string _name, string _pwd)
        {
            // The name and the password are both compared inside SQL Server, so matching follows
            // the column collation, for example on case, rather than C# string rules.
            sql = "select * from [Company_Login] where qyname = @LogName and qypwd = @Pwd";
            bool result;
            SqlParameter[] parameters = {
					new SqlParameter("@LogName",_name),
                    new SqlParameter("@Pwd",_pwd)
                                          };
            SqlDataReader sdr = DbHelper.ExecuteReader(CommandType.Text, sql, parameters);
            // Any matching row means success; no column of the row is read.
            if (sdr.Read())
            {
                result = true;
            }
            else
            {
                result = false;
            }
            sdr.Close();
            return result;
        }

        /// <summary>
        /// 企业发布的会员推荐信息是否存在，返回True，则发布成功
        /// </summary>
        public static bool Exists_invite(object _qyid)
        {
            // The argument is an object so a value such as a session entry can be passed as is.
            // SqlParameter infers the SQL type from its runtime type.
            SqlParameter[] parms = { new SqlParameter("@qyname", _qyid) };
            sql = "select count(*) from invite_info where qyname=@qyname";
            // count(*) comes back as an int, so the direct cast holds. Any count above zero means
            // the company has at least one invite_info row.
            int result = (int)DbHelper.ExecuteScalar(CommandType.Text, sql, parms);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 返回标签特性
        /// </summary>
        public static string Bztx(string qyname)
        {
            // str starts as null, so a found row with no recognised tag returns null, not an empty
            // string. Only a missing row gives the fixed no-benefits text.
            string str = null;
            SqlParameter[] parms = { new SqlParameter("@qyname", qyname) };
            // The argument is matched against pname, although the parameter is called qyname.
            sql = "select bztx from Company_Basemeans where pname=@qyname";
            using (SqlDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sql, parms))
            {
                if (dr.Read())
                {
                    // Each of the ten tag words is tested with Contains against the whole bztx
                    // text, so the stored separator does not matter. The output follows this fixed
                    // order, not the stored one. Example: bztx "保险,双休" yields the bicon2 block
                    // first, then the bicon10 block. A DBNull column reads as an empty string and
                    // matches nothing.
                    if (dr[0].ToString().Contains("高薪"))
                        str += "<div class='s12_div'><img src='../images/12S/bicon1.png' class='s12_small' title='薪资高于同行业平均水平' /><br/ >薪资高于同行业平均水平</div>";
                    if (dr[0].ToString().Contains("双休"))
                        str += "<div class='s12_div'><img src='../images/12S/bicon2.png' class='s12_small' alt='每周有两天休息时间' /><br/ >每周有两天休息时间</div>";
                    if (dr[0].ToString().Contains("公积金"))
                        str += "<div class='s12_div'><img src='../images/12S/bicon3.png' class='s12_small' alt='企业给缴纳住房公积金' /><br/ >企业给缴纳住房公积金</div>";
                    if (dr[0].ToString().Contains("年假"))
                        str += "<div class='s12_div'><img src='../images/12S/bicon4.png' class='s12_small' alt='有带薪年休假' /><br/ >有带薪年休假</div>";
                    if (dr[0].ToString().Contains("年终奖"))
                        str += "<div class='s12_div'><img src='../images/12S/bicon5.png' class='s12_small' alt='年底有奖金或13/14月薪' /><br/ >年底有奖金或13/14月薪</div>";
                    if (dr[0].ToString().Contains("工作餐"))
                        str += "<div class='s12_div'><img src='../images/12S/bicon6.png' class='s12_small' alt='提供免费工作餐或餐补' /><br/ >提供免费工作餐或餐补</div>";
                    if (dr[0].ToString().Contains("公费旅游"))
                        str += "<div class='s12_div'><img src='../images/12S/bicon7.png' class='s12_small' alt='有计划组织员工集体旅游' /><br/ >有计划组织员工集体旅游</div>";
                    if (dr[0].ToString().Contains("公费培训"))
                        str += "<div class='s12_div'><img src='../images/12S/bicon8.png' class='s12_small' alt='企业公费组织员工培训' /><br/ >企业公费组织员工培训</div>";
                    if (dr[0].ToString().Contains("8小时工作"))
                        str += "<div class='s12_div'><img src='../images/12S/bicon9.png' class='s12_small' alt='每天工作时间不超过8小时' /><br/ >每天工作时间不超过8小时</div>";
                    if (dr[0].ToString().Contains("保险"))
                        str += "<div class='s12_div'><img src='../images/12S/bicon10.png' class='s12_small' alt='企业给缴纳保险' /><br/ >企业给缴纳保险</div>";
                }
                else
                {
                    str = "该企业无任何相关福利";
                }
                return str;
            }
        }

        /// <summary>
        /// 返回标签特性Text
        /// </summary>
        public static string TextBztx(string qyname)
        {
            // Does the same lookup by pname and the same ten Contains tests as Bztx, with the same
            // null and no-row results. Each found tag is emitted as the tag word wrapped in an i
            // element.
            string str = null;
            SqlParameter[] parms = { new SqlParameter("@qyname", qyname) };
            sql = "select bztx from Company_Basemeans where pname=@qyname";
            using (SqlDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sql, parms))
            {
                if (dr.Read())
                {
                    // Example: bztx "年假,高薪" returns "<i>高薪</i><i>年假</i>", because the order
                    // follows these checks.
                    if (dr[0].ToString().Contains("高薪"))
                        str += "<i>高薪</i>";
                    if (dr[0].ToString().Contains("双休"))
                        str += "<i>双休</i>";
                    if (dr[0].ToString().Contains("公积金"))
                        str += "<i>公积金</i>";
                    if (dr[0].ToString().Contains("年假"))
                        str += "<i>年假</i>";
                    if (dr[0].ToString().Contains("年终奖"))
                        str += "<i>年终奖</i>";
                    if (dr[0].ToString().Contains("工作餐"))
                        str += "<i>工作餐</i>";
                    if (dr[0].ToString().Contains("公费旅游"))
                        str += "<i>公费旅游</i>";
                    if (dr[0].ToString().Contains("公费培训"))
                        str += "<i>公费培训</i>";
                    if (dr[0].ToString().Contains("8小时工作"))
                        str += "<i>8小时工作</i>";
                    if (dr[0].ToString().Contains("保险"))
                        str += "<i>保险</i>";
                }
                else
                {
                    str = "该企业无任何相关福利";
                }
                return str;
            }
        }

        /// <summary>
        /// 取出公司在账户中是否有被锁定的行为
        /// </summary>
        public static string CompanysjType(string _qyname)
        {
            // Returns null when the company has no Company_Login row. Otherwise it returns the
            // text of baotimetype, which is an empty string when the column is DBNull, so callers
            // must tell these two cases apart.
            string logType = null;
            sql = "select baotimetype from Company_Login where qyname=@qyname";
            SqlParameter[] parms = { new SqlParameter("@qyname", _qyname) };
            SqlDataReader sdr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, sql, parms);
            if (sdr.Read())
            {
                logType = sdr[0].ToString();
            }
            sdr.Close();
            return logType;
        }

        /// <summary>
        /// 返回公司账户金额
        /// </summary>
        public static int Exists_Gold(string session)
        {
            SqlParameter[] parms = { new SqlParameter("@qyname", session) };
            // Only the newest qygoldmanage row for the company counts, taken as the one with the
            // highest id. The result is that row's qygold, not a sum over rows.
            sql = "select top 1 qygold from qygoldmanage where qyname=@qyname order by id desc";
            object obj = DbHelper.ExecuteScalar(CommandType.Text, sql, parms);
            // No row or a DBNull qygold becomes 0. The cast requires qygold to come back as an
            // int.
            int result = (obj == null || obj == DBNull.Value) ? 0 : (int)obj;
            // Zero and negative values are both reported as 0, so a result of 0 cannot tell an
            // empty account from a negative one. Example: a latest qygold of -20 gives 0, and 150
            // gives 150.
            if (result > 0)
            {
                return result;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Fills the Emailtext_PtoC template, putting the company name into {User} and the position
        /// into {zw}. {time} gets the server's local time formatted for its current culture.
        /// Success is judged only by sendEmail returning a non-empty string; the content of that
        /// string is not inspected.
        /// </summary>
        public static bool Send_qyEmail(string _qyname, string _zpzw, string _Pagetitle, string _Pageurl, string _send)
        {
            BrivaNor.BLL.Email.EmailConfig Email = new BrivaNor.BLL.Email.EmailConfig();
            Email.LoadXML();
            Email.Title = _qyname + "您好，您的职位有人有意向，快来看看吧。";
            string mailbody = Email.Emailtext_PtoC;
            mailbody = mailbody.Replace("{User}", _qyname);
            mailbody = mailbody.Replace("{PageName}", _Pagetitle);
            mailbody = mailbody.Replace("{PageUrl}", _Pageurl);
            mailbody = mailbody.Replace("{zw}", _zpzw);
            mailbody = mailbody.Replace("{time}", DateTime.Now.ToString());
            Email.Body = mailbody;
            if (!string.IsNullOrEmpty(Email.sendEmail(_send)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 企业注册发送邮件
        /// </summary>
        public static bool Reg_SendEmail(string _qyName, string _logName, string _pass, string _logque, string _logans, object _PageName, object _PageUrl, string _send)
        {
            BrivaNor.BLL.Email.EmailConfig Email = new BrivaNor.BLL.Email.EmailConfig();
            Email.LoadXML();
            // The title joins _PageName by concatenation, where null becomes empty. The body casts
            // _PageName and _PageUrl to string, which throws InvalidCastException for any object
            // that is not a string.
            Email.Title = _qyName + "您好，欢迎您在" + _PageName + "注册账号。";
            string mailbody = Email.Emailtext_C;
            // The login name, password, question and answer go into {User}, {Pass}, {wt} and {dn}
            // of Emailtext_C. A null value removes its placeholder, because String.Replace treats
            // a null replacement as empty.
            mailbody = mailbody.Replace("{User}", _logName);
            mailbody = mailbody.Replace("{Pass}", _pass);
            mailbody = mailbody.Replace("{PageName}", (string)_PageName);
            mailbody = mailbody.Replace("{PageUrl}", (string)_PageUrl);
            mailbody = mailbody.Replace("{wt}", _logque);
            mailbody = mailbody.Replace("{dn}", _logans);
            mailbody = mailbody.Replace("{time}", DateTime.Now.ToString());
            Email.Body = mailbody;
            // As in Send_qyEmail, a non-empty string from sendEmail is the only sign of success.
            if (!string.IsNullOrEmpty(Email.sendEmail(_send)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据资料真实名称判断是否存在,值为真实名称
        /// </summary>
        public static bool Exists_Base(string session)
        {
            // True when any Company_Basemeans row has pname equal to the argument. Only existence
            // is checked; no column is read.
            string strSql = "select * from [Company_Basemeans] where pname=@qyname";
            SqlParameter[] parms = { new SqlParameter("@qyname", session) };
            using (SqlDataReader SqlRader = DbHelper.ExecuteReader(CommandType.Text, strSql, parms))
            {
                if (SqlRader.Read())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        //取出公司还有的短信数量
        public static int qySMSCount(string _name)
        {
            // Stays 0 when the company has no Company_Login row.
            int result = 0;
            string _sql = "select SMSCount from Company_Login where qyname=@name";
            SqlParameter[] parms = { new SqlParameter("@name", _name) };
            using (SqlDataReader sdr = DbHelper.ExecuteReader(CommandType.Text, _sql, parms))
            {
                try
                {
                    // int.Parse reads the column text. DBNull (empty text) or any non-integer
                    // value throws, and the catch turns that into 0 instead of failing.
                    if (sdr.Read())
                        result = int.Parse(sdr[0].ToString());
                }
                catch { result = 0; }
            }
            return result;
        }

        //返回搜索过公司的人数
        public static int qyLookCount(string _name)
        {
            int result = 0;
            // Counts qyDownWillJob rows for the company, duplicates included. Any error from the
            // query or the cast is caught and reported as 0, the same as having no rows.
            string _sql = "select count(id) from qyDownWillJob where qyname=@name";
            SqlParameter[] parms = { new SqlParameter("@name", _name) };
            try { result = (int)DbHelper.ExecuteScalar(CommandType.Text, _sql, parms); }
            catch { result = 0; }
            return result;
        }

        /// <summary>
        /// 企业资料是否已经完整
        /// </summary>
        public static bool Exists_Base_IsPast(string qyname)
        {
            // Loads the rows for this pname and treats the profile as complete only if seven
            // columns are all non-empty.
            sql = "select * from [Company_Basemeans] where pname=@pname";
            SqlParameter[] parms = { new SqlParameter("@pname", qyname) };
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, parms);
            if (dt.Rows.Count > 0)
            {
                // Only the first matching row is checked. DBNull reads as an empty string, so a
                // NULL column fails the same way as an empty one, while whitespace alone passes.
                if (string.IsNullOrEmpty(dt.Rows[0]["pname"].ToString())) { return false; }
                if (string.IsNullOrEmpty(dt.Rows[0]["qyname"].ToString())) { return false; }
                if (string.IsNullOrEmpty(dt.Rows[0]["qyhy"].ToString())) { return false; }
                if (string.IsNullOrEmpty(dt.Rows[0]["qyfrom"].ToString())) { return false; }
                if (string.IsNullOrEmpty(dt.Rows[0]["qyjj"].ToString())) { return false; }
                if (string.IsNullOrEmpty(dt.Rows[0]["qylxr"].ToString())) { return false; }
                if (string.IsNullOrEmpty(dt.Rows[0]["qylxmobile"].ToString())) { return false; }
                return true;
            }
            else
            { return false; }
        }

        /// <summary>
        /// 邀请会员功能转换-根据小类ID返回企业大类Id
        /// </summary>
        public static string smalltoBig_Job(int _pid)
        {
            // _a2 starts as null, so with no child rows the final concatenation gives just _a.
            string _a = null, _a2 = null;
            // Any failure lands in the catch and returns "0". Examples are a missing invite row, a
            // missing JobTree node or a non-numeric id.
            try
            {
                // The argument is an invite_info id. It is replaced by that invite's zpzwid, which
                // is then used as a JobTree id. The ids are numbers joined into the SQL text, so
                // these queries run with no parameters.
                _pid = int.Parse(DbHelper.ExecuteTable(CommandType.Text, "select zpzwid from invite_info where id=" + _pid + "", null).Rows[0][0].ToString());
                DataTable _dt = DbHelper.ExecuteTable(CommandType.Text, "select id, pid from JobTree where id=" + _pid + "", null);
                // A node with pid 0 is top-level and stands for itself; otherwise its parent is
                // used. So a top-level node and any of its children resolve to the same id.
                if (_dt.Rows[0]["pid"].ToString() == "0") { _a = _dt.Rows[0]["id"].ToString(); } else { _a = _dt.Rows[0]["pid"].ToString(); }
                // Lists every direct child of that node, followed by the node itself. Example:
                // invite 5 has zpzwid 12, node 12 has pid 3, and 3 has children 11, 12 and 13,
                // giving "11,12,13,3". A childless node 3 gives "3".
                foreach (DataRow row in DbHelper.ExecuteTable(CommandType.Text, "select id from JobTree where pid=" + _a + "", null).Rows)
                {
                    _a2 += row["id"].ToString() + ",";
                }
                return _a2 + _a;
            }
            catch
            { return "0"; }
        }

        /// <summary>
        /// 邀请会员功能转换-返回人们期望来源大类
        /// </summary>
        public static string smalltoBig_From(int _pid)
        {
            // Works the same way as smalltoBig_Job, but starts from the invite's zpfromid and
            // walks FromTree. It returns the child ids of the resolved top-level node followed by
            // that node's id, or "0" on any failure.
            string _a = null, _a2 = null;
            try
            {
                _pid = int.Parse(DbHelper.ExecuteTable(CommandType.Text, "select zpfromid from invite_info where id=" + _pid + "", null).Rows[0][0].ToString());
                DataTable _dt = DbHelper.ExecuteTable(CommandType.Text, "select id, pid from FromTree where id=" + _pid + "", null);
                if (_dt.Rows[0]["pid"].ToString() == "0") { _a = _dt.Rows[0]["id"].ToString(); } else { _a = _dt.Rows[0]["pid"].ToString(); }
                foreach (DataRow row in DbHelper.ExecuteTable(CommandType.Text, "select id from FromTree where pid=" + _a + "", null).Rows)
                {
                    _a2 += row["id"].ToString() + ",";
                }
                return _a2 + _a;
            }
            catch
            { return "0"; }
        }

        /// <summary>
        /// 邀请会员功能转换-取出人们期望来源文本
        /// </summary>
        public static string smalltoBig_FromText(int _pid)
        {
            // The argument here is a willjob id, not an invite_info id, and there is no catch. A
            // missing row throws when Rows[0] is read, and a DBNull JobPostText comes back as an
            // empty string.
            return DbHelper.ExecuteTable(CommandType.Text, "select JobPostText from willjob where id=" + _pid + "", null).Rows[0][0].ToString();
        }
    }
}
