/*
 * News search criteria: an optional class ID, host class and keyword, with a sort order.
 */
using BrivaNor.Model.News.Enums;

namespace BrivaNor.Model.News.Model
{
    public class SearchKey
    {
        public SearchKey()
        {
            // Sorting defaults to descending ID unless the caller sets it.
            OrderBy = NewsOrderType.OrderByIDDesc;
        }
        public int? NewsClasID { get; set; }
        public string host_class { get; set; }
        public string keyword { get; set; }
        public NewsOrderType OrderBy { get; set; }
    }
}
