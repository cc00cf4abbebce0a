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
            // The ID is the current local time to the second, so two items built in the same
            // second share an ID. The "hh" format gives a 12-hour hour, so 01:00 and 13:00 both
            // print as 01.
            this.ID = DateTime.Now.ToString("yyyyMMddhhmmss");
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
