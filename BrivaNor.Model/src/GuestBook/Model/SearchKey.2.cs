using System.Web;

namespace BrivaNor.Model.GuestBook.Model
{
    /// <summary>
    /// 会谈搜索关键字实体
    /// </summary>
    public class SearchKey
    {
        /// <summary>
        /// ID
        /// </summary>
        public int? ID { get; set; }

        /// <summary>
        /// 求职者ID
        /// </summary>
        public int? PID { get; set; }

        /// <summary>
        /// 求职者拼音
        /// </summary>
        public string PersonPName { get; set; }

        /// <summary>
        /// 企业拼音
        /// </summary>
        public string CompanyPName { get; set; }
    }
}
