/*
 * Post search criteria. Job categories and job types are held as ID lists, alongside trade, a
 * keyword with its type, and city. Nullable filters cover experience, education, salary, sex,
 * publish date, company nature and size, followed by ordering, list type and display options. Two
 * read-only properties flatten the ID lists into comma-joined text.
 */
using System.Collections.Generic;
using BrivaNor.Model.Company.Post.Enums;
using System.Web;

namespace BrivaNor.Model.Company.Post.Model
{
    /// <summary>
    /// 职位的查询条件模型
    /// </summary>
    public partial class PostSearchKey
    {
        public PostSearchKey()
        {
            // JobTree starts as an empty list. JobType is not initialized here and stays null
            // until it is set.
            this.JobTree = new List<int>();
        }
        public List<int> JobTree { get; set; }
        public string JobTreeString
        {
            get
            {
                // A null or empty list gives an empty string, which also keeps Substring(1) from
                // running on an empty string.
                if (this.JobTree == null || this.JobTree.Count == 0) return "";
                string id = "";
                foreach (int ID in this.JobTree)
                    id += ("," + ID.ToString());
                // Each ID is appended with a leading comma, and the first comma is then cut off,
                // so [3, 15, 7] gives "3,15,7".
                return id.Substring(1);
            }
        }

        public string Trade { get; set; }
        public PostSearchKeywordType KeywordType { get; set; }
        public string Keyword { get; set; }
        public string FromCity { get; set; }
        public int? Experience { get; set; }
        public int? Education { get; set; }
        public int? Salary { get; set; }
        public int? Sex { get; set; }
        public int? PublishDate { get; set; }
        public int? NatureofCompany { get; set; }
        public int? CompanySize { get; set; }
        public List<int> JobType { get; set; }
        public string JobTypeString
        {
            get
            {
                // JobType is joined the same way: [2] gives "2", and null or an empty list gives
                // "".
                if (this.JobType == null || this.JobType.Count == 0) return "";
                string id = "";
                foreach (int ID in this.JobType)
                    id += ("," + ID.ToString());
                return id.Substring(1);
            }
        }
        public PostListOrderbyType OrderBy { get; set; }
        public PostListType ListType { get; set; }
        public bool ShowDescription { get; set; }
        public bool? IsFamousCompany { get; set; }
    }
}
