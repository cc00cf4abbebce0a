using System.Web;
using System.Collections.Generic;
using BrivaNor.Model.Company.Post.Enums;

namespace BrivaNor.Model.Company.Post.Model
{
    /// <summary>
    /// 企业职位搜索关键字实体
    /// v1.3.0.0 修改原有搜索条件，使用从T-SQL的字典取得
    /// </summary>
    public class PostSearchKey
    {
        /// <summary>
        /// 构造一个新实例
        /// </summary>
        public PostSearchKey()
        {
            // The current HttpContext is read but not used, and is null outside a request.
            System.Web.HttpContext context = System.Web.HttpContext.Current;

            JobTree = new List<string>();
        }
        #region 参数
        /// <summary>
        /// 职业类型搜索条件 标识列表 (整理拼接条件的时候使用此方法)
        /// 例如：to_date (1-1001-101)
        /// </summary>
        /// <example>["1","1001","1002"]</example>
        public List<string> JobTree { get; set; }

        /// <summary>
        /// 职业类型搜索条件 标识列表(序列化传递参数的时候使用此方法)
        /// 例如：to_date (1-1001-101)
        /// </summary>
        /// <example>1,1001,1002</example>
        public string JobTreeString
        {
            get
            {
                // A null or empty list yields "", so Substring(1) below never runs on an empty
                // string.
                if (JobTree == null || JobTree.Count == 0)
                {
                    return "";
                }

                string result = "";

                foreach (string sn in JobTree)
                {
                    result += "," + sn;
                }

                // Every element was prefixed with a comma, so dropping the first character gives
                // e.g. "1,1001,1002".
                return result.Substring(1);
            }
        }        

        /// <summary>
        /// 所属行业
        /// </summary>
        public string Trade { get; set; }

        /// <summary>
        /// class 公司类 company 职位类 post
        /// </summary>
        public string CandH { get; set; }

        /// <summary>
        /// 在哪里搜索
        /// </summary>
        ///<example>0</example>
        public PostSearchKeywordType KeywordType { get; set; }

        /// <summary>
        /// 关键字
        /// </summary>
        ///<example>java</example>
        public string Keyword { get; set; }

        /// <summary>
        /// 在什么城市
        /// </summary>
        ///<example>BJ (BJ 北京 SH 上海 ……)</example>
        public string FromCity { get; set; }

        /// <summary>
        /// 工作经验
        /// </summary>
        ///<example>0</example>
        public int? Experience { get; set; }

        /// <summary>
        /// 学历
        /// </summary>
        ///<example>0</example>
        public int? Education { get; set; }

        /// <summary>
        /// 工资
        /// </summary>
        ///<example>0</example>
        public int? Salary { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        ///<example>0</example>
        public int? Sex { get; set; }

        /// <summary>
        /// 职位发布时间
        /// </summary>
        ///<example>2010000</example>
        public int? PublishDate { get; set; }

        /// <summary>
        /// 企业性质
        /// </summary>
        ///<example>0</example>
        public int? NatureofCompany { get; set; }

        /// <summary>
        /// 企业规模
        /// </summary>
        ///<example>0</example>
        public int? CompanySize { get; set; }

        /// <summary>
        /// 职位类型搜索条件 标识列表(整理拼接条件的时候使用此方法)
        /// </summary>
        ///<example>[0,1,2]</example>
        public List<int> JobType { get; set; }

        /// <summary>
        /// 职位类型搜索条件 标识列表(序列化传递参数的时候使用此方法)
        /// </summary>
        ///<example>0,1,2</example>
        public string JobTypeString
        {
            get
            {
                // A null or empty list yields "", so Substring(1) below never runs on an empty
                // string.
                if (JobType == null || JobType.Count == 0)
                {
                    return "";
                }

                string result = "";

                foreach (int sn in JobType)
                {
                    result += "," + sn;
                }

                // Drops the leading comma, so [0,1,2] becomes "0,1,2".
                return result.Substring(1);
            }
        }

        /// <summary>
        /// 排序方式
        /// </summary>
        ///<example>0</example>
        public PostListOrderbyType OrderBy { get; set; }

        /// <summary>
        /// 查找类型
        /// </summary>
        ///<example>0</example>
        public PostListType ListType { get; set; }

        /// <summary>
        /// 页面中是否显示职位介绍(该字段可能引起性能问题，默认情况下不应开启该字段)
        /// </summary>
        ///<example>0</example>
        public bool ShowDescription { get; set; }

        /// <summary>
        /// 是否为知名企业发布的职位
        /// </summary>
        ///<example>false</example>
        public bool? IsFamousCompany { get; set; }

        /// <summary>
        /// 查询来源
        /// </summary>
        ///<example>post-index</example>
        public string FromType { get; set; }
        #endregion
    }
}
