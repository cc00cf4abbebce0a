/*
 * Carries one resume row for a list as plain settable properties, with ResumeNun computed from
 * ResumeID on every read.
 */
using BrivaNor.Model.Person.Resume.Enums;
using System;

namespace BrivaNor.Model.Person.Resume.Model
{
    public class ResumeList4PersonSelf
    {
        /// <summary>
        /// Pads the id to at least six digits after the prefix: 42 gives RC000042, 1234567 gives
        /// RC1234567 since the format only sets a minimum, and -5 gives RC-000005.
        /// </summary>
        public string ResumeNun { get { return "RC" + ResumeID.ToString("000000"); } }
        public int ResumeID { get; set; }
        public string Sex { get; set; }
        public string RealName { get; set; }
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

        /// <summary>
        /// WorkCityID, JobTreeID and TradeID are strings here but ints in ResumeListItemRich, so
        /// mapping between the two needs a parse.
        /// </summary>
        public string WorkCityID { get; set; }
        public string WorkCityName { get; set; }
        public int SalaryTypeID { get; set; }
        public int JobTypeID { get; set; }
        public string SalaryTypeName { get; set; }

        public bool DefaultResume { get; set; }
        public ResumeStatus Status { get; set; }
        public string TradeID { get; set; }
        public string TradeName { get; set; }

        public DateTime AddTime { get; set; }
        public DateTime LatestUpdate { get; set; }
    }
}
