using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;

namespace BrivaNor.Code
{
    /// <summary>
    /// Person_Class 的摘要说明
    /// </summary>
    public class Person_Class
    {
        public Person_Class()
        {

        }

        //默认值

        private static string _sex = "男";
        private static string _year = "";
        private static string _job = "待业";
        private static string _huji = "";
        private static string _xianjudi = "";
        private static string _idcode = "000000000000000000";
        private static string _race = "汉";
        private static string _polity = "";
        private static string _picture = "nohead.jpg";
        private static string _study = "";
        private static string _studylevel = "";
        private static string _lang = "";
        private static string _langid = "";
        private static string _langlevel = "";
        private static string _school = "";
        private static string _studyhis = "";
        private static string _nengli = "";
        private static string _worktime = "";
        private static string _workhis = "";
        private static string _personintro = "";
        private static string _address = "";
        private static string _zip = "";
        private static string _tel = "";
        private static string _mobile = "";
        private static string _oicq = "";
        private static string _email = "";
        private static string _addtime = DateTime.Now.ToString();
        private static int? _lookcount = 0;
        private static string _status = "普通";
        private static int? _templatenum = 0;
        private static string _showordisable = "s_lxdh,s_email";
        private static string sql = null;

        private static int _id;

        public static int id
        {
            set { _id = value; }
            get { return _id; }
        }
        private static string _pname;

        public static string pname
        {
            set { _pname = value; }
            get { return _pname; }
        }
        private static string _realname;

