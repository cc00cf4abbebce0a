/*
 * Holds one headhunter post as listed, with company, job and requirement details. Most fields are
 * display strings, including IsPast, PersonNum and Salary. Only the post ID, JobTreeID and AddTime
 * are typed.
 */
using System;

namespace BrivaNor.Model.Hunter.Model
{
    public class PostListItem
    {
        public int Hunter_Post_ID { get; set; }
        public string CompanyPName { get; set; }
        public string CompanyName { get; set; }
        public int JobTreeID { get; set; }
        public string PostName { get; set; }
        public string PersonNum { get; set; }
        public string WorkExperience { get; set; }
        public string WorkCity { get; set; }
        public string Education { get; set; }
        public string JobType { get; set; }
        public string Salary { get; set; }
        public string IsPast { get; set; }
        public string Title { get; set; }
        public string PostTypeName { get; set; }
        public DateTime AddTime { get; set; }
    }
}
