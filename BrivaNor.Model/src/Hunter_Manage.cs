/*
 * Describes one posted job with its company details as a serializable record with no behaviour:
 * each property only reads and writes its own private field. Defaults come from field
 * initializers, which run before the empty constructor, so a new instance has empty strings for
 * sex, fuli, Language and hiddle_who, zero for lookcount, the construction time for addtime, and
 * null for every other nullable or reference field. No property checks its value, so ranges such
 * as minAge against maxAge, or an endtime in the past, are left to the callers.
 */
using System;
namespace BrivaNor.Model
{
    /// <summary>
    /// 猎头猎金管理系统
    /// </summary>
    [Serializable]
    public class Hunter_Manage
    {
        /// <summary>
        /// Empty because every default is set by the field initializers above; any work added here
        /// runs after them and can override them.
        /// </summary>
        public Hunter_Manage() { }
        #region Model
        private int _id;
        private string _pname;
        private string _jobtitle;
        /// <summary>
        /// The class is stored twice, as an id in _jobclassid and as text in _jobclass; nothing
        /// here keeps the pair in step, so code that changes one must set the other.
        /// </summary>
        private int? _jobclassid;
        private string _jobclass;
        /// <summary>
        /// The same id-and-text pairing applies to the work place and, further down, to
        /// company_tradeID and company_trade.
        /// </summary>
        private int? _jobfromid;
        private string _jobfrom;
        /// <summary>
        /// Unlike the numeric ids, jobyear, jobman, jobxl and jobxz are free strings, so they
        /// cannot be compared or summed without parsing.
        /// </summary>
        private string _jobyear;
        /// <summary>
        /// Nullable, so a job with no amount set reads as null rather than 0; callers that add or
        /// compare amounts must handle null.
        /// </summary>
        private int? _jobmoney;
        /// <summary>
        /// Starts as an empty string rather than null, so callers can read it without a null check
        /// until something assigns null.
        /// </summary>
        private string _sex = "";
        private string _jobman;
        private string _jobxl;
        private string _jobxz;
        private string _fuli = "";
        private string _language = "";
        private string _body1;
        private string _body2;
        /// <summary>
        /// No initializer, so a new job has no end date until one is assigned.
        /// </summary>
        private DateTime? _endtime;
        /// <summary>
        /// Both bounds are nullable and unchecked; a record may hold only one bound, or a minimum
        /// above the maximum.
        /// </summary>
        private int? _minage;
        private int? _maxage;
        private string _company_name;
        private string _company_beizhu;
        private string _company_type;
        private int? _company_tradeid;
        private string _company_trade;
        private string _company_guimo;
        private string _company_jianjie;
        /// <summary>
        /// hiddle is a nullable int while hiddle_who is a string that starts empty; the class ties
        /// no rule between them.
        /// </summary>
        private int? _hiddle;
        private string _hiddle_who = "";
        /// <summary>
        /// Held as a string, not a bool or int, so a test for the expired state must compare text,
        /// and it starts as null rather than an empty string.
        /// </summary>
        private string _ispast;
        /// <summary>
        /// Starts at 0 so a counter can be incremented on a new record; adding 1 to a null int?
        /// gives null, not 1.
        /// </summary>
        private int? _lookcount = 0;
        private int? _toporfinish;
        /// <summary>
        /// Captured from the local clock when the object is built, so a record loaded from storage
        /// shows its load time unless addtime is then assigned.
        /// </summary>
        private DateTime? _addtime = DateTime.Now;
        /// <summary>
        /// ID
        /// </summary>
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// partner内用户全拼
        /// </summary>
        public string pname
        {
            set { _pname = value; }
            get { return _pname; }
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
        /// 职位类别ID
        /// </summary>
        public int? jobclassid
        {
            set { _jobclassid = value; }
            get { return _jobclassid; }
        }
        /// <summary>
        /// 职位类别
        /// </summary>
        public string jobclass
        {
            set { _jobclass = value; }
            get { return _jobclass; }
        }
        /// <summary>
        /// 工作地ID
        /// </summary>
        public int? jobfromID
        {
            // Under [Serializable] the binary form uses the private field names, while
            // property-based serializers use names such as jobfromID and Language; renaming either
            // side changes one of the two formats.
            set { _jobfromid = value; }
            get { return _jobfromid; }
        }
        /// <summary>
        /// 工作地
        /// </summary>
        public string jobfrom
        {
            set { _jobfrom = value; }
            get { return _jobfrom; }
        }
        /// <summary>
        /// 工作年限
        /// </summary>
        public string jobyear
        {
            set { _jobyear = value; }
            get { return _jobyear; }
        }
        /// <summary>
        /// 猎金数量
        /// </summary>
        public int? jobmoney
        {
            set { _jobmoney = value; }
            get { return _jobmoney; }
        }
        /// <summary>
        /// 性别要求
        /// </summary>
        public string sex
        {
            set { _sex = value; }
            get { return _sex; }
        }
        /// <summary>
        /// 招聘人数
        /// </summary>
        public string jobman
        {
            set { _jobman = value; }
            get { return _jobman; }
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
        /// 薪资要求
        /// </summary>
        public string jobxz
        {
            set { _jobxz = value; }
            get { return _jobxz; }
        }
        /// <summary>
        /// 福利待遇
        /// </summary>
        public string fuli
        {
            set { _fuli = value; }
            get { return _fuli; }
        }
        /// <summary>
        /// 语言要求
        /// </summary>
        public string Language
        {
            set { _language = value; }
            get { return _language; }
        }
        /// <summary>
        /// 说明描述
        /// </summary>
        public string body1
        {
            set { _body1 = value; }
            get { return _body1; }
        }
        /// <summary>
        /// 招聘要求/岗位职责
        /// </summary>
        public string body2
        {
            set { _body2 = value; }
            get { return _body2; }
        }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime? endtime
        {
            set { _endtime = value; }
            get { return _endtime; }
        }
        /// <summary>
        /// 最小年龄
        /// </summary>
        public int? minAge
        {
            set { _minage = value; }
            get { return _minage; }
        }
        /// <summary>
        /// 最大年龄
        /// </summary>
        public int? maxAge
        {
            set { _maxage = value; }
            get { return _maxage; }
        }
        /// <summary>
        /// 企业名称
        /// </summary>
        public string company_name
        {
            set { _company_name = value; }
            get { return _company_name; }
        }
        /// <summary>
        /// 隐藏的企业名称备注 目的和意义：因为企业直接输入名称，有可能会带来乱码与其它符号的问题
        /// </summary>
        public string company_beizhu
        {
            set { _company_beizhu = value; }
            get { return _company_beizhu; }
        }
        /// <summary>
        /// 公司性质
        /// </summary>
        public string company_type
        {
            set { _company_type = value; }
            get { return _company_type; }
        }
        /// <summary>
        /// 所属行业ID
        /// </summary>
        public int? company_tradeID
        {
            set { _company_tradeid = value; }
            get { return _company_tradeid; }
        }
        /// <summary>
        /// 所属行业
        /// </summary>
        public string company_trade
        {
            set { _company_trade = value; }
            get { return _company_trade; }
        }
        /// <summary>
        /// 公司规模
        /// </summary>
        public string company_guimo
        {
            set { _company_guimo = value; }
            get { return _company_guimo; }
        }
        /// <summary>
        /// 公司简介
        /// </summary>
        public string company_jianjie
        {
            set { _company_jianjie = value; }
            get { return _company_jianjie; }
        }
        /// <summary>
        /// Hiddle
        /// </summary>
        public int? hiddle
        {
            set { _hiddle = value; }
            get { return _hiddle; }
        }
        /// <summary>
        /// HiddleWho
        /// </summary>
        public string hiddle_who
        {
            set { _hiddle_who = value; }
            get { return _hiddle_who; }
        }
        /// <summary>
        /// 是否到期 1到期 
        /// </summary>
        public string ispast
        {
            set { _ispast = value; }
            get { return _ispast; }
        }
        /// <summary>
        /// 查看率
        /// </summary>
        public int? lookcount
        {
            set { _lookcount = value; }
            get { return _lookcount; }
        }
        /// <summary>
        /// 是否置顶
        /// </summary>
        public int? toporfinish
        {
            set { _toporfinish = value; }
            get { return _toporfinish; }
        }
        /// <summary>
        /// 添加日期
        /// </summary>
        public DateTime? addtime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }
        #endregion Model
    }
}