        public static string realname
        {
            set { _realname = value; }
            get { return _realname; }
        }
        public static string Sex
        {
            set { _sex = value; }
            get { return _sex; }
        }
        public static string Year
        {
            set { _year = value; }
            get { return _year; }
        }
        public static string Job
        {
            set { _job = value; }
            get { return _job; }
        }
        public static string huji
        {
            set { _huji = value; }
            get { return _huji; }
        }
        public static string xianjudi
        {
            set { _xianjudi = value; }
            get { return _xianjudi; }
        }
        public static string Idcode
        {
            set { _idcode = value; }
            get { return _idcode; }
        }
        public static string Race
        {
            set { _race = value; }
            get { return _race; }
        }
        public static string Polity
        {
            set { _polity = value; }
            get { return _polity; }
        }
        public static string picture
        {
            set { _picture = value; }
            get { return _picture; }
        }
        public static string study
        {
            set { _study = value; }
            get { return _study; }
        }
        public static string studylevel
        {
            set { _studylevel = value; }
            get { return _studylevel; }
        }
        public static string lang
        {
            set { _lang = value; }
            get { return _lang; }
        }
        public static string langid
        {
            set { _langid = value; }
            get { return _langid; }
        }
        public static string langlevel
        {
            set { _langlevel = value; }
            get { return _langlevel; }
        }
        public static string school
        {
            set { _school = value; }
            get { return _school; }
        }
        public static string studyhis
        {
            set { _studyhis = value; }
            get { return _studyhis; }
        }
        public static string nengli
        {
            set { _nengli = value; }
            get { return _nengli; }
        }
        public static string worktime
        {
            set { _worktime = value; }
            get { return _worktime; }
        }
        public static string workhis
        {
            set { _workhis = value; }
            get { return _workhis; }
        }
        public static string personintro
        {
            set { _personintro = value; }
            get { return _personintro; }
        }
        public static string address
        {
            set { _address = value; }
            get { return _address; }
        }
        public static string zip
        {
            set { _zip = value; }
            get { return _zip; }
        }
        public static string tel
        {
            set { _tel = value; }
            get { return _tel; }
        }
        public static string mobile
        {
            set { _mobile = value; }
            get { return _mobile; }
        }
        public static string oicq
        {
            set { _oicq = value; }
            get { return _oicq; }
        }
        public static string email
        {
            set { _email = value; }
            get { return _email; }
        }
        public static string addtime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }
        public static int? lookcount
        {
            set { _lookcount = value; }
            get { return _lookcount; }
        }
        public static string status
        {
            set { _status = value; }
            get { return _status; }
        }
        public static int? templatenum
        {
            set { _templatenum = value; }
            get { return _templatenum; }
        }
        public static string ShowOrDisable
        {
            set { _showordisable = value; }
            get { return _showordisable; }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static void GetModel(string _pname)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,pname,realname,Sex,Year,Job,huji,xianjudi,Idcode,Race,Polity,picture,study,studylevel,lang,langid,langlevel,school,studyhis,nengli,worktime,workhis,personintro,address,zip,tel,mobile,oicq,email,addtime,lookcount,status,templatenum,ShowOrDisable ");
            strSql.Append(" FROM Person_Basemeans ");
            strSql.Append(" where pname=@_pname ");
            SqlParameter[] parameters = {
					new SqlParameter("@_pname", SqlDbType.VarChar,50)			};
            parameters[0].Value = _pname;

            DataSet ds = DbHelper.ExecuteTable(CommandType.Text, strSql.ToString(), parameters).DataSet;

            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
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
                if (ds.Tables[0].Rows[0]["lookcount"].ToString() != "")
                {
                    lookcount = int.Parse(ds.Tables[0].Rows[0]["lookcount"].ToString());
                }
                status = ds.Tables[0].Rows[0]["status"].ToString();
                if (ds.Tables[0].Rows[0]["templatenum"].ToString() != "")
                {
                    templatenum = int.Parse(ds.Tables[0].Rows[0]["templatenum"].ToString());
                }
                ShowOrDisable = ds.Tables[0].Rows[0]["ShowOrDisable"].ToString();
            }
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static int Add()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Person_Basemeans(");
            strSql.Append("pname,realname,Sex,Year,Job,huji,xianjudi,Idcode,Race,Polity,picture,study,studylevel,lang,langid,langlevel,school,studyhis,nengli,worktime,workhis,personintro,address,zip,tel,mobile,oicq,email,addtime,lookcount,status,templatenum,ShowOrDisable)");
            strSql.Append(" values (");
            strSql.Append("@pname,@realname,@Sex,@Year,@Job,@huji,@xianjudi,@Idcode,@Race,@Polity,@picture,@study,@studylevel,@lang,@langid,@langlevel,@school,@studyhis,@nengli,@worktime,@workhis,@personintro,@address,@zip,@tel,@mobile,@oicq,@email,@addtime,@lookcount,@status,@templatenum,@ShowOrDisable)");
            strSql.Append(";select @@IDENTITY");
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
					new SqlParameter("@ShowOrDisable", SqlDbType.VarChar,50)			};
            parameters[0].Value      = pname;
            parameters[1].Value      = realname;
            parameters[2].Value      = Sex;
            parameters[3].Value      = Year;
            parameters[4].Value      = Job;
            parameters[5].Value      = huji;
            parameters[6].Value      = xianjudi;
            parameters[7].Value      = Idcode;
            parameters[8].Value      = Race;
            parameters[9].Value      = Polity;
            parameters[10].Value     = picture;
            parameters[11].Value     = study;
            parameters[12].Value     = studylevel;
            parameters[13].Value     = lang;
            parameters[14].Value     = langid;
            parameters[15].Value     = langlevel;
            parameters[16].Value     = school;
            parameters[17].Value     = studyhis;
            parameters[18].Value     = nengli;
            parameters[19].Value     = worktime;
            parameters[20].Value     = workhis;
            parameters[21].Value     = personintro;
            parameters[22].Value     = address;
            parameters[23].Value     = zip;
            parameters[24].Value     = tel;
            parameters[25].Value     = mobile;
            parameters[26].Value     = oicq;
            parameters[27].Value     = email;
            parameters[28].Value     = addtime;
            parameters[29].Value     = lookcount;
            parameters[30].Value     = status;
            parameters[31].Value     = templatenum;
            parameters[32].Value     = ShowOrDisable;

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
        /// 增加一条简单数据
        /// </summary>
        public static int AddEasy()
        {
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
					new SqlParameter("@showordisable", SqlDbType.VarChar,50)			};
            parameters[0].Value = pname;
            parameters[1].Value = email;
            parameters[2].Value = addtime;
            parameters[3].Value = lookcount;
            parameters[4].Value = status;
            parameters[5].Value = templatenum;
            parameters[6].Value = ShowOrDisable;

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
        /// 判断基本数据是否完善
        /// </summary>
        public static bool Exists_Base_IsPast(string pname)
        {
            sql = "select * from [Person_Basemeans] where pname=@pname";
            SqlParameter sqlParameter = new SqlParameter("@pname", pname);
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, new SqlParameter[] { sqlParameter });

