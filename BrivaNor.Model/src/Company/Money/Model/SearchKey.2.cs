using System.Web;


namespace BrivaNor.Model.Company.Money.Model
{
    /// <summary>
    /// 企业财务搜索关键字实体
    /// </summary>
    public class SearchKey
    {
        /// <summary>
        /// ID
        /// </summary>
        public int? ID { get; set; }

        /// <summary>
        /// 企业拼音
        /// </summary>
        public string CompanyPName { get; set; }

        /// <summary>
        /// 是否为收款
        /// </summary>
        public bool? IsAddMoney { get; set; }
    }
}
