/*
 * Holds one headhunter resume row for a listing. The candidate's name, sex, hometown, city,
 * desired post, education, work years and salary are all text. The add date and status are typed,
 * the status using the Hunter ResumeStatus enum.
 */
using System;
using BrivaNor.Model.Hunter.Enums;

namespace BrivaNor.Model.Hunter.Model
{
    public class ResumeListItem
    {
        public int Hunter_Resume_ID { get; set; }
        public string Hometown { get; set; }
        public string Name { get; set; }
        public string Sex { get; set; }
        public string DesirePostName { get; set; }
        public string DesirePostDescription { get; set; }
        public string EducationName { get; set; }
        public DateTime AddDate { get; set; }
        public ResumeStatus Status { get; set; }
        public string WorkYear { get; set; }
        public string NowCity { get; set; }
        public string SalaryName { get; set; }
    }
}
