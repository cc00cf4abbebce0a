/*
 * Two property holders with no logic: ListItem pairs a person and a company with a time, and
 * SearchKey holds their two PName filters.
 */
using System;

namespace BrivaNor.Model.Soldaria.Models
{
    public class ListItem
    {
        public int ID { get; set; }
        public string PersonPName { get; set; }
        public string PersonName { get; set; }
        public string CompanyPName { get; set; }
        public string CompanyName { get; set; }
        public DateTime AddTime { get; set; }
    }

    public class SearchKey
    {
        public string PersonPName { get; set; }
        public string CompanyPName { get; set; }
    }
}