            if (dt.Rows.Count > 0)
            {
                if (string.IsNullOrEmpty(dt.Rows[0]["realname"].ToString()))
                {
                    return false;
                }
                else if (string.IsNullOrEmpty(dt.Rows[0]["nengli"].ToString()))
                {
                    return false;
                }
                else if (string.IsNullOrEmpty(dt.Rows[0]["Year"].ToString()))
                {
                    return false;
                }
                else if (string.IsNullOrEmpty(dt.Rows[0]["huji"].ToString()))
                {
                    return false;
                }
                else if (string.IsNullOrEmpty(dt.Rows[0]["studyhis"].ToString()))
                {
                    return false;
                }
                else if (string.IsNullOrEmpty(dt.Rows[0]["address"].ToString()))
                {
                    return false;
                }
                else if (string.IsNullOrEmpty(dt.Rows[0]["mobile"].ToString()))
                {
                    return false;
                }
                else if (string.IsNullOrEmpty(dt.Rows[0]["workhis"].ToString()))
                {
                    return false;
                }
                else if (string.IsNullOrEmpty(dt.Rows[0]["personintro"].ToString()))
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
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void Update()
        {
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
            parameters[33].Value = id;

            DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        /// 判断求职者是否登陆
        /// </summary>
        public static bool login(string _name, string _pwd)
        {
            sql = "select * from [Person_Login] where username = @LogName and userpwd = @Pwd";
            bool result;
            SqlParameter[] ss = new SqlParameter[2];
            ss[0] = new SqlParameter("@LogName", _name);
            ss[1] = new SqlParameter("@Pwd", _pwd);

            SqlDataReader sdr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, sql, ss);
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

        public static bool Reg_SendEmail(string _userName, string _logName, string _pwd, string _logque, string _logans, object _PageName, object _PageUrl, string _send)
        {
            ClassLibrary1.EmailConfig EC = new ClassLibrary1.EmailConfig();
            EC.Title = _userName + "您好，欢迎您在" + _PageName + "的账号信息。";
            string Body = EC.Emailtext_P;

            Body = Body.Replace("{PageName}", (string)_PageName);
            Body = Body.Replace("{PageUrl}", (string)_PageUrl);
            Body = Body.Replace("{User}", _logName);
            Body = Body.Replace("{Pass}", _pwd);
            Body = Body.Replace("{wt}", _logque);
            Body = Body.Replace("{dn}", _logans);
            Body = Body.Replace("{time}", DateTime.Now.ToString());
            EC.Body = Body;
            string s = EC.sendEmail(_send);
            if (!string.IsNullOrEmpty(s)) return true;
            else return false;
        }

        public static bool Send_PersonEmail(string _pname, string _zpzw, string _Pagetitle, string _Pageurl, string _send)
        {

            ClassLibrary1.EmailConfig EC = new ClassLibrary1.EmailConfig();
            EC.LoadXML();
            EC.Title = _pname + "您好，您的求职意向有企业感兴趣，快来看看吧。";
            string body = EC.Emailtext_CtoP;
            body = body.Replace("{User}", _pname);
            body = body.Replace("{PageName}", _Pagetitle);
            body = body.Replace("{PageUrl}", _Pageurl);
            body = body.Replace("{zw}", _zpzw);
            body = body.Replace("{time}", DateTime.Now.ToString());
            EC.Body = body;
            string mm = EC.sendEmail(_send);
            if (!string.IsNullOrEmpty(mm)) return true;
            else return false;

        }

        public static string smalltoBig_Job(int _pid)
        {
            string catestr = null;
            string backid = null;
            try
            {
                DataRow dr = DbHelper.ExecuteTable(CommandType.Text, "select JobPost from WillJob where id=" + _pid + "", null).Rows[0];
                _pid = int.Parse(dr[0].ToString());
                DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select id, pid from JobTree where id=" + _pid + "", null);
                if (dt.Rows[0]["pid"].ToString() == "0")
                {
                    backid = dt.Rows[0]["id"].ToString();
                }
                else
                {
                    backid = dt.Rows[0]["pid"].ToString();
                }
                DataTable dt2 = DbHelper.ExecuteTable(CommandType.Text, "select id from JobTree where pid=" + backid + "", null);
                foreach (DataRow dr2 in dt2.Rows)
                {
                    catestr = catestr + dr2["id"].ToString() + ",";
                }
                return catestr + backid;
            }
            catch
            {
                return "0";
            }
        }

        public static string smalltoBig_From(int _pid)
        {
            string catestr = null;
            string backid = null;
            try
            {
                DataRow dr = DbHelper.ExecuteTable(CommandType.Text, "select JobPost from WillJob where id=" + _pid + "", null).Rows[0];
                _pid = int.Parse(dr[0].ToString());
                DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select id, pid from FromTree where id=" + _pid + "", null);
                if (dt.Rows[0]["pid"].ToString() == "0")
                {
                    backid = dt.Rows[0]["id"].ToString();
                }
                else
                {
                    backid = dt.Rows[0]["pid"].ToString();
                }
                DataTable dt2 = DbHelper.ExecuteTable(CommandType.Text, "select id from FromTree where pid=" + backid + "", null);
                foreach (DataRow dr2 in dt2.Rows)
                {
                    catestr = catestr + dr2["id"].ToString() + ",";
                }
                return catestr + backid;
            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// 计算工龄
        /// </summary>
        public static int ShowYear(object eval)
        {
            try
            {
                string DtNow = eval.ToString();
                if (DtNow.Length < 9)
                {
                    DtNow = "1980-1-1";
                }

                TimeSpan DateDiff = DateTime.Now - System.DateTime.Parse(DtNow);
                return DateDiff.Days / 365;
            }
            catch
            {
                return -1;
            }
        }

    }
}
