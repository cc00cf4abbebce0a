/*
 * Holds one company job post for a rich listing. The post and company names, job tree, type, city,
 * salary, and the sex, education, experience and age requirements are given as text, along with an
 * IsUrgent flag. Three timestamps are kept: AddTime, UpdateTime and OverTime.
 */
using System;

namespace BrivaNor.Model.Company.Post.Model
{
    public partial class PostListItemRich
    {
        public int PostID { get; set; }
        public string PostName { get; set; }
        public string CompanyName { get; set; }
        public string Sex { get; set; }
        public string CompanyPname { get; set; }
        public int JobTreeID { get; set; }
        public string JobTreeName { get; set; }
        public string PostTypeName { get; set; }
        public string FromCityName { get; set; }
        public string Salary { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
        public DateTime OverTime { get; set; }
        public string Description { get; set; }
        public bool IsUrgent { get; set; }
        public string EducationTypeName { get; set; }
        public string ExperienceName { get; set; }
        public string Age { get; set; }
    }
}
