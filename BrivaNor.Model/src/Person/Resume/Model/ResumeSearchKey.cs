/*
 * Carries resume search filters, most of them nullable so that each one can be left unset.
 * Read-only properties flatten the JobTrees and JobTypes ID lists into comma-separated strings.
 * The constructor sets keyword matching to AllTxt and the list type to Latest. Every other field
 * starts null, false or empty.
 */
using System;
using System.Collections.Generic;
using BrivaNor.Model.Person.Resume.Enums;

namespace BrivaNor.Model.Person.Resume.Model
{
    public class ResumeSearchKey
    {
        public int? ResumeID { get; set; }
        public string Pname { get; set; }
        public ResumeSearchOrderBy OrderBy { get; set; }


        public List<int> JobTrees { get; set; }

        /// <summary>
        /// Each ID is added with a leading comma, and Substring(1) then drops the first comma. For
        /// example, [3, 17, 42] gives "3,17,42".
        /// </summary>
        public string JobTreesString
        {
            get
            {
                // This return is needed because Substring(1) on an empty string would throw. A
                // null or empty list yields "".
                if (JobTrees == null || JobTrees.Count == 0)
                {
                    return "";
                }
                string strJobTree = "";
                foreach (int m in JobTrees)
                {
                    strJobTree += "," + m.ToString();
                }

                return strJobTree.Substring(1);
            }
        }

        public int? Age { get; set; }


        public int? Trade { get; set; }
        public ResumeSearchKeywordType KeywordType { get; set; }
        public string Keyword { get; set; }
        /// <summary>
        /// 附加的搜索条件（SQL，与其它条件以 and 相连）
        /// </summary>
        public string sqlWhere { get; set; }
        public int? NowCity { get; set; }
        public bool? Sex { get; set; }
        public int? ExpectCity { get; set; }
        public int? Experience { get; set; }


        public int? Education { get; set; }
        public int? Salary { get; set; }
        public int? TradeID { get; set; }

        public List<int> JobTypes { get; set; }

        /// <summary>
        /// Joins JobTypes the same way as JobTreesString does, so [5] gives "5" and a null or empty
        /// list gives "".
        /// </summary>
        public string JobTypesString
        {
            get
            {
                if (JobTypes == null || JobTypes.Count == 0)
                {
                    return "";
                }
                string strJobTypes = "";
                foreach (int m in JobTypes)
                {
                    try { strJobTypes += "," + m.ToString(); }
                    catch (Exception) { continue; }
                }
                return strJobTypes.Substring(1);
            }
        }

        public ResumeListType ListType { get; set; }

        public bool ShowDescription { get; set; }
        public PublishDateType? PublishDate { get; set; }
        public bool? IsStop { get; set; }

        /// <summary>
        /// These defaults apply to every new key. ShowDescription starts false and all nullable
        /// filters start null.
        /// </summary>
        public ResumeSearchKey()
        {
            this.KeywordType = ResumeSearchKeywordType.AllTxt;
            this.ListType = ResumeListType.Latest;
        }
    }
}
