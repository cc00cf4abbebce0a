/*
 * Filter for referral records, matching on the person's and the company's PName.
 */
using BrivaNor.Model.User.Enums;

namespace BrivaNor.Model.Soldaria.Models
{
    /// <summary>
    /// 推荐记录的搜索条件
    /// </summary>
    public class SearchKey
    {
        public string PersonPName { get; set; }
        public string CompanyPName { get; set; }
    }
}
