/*
 * Holds one resume row for a listing. Most lookups come as an ID paired with a display name, such
 * as city, job tree, salary, education, experience and trade. Two computed properties derive
 * display text: a resume number from ResumeID and a masked name from RealName and Sex.
 */
using System;

namespace BrivaNor.Model.Person.Resume.Model
{
    public class ResumeListItemRich
    {

        /// <summary>
        /// Prefixes "RC" to ResumeID padded to at least six digits, so 42 gives "RC000042". Longer
        /// IDs print in full, so 1234567 gives "RC1234567".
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
        public string School { get; set; }

        /// <summary>
        /// Keeps only the first character of RealName and adds "先生" when Sex is exactly "男", and
        /// "女士" for any other value, including null. With Sex "男", RealName "ABC" gives "A先生".
        /// </summary>
        public string GetHideName
        {
            get
            {
                // A null or empty RealName gives "-". The check also keeps Substring(0, 1) from
                // running on an empty string, where it would throw.
                if (string.IsNullOrEmpty(RealName))
                {
                    return "-";
                }
                return (Sex == "男" ? RealName.Substring(0, 1) + "先生" : RealName.Substring(0, 1) + "女士"); ;
            }
        }
        public string Picture { get; set; }
        public string WorkYears { get; set; }
        public string Age { get; set; }
        public string PName { get; set; }

        public string Jobtype { get; set; }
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
        public string Status { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime LatestUpdate { get; set; }
        public string Description { get; set; }
        public bool DefaultResume { get; set; }
        public string JobAsk { get; set; }
        public string JobElcet { get; set; }
        public string studyhis { get; set; }
        public string nengli { get; set; }
        public string workhis { get; set; }

        public string mobile { get; set; }
        public string Email { get; set; }
    }
}
