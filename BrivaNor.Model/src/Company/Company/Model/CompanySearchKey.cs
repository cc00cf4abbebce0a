using BrivaNor.Model.Company.Company.Enums;

namespace BrivaNor.Model.Company.Company.Model
{
    /// <summary>
    /// 知名企业搜索关键字实体
    /// </summary>
    public class CompanySearchKey
    {
        /// <summary>
        /// 企业所属行业
        /// </summary>
        public int? Trade { get; set; }

        /// <summary>
        /// 企业所在城市
        /// </summary>
        public string FromCity { get; set; }

        /// <summary>
        /// 排序方式
        /// </summary>
        public CompanyOrderbyType OrderBy { get; set; }
    }
}
