/*
 * Holds a fuller resume row, with the same computed label and masked name as ResumeListItemMini
 * plus description and job text fields.
 */
using BrivaNor.Model.Person.Resume.Enums;
using System;

namespace BrivaNor.Model.Person.Resume.Model
{
    public class ResumeListItemRich
    {
        /// <summary>
        /// Same padding as the other rows with the RC prefix: 7 gives RC000007.
        /// </summary>
        public string ResumeNun { get { return "RC" + ResumeID.ToString("000000"); } }
        public int ResumeID { get; set; }
        public string Sex { get; set; }
        public string RealName { get; set; }
        public string School { get; set; }
        public string GetHideName
        {
            get
            {
                // Null or empty RealName gives "-"; without this check Substring(0, 1) would throw
                // on an empty string.
                if (string.IsNullOrEmpty(RealName)) { return "-"; }
                if (Sex == "男") { return RealName.Substring(0, 1) + "先生"; }
                return RealName.Substring(0, 1) + "女士";
            }
        }
        public string Picture { get; set; }


        public string Age { get; set; }
        public string PName { get; set; }

        public string Jobtype { get; set; }

        /// <summary>
        /// WorkCityID, JobTreeID and TradeID are ints here but strings in the other resume rows, so
        /// a missing value reads as 0 rather than null.
        /// </summary>
        public int WorkCityID { get; set; }
        public string WorkCityName { get; set; }



        public int JobTreeID { get; set; }
        public string JobTreeName { get; set; }

        public int SalaryTypeID { get; set; }
        public string SalaryTypeName { get; set; }
        public string Professional { get; set; }
        public int EducationTypeID { get; set; }
        public string EducationTypeName { get; set; }
        public int ExperienceID { get; set; }
        public string ExperienceName { get; set; }
        public int TradeID { get; set; }
        public string TradeName { get; set; }
        /// <summary>
        /// Status is a string here, not the ResumeStatus enum used by ResumeList4PersonSelf.
        /// </summary>
        public string Status { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime LatestUpdate { get; set; }
        public string Description { get; set; }
        public bool DefaultResume { get; set; }
        public string JobAsk { get; set; }
        public string JobElcet { get; set; }
    }
}
