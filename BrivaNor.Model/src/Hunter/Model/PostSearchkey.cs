/*
 * Filters for searching headhunter posts, each nullable field of which may be left null.
 */
namespace BrivaNor.Model.Hunter.Model
{
    public class PostSearchkey
    {
        public int? HunterSalaryTypeID { get; set; }
        public int? JobTreeID { get; set; }
        public string ComnpanyPName { get; set; }
        public string Key { get; set; }
        public bool? IsPast { get; set; }
    }
}
