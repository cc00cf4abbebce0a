/*
 * Filter over the same keys as the application row. The ID, enum and post fields are nullable, so
 * each can be left without a value.
 */
using BrivaNor.Model.PersonYPmanage.Enums;

namespace BrivaNor.Model.PersonYPmanage.Models
{
    public partial class SearchKey
    {
        public int? ID { get; set; }
        public int? PersonId { get; set; }
        public string PersonPName { get; set; }
        public int? CompanyId { get; set; }
        public string CompanyPName { get; set; }
        public WhoSendType? WhoSend { get; set; }
        public PersonYPmanageStatus? Status { get; set; }
        public int? WillJobID { get; set; }
        public int? PostID { get; set; }
    }
}
