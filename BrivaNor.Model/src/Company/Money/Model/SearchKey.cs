/*
 * Filters for company money records by ID, CompanyPName or IsAddMoney.
 */
namespace BrivaNor.Model.Company.Money.Model
{
    public class SearchKey
    {
        public int? ID { get; set; }
        public string CompanyPName { get; set; }
        public bool? IsAddMoney { get; set; }
    }
}
