/*
 * Holds one entry in a person's work history: the employer's name, type, size and trade, the
 * department, job type and post, a description, and a FromDate to ToDate range.
 */
using System;

namespace BrivaNor.Model.Person.Model
{
    public class PersonUserWorkHistoryItem
    {
        public PersonUserWorkHistoryItem()
        {
            // The ID is a new GUID, so every item gets its own ID.
            this.ID = Guid.NewGuid().ToString("N");
            // Both dates start at the current time, so a new entry spans no time until the caller
            // sets them.
            this.FromDate = DateTime.Now;
            this.ToDate = DateTime.Now;
        }

        public string ID { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string CompanyName { get; set; }
        public string CompanyType { get; set; }
        public string CompanySize { get; set; }
        public string CompanyTrade { get; set; }
        public string Department { get; set; }
        public string JobType { get; set; }
        public string PostName { get; set; }
        public string Desp { get; set; }
    }
}
