/*
 * Adds a CompanyMsg text property to the application search filter.
 */
using BrivaNor.Model.PersonYPmanage.Enums;

namespace BrivaNor.Model.PersonYPmanage.Models
{
    /// <summary>
    /// 招聘管理搜索关键字实体
    /// </summary>
    public partial class SearchKey
    {
        public string CompanyMsg { get; set; }        
    }
}
