/*
 * Holds one hunter or agency company account as a serializable record with no behaviour; each
 * property reads and writes only its own private field and checks nothing. Only addtime has a
 * default, the construction time, so every other nullable or reference field starts null, and cid
 * links the record to a company row only by value.
 */
using System;
namespace BrivaNor.Model
{
    /// <summary>
    /// 猎头和中介基本信息表
    /// </summary>
    [Serializable]
    public class Hunter_gs_Basemeans
    {
        /// <summary>
        /// Empty; the one default comes from the addtime initializer.
        /// </summary>
        public Hunter_gs_Basemeans() { }
        #region Model
        private int _id;
        /// <summary>
        /// Nullable int; a null cid leaves the account with no company row, and nothing here checks
        /// that a given cid exists.
        /// </summary>
        private int? _cid;
        private string _login;
        private string _pwd;
        private string _companyname;
        private string _address;
        /// <summary>
        /// The codes listed for type are stored as strings such as "1", so comparisons must use
        /// text, and any other string is accepted.
        /// </summary>
        private string _type;
        private string _faren;
        private string _email;
        private string _lxr;
        private string _phone;
        private string _zuoji;
        /// <summary>
        /// sfzImg, yyzzImg and otherImg are three separate strings with no rule that any of them be
        /// present.
        /// </summary>
        private string _sfzimg;
        private string _yyzzimg;
        private string _otherimg;
        /// <summary>
        /// Starts null, so a new account is neither 1 nor 0 until status is assigned; a test like
        /// status == 1 reads null as not enabled.
        /// </summary>
        private int? _status;
        /// <summary>
        /// Nullable and unchecked, so a negative or missing count is accepted.
        /// </summary>
        private int? _peoplecount;
        /// <summary>
        /// Local time when the instance is built; loaded records keep it only until addtime is set
        /// from storage.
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
        /// 企业的CID 用来对应企业表内的数据
        /// </summary>
        public int? cid
        {
            set { _cid = value; }
            get { return _cid; }
        }
        /// <summary>
        /// 登陆帐号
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
        /// 公司名称
        /// </summary>
        public string CompanyName
        {
            set { _companyname = value; }
            get { return _companyname; }
        }
        /// <summary>
        /// 地址
        /// </summary>
        public string address
        {
            set { _address = value; }
            get { return _address; }
        }
        /// <summary>
        /// 性质 1私营 2合资 3国企 4外资 5事业单位
        /// </summary>
        public string type
        {
            set { _type = value; }
            get { return _type; }
        }
        /// <summary>
        /// 法人
        /// </summary>
        public string faren
        {
            set { _faren = value; }
            get { return _faren; }
        }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string email
        {
            set { _email = value; }
            get { return _email; }
        }
        /// <summary>
        /// 联系人
        /// </summary>
        public string lxr
        {
            set { _lxr = value; }
            get { return _lxr; }
        }
        /// <summary>
        /// 手机
        /// </summary>
        public string phone
        {
            set { _phone = value; }
            get { return _phone; }
        }
        /// <summary>
        /// 座机
        /// </summary>
        public string zuoji
        {
            set { _zuoji = value; }
            get { return _zuoji; }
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
        /// 营业执照图片
        /// </summary>
        public string yyzzImg
        {
            set { _yyzzimg = value; }
            get { return _yyzzimg; }
        }
        /// <summary>
        /// 其它证明
        /// </summary>
        public string otherImg
        {
            set { _otherimg = value; }
            get { return _otherimg; }
        }
        /// <summary>
        /// 帐号状态 1启用 0禁用 默认
        /// </summary>
        public int? status
        {
            set { _status = value; }
            get { return _status; }
        }
        /// <summary>
        /// 员工数
        /// </summary>
        public int? PeopleCount
        {
            set { _peoplecount = value; }
            get { return _peoplecount; }
        }
        /// <summary>
        /// 注册时间
        /// </summary>
        public DateTime? addtime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }
        #endregion Model

    }
}
