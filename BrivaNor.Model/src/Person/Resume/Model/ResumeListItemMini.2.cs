/*
 * Holds a short resume row for lists, computing a numbered label and a masked name from the stored
 * values each time they are read.
 */
using BrivaNor.Model.Person.Resume.Enums;
using System;

namespace BrivaNor.Model.Person.Resume.Model
{
    public class ResumeListItemMini
    {
        /// <summary>
        /// Uses the JL prefix where the other resume rows use RC, so 42 gives JL000042.
        /// </summary>
        public string ResumeNun { get { return "JL" + ResumeID.ToString("000000"); } }
        public int ResumeID { get; set; }
        public string Sex { get; set; }
        public string RealName { get; set; }
        public string School { get; set; }

        public string GetHideName
        {
            get
            {
                // A null or empty name gives "-", which also keeps Substring(0, 1) from running on
                // an empty string; otherwise only the first char is kept.
                if (string.IsNullOrEmpty(RealName)) { return "-"; }
                // Only an exact "男" picks 先生; any other Sex, including null, falls through to 女士.
                if (Sex == "男") { return RealName.Substring(0, 1) + "先生"; }
                return RealName.Substring(0, 1) + "女士";
            }
        }
        public string Picture { get; set; }
        public string WorkYears { get; set; }

        public string Age { get; set; }
        public string PName { get; set; }
        public string JobType { get; set; }
        public string JobTreeID { get; set; }
        public string JobTreeName { get; set; }
        public string Professional { get; set; }
        public int EducationTypeID { get; set; }
        public string EducationTypeName { get; set; }
        public int ExperienceID { get; set; }
        public string ExperienceName { get; set; }

        public string WorkCityID { get; set; }
        public string WorkCityName { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime LatestUpdate { get; set; }
    }
}
