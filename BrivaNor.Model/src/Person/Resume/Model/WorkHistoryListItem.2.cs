/*
 * Holds one work-history entry and builds its Date text on read, preferring the two date strings
 * and falling back to the year and month numbers.
 */
using System;

namespace BrivaNor.Model.Person.Resume.Model
{
    [Serializable]
    public class WorkHistoryListItem
    {
        public WorkHistoryListItem()
        {
            ID = DateTime.Now.Ticks.ToString();
        }
        public string ID { get; set; }

        public string Date
        {
            get
            {
                // Both strings must be non-empty; one alone is ignored and the numeric fields are
                // used instead.
                if (!string.IsNullOrEmpty(StartDate) && !string.IsNullOrEmpty(EndDate))
                {
                    return StartDate + " 至 " + EndDate;
                }
                if (StartYear != 0)
                {
                    // With StartYear 1, StartMonth 2, EndYear 3 and EndMonth 4 this gives 1年2月 至
                    // 3年4月; if EndYear or EndMonth is 0 it gives 1年2月至今, with no space before 至今.
                    return StartYear + "年" + StartMonth + "月" + (EndYear > 0 && EndMonth > 0 ? " 至 " + EndYear + "年" + EndMonth + "月" : "至今");
                }
                // Reached when StartYear is 0, so an entry with no year shows "-" even if its
                // months are set.
                return "-";
            }
        }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public int StartYear { get; set; }
        public int StartMonth { get; set; }
        public int EndYear { get; set; }
        public int EndMonth { get; set; }
        public string CompanyName { get; set; }
        public string Department { get; set; }
        public int CompanyTrade { get; set; }
        public string CompanyTradeName { get; set; }
        public int CompanyType { get; set; }
        public string CompanyTypeName { get; set; }
        public string JobTree { get; set; }
        public string JobTreeName { get; set; }
        public string Introduce { get; set; }
    }
}
