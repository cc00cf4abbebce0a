/*
 * Holds one hunter's profile, login and verification state as a serializable record without
 * behaviour: each property reads and writes only its own private field. Field initializers give
 * qiandao and addtime the construction time; every other nullable or reference field starts null,
 * including each int? flag and count. Several facts are kept as pairs that nothing here keeps in
 * step, such as an id string with its name string, or a verification flag with its text, so code
 * that writes one half is expected to write the other.
 */
using System;
namespace BrivaNor.Model
{
    /// <summary>
    /// 猎头的基本信息
    /// </summary>
    [Serializable]
    public class Hunter_Person
    {
        /// <summary>
        /// Left empty; the two time defaults come from field initializers, which run before this
        /// body.
        /// </summary>
        public Hunter_Person() { }
        #region Model
        private int _id;
        private string _login;
        private string _pwd;
        private string _username;
        private string _headimg;
        /// <summary>
        /// Nullable like the other flags, so null, 0 and any other value are three separate states;
        /// a test written as isOpen == 1 treats null as not set to 1.
        /// </summary>
        private int? _isopen;
        private string _company;
        /// <summary>
        /// sure is a single flag, separate from congyeSure, sfzSure and CompanySure; the class does
        /// not derive it from them, so it must be set on its own.
        /// </summary>
        private int? _sure;
        private string _sex;
        /// <summary>
        /// email and phone are unvalidated strings, and phone may hold either kind of number in the
        /// same field, so no format can be assumed.
        /// </summary>
        private string _email;
        private string _phone;
        /// <summary>
        /// addressID is a string, not an int like the ids on Hunter_Manage, and nothing here parses
        /// it.
        /// </summary>
        private string _addressid;
        private string _address;
        private string _workingtime;
        private string _currenttitle;
        /// <summary>
        /// TradeID and JobID each hold a set of ids in one string, with TradeText and JobText as
        /// the matching names; the separator and order are not fixed here, so readers must split
        /// them the same way their writers join them.
        /// </summary>
        private string _tradeid;
        private string _tradetext;
        private string _jobid;
        private string _jobtext;
        /// <summary>
        /// Each verification step pairs an int? state with a text field; the two are set
        /// separately, so clearing the state leaves the text in place.
        /// </summary>
        private int? _congyesure;
        private string _congyesuretext;
        private string _jianjie;
        private string _hezuocompany;
        private string _sfzimg;
        /// <summary>
        /// sfzSure and sfzSureText are set independently of sfzImg, so assigning a new image does
        /// not reset an earlier result.
        /// </summary>
        private int? _sfzsure;
        private string _sfzsuretext;
        private string _zigeimg;
        private int? _companysure;
        private string _companysuretext;
        private string _companyimg;
        /// <summary>
        /// Defaults to the construction time, so a profile that was never saved already shows a
        /// check-in at the moment it was built; code that decides whether a check-in is due must
        /// allow for that.
        /// </summary>
        private DateTime? _qiandao = DateTime.Now;
        /// <summary>
        /// Level and the three Level_ counters are plain nullable values; nothing here computes
        /// Level from the counters, and a counter that is null stays null when incremented.
        /// </summary>
        private int? _level;
        private int? _level_guanzhu;
        private int? _level_zhiweicount;
        private int? _level_downjl;
        /// <summary>
        /// Local time at construction; records filled from storage keep it only until addtime is
        /// assigned.
        /// </summary>
        private DateTime? _addtime = DateTime.Now;
        /// <summary>
        /// Nullable and unchecked; null leaves the record with no group set.
        /// </summary>
        private int? _groupid;
        /// <summary>
        /// ID
        /// </summary>
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 登陆用户名
        /// </summary>
        public string login
        {
            set { _login = value; }
            get { return _login; }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string pwd
        {
            set { _pwd = value; }
            get { return _pwd; }
        }
        /// <summary>
        /// 真实姓名
        /// </summary>
        public string UserName
        {
            set { _username = value; }
            get { return _username; }
        }
        /// <summary>
        /// 头像
        /// </summary>
        public string headimg
        {
            set { _headimg = value; }
            get { return _headimg; }
        }
        /// <summary>
        /// 是否显示 人才搜索系统处是否显示 1显示
        /// </summary>
        public int? isOpen
        {
            set { _isopen = value; }
            get { return _isopen; }
        }
        /// <summary>
        /// 所属猎头
        /// </summary>
        public string Company
        {
            set { _company = value; }
            get { return _company; }
        }
        /// <summary>
        /// 是否认证完成 1完成
        /// </summary>
        public int? sure
        {
            set { _sure = value; }
            get { return _sure; }
        }
        /// <summary>
        /// 性别
        /// </summary>
        public string sex
        {
            set { _sex = value; }
            get { return _sex; }
        }
        /// <summary>
        /// 联系电子邮箱
        /// </summary>
        public string email
        {
            set { _email = value; }
            get { return _email; }
        }
        /// <summary>
        /// 手机 / 座机
        /// </summary>
        public string phone
        {
            set { _phone = value; }
            get { return _phone; }
        }
        /// <summary>
        /// 地区ID
        /// </summary>
        public string addressID
        {
            set { _addressid = value; }
            get { return _addressid; }
        }
        /// <summary>
        /// 所在地
        /// </summary>
        public string address
        {
            set { _address = value; }
            get { return _address; }
        }
        /// <summary>
        /// 从事工作时间
        /// </summary>
        public string workingTime
        {
            set { _workingtime = value; }
            get { return _workingtime; }
        }
        /// <summary>
        /// 目前职务
        /// </summary>
        public string currentTitle
        {
            set { _currenttitle = value; }
            get { return _currenttitle; }
        }
        /// <summary>
        /// 行业ID集
        /// </summary>
        public string TradeID
        {
            set { _tradeid = value; }
            get { return _tradeid; }
        }
        /// <summary>
        /// 行业名集
        /// </summary>
        public string TradeText
        {
            set { _tradetext = value; }
            get { return _tradetext; }
        }
        /// <summary>
        /// 职位ID集
        /// </summary>
        public string JobID
        {
            set { _jobid = value; }
            get { return _jobid; }
        }
        /// <summary>
        /// 职位名集
        /// </summary>
        public string JobText
        {
            set { _jobtext = value; }
            get { return _jobtext; }
        }
        /// <summary>
        /// 从业经验认证
        /// </summary>
        public int? congyeSure
        {
            set { _congyesure = value; }
            get { return _congyesure; }
        }
        /// <summary>
        /// 从业经验认证文字描述
        /// </summary>
        public string congyeSureText
        {
            set { _congyesuretext = value; }
            get { return _congyesuretext; }
        }
        /// <summary>
        /// 简介
        /// </summary>
        public string jianjie
        {
            set { _jianjie = value; }
            get { return _jianjie; }
        }
        /// <summary>
        /// 合作公司
        /// </summary>
        public string hezuoCompany
        {
            set { _hezuocompany = value; }
            get { return _hezuocompany; }
        }
        /// <summary>
        /// 身份证图片
        /// </summary>
        public string sfzImg
        {
            set { _sfzimg = value; }
            get { return _sfzimg; }
        }
        /// <summary>
        /// 身份证认证
        /// </summary>
        public int? sfzSure
        {
            set { _sfzsure = value; }
            get { return _sfzsure; }
        }
        /// <summary>
        /// 身份认证未通过原因描述
        /// </summary>
        public string sfzSureText
        {
            set { _sfzsuretext = value; }
            get { return _sfzsuretext; }
        }
        /// <summary>
        /// 猎头资格证图片
        /// </summary>
        public string zigeImg
        {
            set { _zigeimg = value; }
            get { return _zigeimg; }
        }
        /// <summary>
        /// 公司证明认证
        /// </summary>
        public int? CompanySure
        {
            set { _companysure = value; }
            get { return _companysure; }
        }
        /// <summary>
        /// 公司证明认证文字描述
        /// </summary>
        public string CompanySureText
        {
            set { _companysuretext = value; }
            get { return _companysuretext; }
        }
        /// <summary>
        /// 供参考的企业名片图片
        /// </summary>
        public string CompanyImg
        {
            set { _companyimg = value; }
            get { return _companyimg; }
        }
        /// <summary>
        /// 上次签到时间
        /// </summary>
        public DateTime? qiandao
        {
            set { _qiandao = value; }
            get { return _qiandao; }
        }
        /// <summary>
        /// 用户信用等级
        /// </summary>
        public int? Level
        {
            set { _level = value; }
            get { return _level; }
        }
        /// <summary>
        /// 关注数
        /// </summary>
        public int? Level_guanzhu
        {
            set { _level_guanzhu = value; }
            get { return _level_guanzhu; }
        }
        /// <summary>
        /// 发布职位个数
        /// </summary>
        public int? Level_zhiweiCount
        {
            set { _level_zhiweicount = value; }
            get { return _level_zhiweicount; }
        }
        /// <summary>
        /// 投递简历数
        /// </summary>
        public int? Level_downJL
        {
            set { _level_downjl = value; }
            get { return _level_downjl; }
        }
        /// <summary>
        /// 注册时间
        /// </summary>
        public DateTime? addtime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }
        /// <summary>
        /// 用于人才搜索中有关集体统一收费所用的标识
        /// </summary>
        public int? groupID
        {
            set { _groupid = value; }
            get { return _groupid; }
        }
        #endregion Model

    }
}
