/*
 * Holds one resume row as listed for the resume's owner. It has the same "RC" number format as
 * ResumeListItemRich, a typed ResumeStatus and a DefaultResume flag, along with lookups given as
 * an ID and a name. It has no masked name or contact fields.
 */
using System;
using BrivaNor.Model.Person.Resume.Enums;

namespace BrivaNor.Model.Person.Resume.Model
{
    public class ResumeList4PersonSelf
    {
        /// <summary>
        /// "RC" plus ResumeID zero-padded to six digits, so 7 gives "RC000007". It uses the same
        /// format as ResumeListItemRich.ResumeNun, so both lists show the same number.
        /// </summary>
        public string ResumeNun
        {
            get
            {
                return "RC" + ResumeID.ToString("000000");
            }
        }
        public int ResumeID { get; set; }
        public string Sex { get; set; }
        public string RealName { get; set; }
        public string Age { get; set; }
        public string PName { get; set; }
        public string JobType{get;set;}

        public int JobTreeID { get; set; }
        public string JobTreeName { get; set; }
        public string Professional { get; set; }
        public int EducationTypeID { get; set; }
        public string EducationTypeName { get; set; }
        public int ExperienceID { get; set; }
        public string ExperienceName { get; set; }
        public int WorkCityID { get; set; }
        public string WorkCityName { get; set; }
        public int SalaryTypeID { get; set; }
        public int JobTypeID { get; set; }
        public string SalaryTypeName { get; set; }
        public bool DefaultResume { get; set; }
        public ResumeStatus Status { get; set; }
        public int TradeID { get; set; }
        public string TradeName { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime LatestUpdate { get; set; }
    }
}
