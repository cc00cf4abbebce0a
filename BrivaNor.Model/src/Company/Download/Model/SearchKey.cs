using System.Web;

namespace BrivaNor.Model.Company.Download.Model
{
    /// <summary>
    /// 企业下载简历搜索关键字实体
    /// </summary>
    public class SearchKey
    {
        /// <summary>
        /// ID
        /// </summary>
        public int? ID { get; set; }

        /// <summary>
        /// 职位ID
        /// </summary>
        public int? WillJobID { get; set; }

        /// <summary>
        /// 企业拼音
        /// </summary>
        public string CompanyPName { get; set; }

        /// <summary>
        /// 求职者拼音
        /// </summary>
        public string PersonPName { get; set; }
    }
}
