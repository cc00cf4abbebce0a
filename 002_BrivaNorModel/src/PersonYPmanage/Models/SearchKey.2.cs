using BrivaNor.Model.PersonYPmanage.Enums;

namespace BrivaNor.Model.PersonYPmanage.Models
{
    /// <summary>
    /// 招聘管理搜索关键字实体
    /// </summary>
    public class SearchKey
    {
        /// <summary>
        /// Each nullable field left null means that condition is not applied to the search.
        /// </summary>
        public int? ID { get; set; }

        public int? PersonId { get; set; }

        public string PersonPName { get; set; }

        public int? CompanyId { get; set; }

        public string CompanyPName { get; set; }

        public WhoSendType? WhoSend { get; set; }

        public PersonYPmanageStatus? Status { get; set; }

        public int? WillJobID { get; set; }

        public int? PostID { get; set; }

        public string CompanyMsg { get; set; }        
    }
}
