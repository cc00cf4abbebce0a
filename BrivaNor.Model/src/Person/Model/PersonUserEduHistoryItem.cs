/*
 * One education-history entry of a person: school, education level, major, description and a date
 * range.
 */
using System;

namespace BrivaNor.Model.Person.Model
{
    /// <summary>
    /// 用户教育历程实体
    /// </summary>
    public class PersonUserEduHistoryItem
    {
        public PersonUserEduHistoryItem()
        {
            // The ID is a new GUID, so every item gets its own ID. Both dates start at the current
            // time until the caller sets them.
            this.ID = Guid.NewGuid().ToString("N");
            this.FromDate = DateTime.Now;
            this.ToDate = DateTime.Now;
        }
        public string ID { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string School { get; set; }
        public string Education { get; set; }
        public string Professional { get; set; }
        public string Desp { get; set; }
    }
}
