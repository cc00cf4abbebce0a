/*
 * Guestbook filters by ID, PID, person PName or company PName, each of which may be null.
 */
namespace BrivaNor.Model.GuestBook.Model
{
    public class SearchKey
    {
        public int? ID { get; set; }
        public int? PID { get; set; }
        public string PersonPName { get; set; }
        public string CompanyPName { get; set; }
    }
}
