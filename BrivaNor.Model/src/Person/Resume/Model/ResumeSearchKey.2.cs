/*
 * Collects search filters for resumes; most filters are nullable so an unset value can be told
 * apart from a zero or false, and the two list filters are also exposed as comma-joined strings
 * built on each read.
 */
using BrivaNor.Model.Person.Resume.Enums;
using System;
using System.Collections.Generic;

namespace BrivaNor.Model.Person.Resume.Model
{
    public class ResumeSearchKey
    {
        public int? ResumeID { get; set; }
        /// <summary>
        /// 用户名筛选用
        /// </summary>
        public string Pname { get; set; }


        /// <summary>
        /// 排序方式
        /// </summary>
        public ResumeSearchOrderBy OrderBy { get; set; }

        public List<int> JobTrees { get; set; }
        public string JobTreesString
        {
            get
            {
                // Null and empty lists both give an empty string, which also keeps Substring(1)
                // from running on an empty string.
                if (JobTrees == null || JobTrees.Count == 0)
                {
                    return "";
                }
                string strVal = "";
                foreach (int val in JobTrees)
                {
                    strVal += "," + val;
                }
                // Each value is added with a leading comma, so dropping the first char gives the
                // list: [3, 5] builds ",3,5" and returns "3,5".
                return strVal.Substring(1);
            }
        }
        public int? Age { get; set; }
        public int? Trade { get; set; }
        public ResumeSearchKeywordType KeywordType { get; set; }
        public string Keyword { get; set; }
        public int? NowCity { get; set; }
        public bool? Sex { get; set; }
        public string ExpectCity { get; set; }
        public int? Experience { get; set; }
        public int? Education { get; set; }
        public int? Salary { get; set; }
        public int? TradeID { get; set; }
        public List<int> JobTypes { get; set; }
        public string JobTypesString
        {
            get
            {
                if (JobTypes == null || JobTypes.Count == 0)
                {
                    return "";
                }
                string strVal = "";
                // Same join as JobTreesString; order and duplicates are kept as given.
                foreach (int val in JobTypes)
                {
                    try
                    {
                        strVal += "," + val;
                    }
                    catch (Exception)
                    {
                    }
                }
                return strVal.Substring(1);
            }
        }
        public ResumeSearchKey()
        {
            // Only these two get explicit starting values; OrderBy keeps its enum default,
            // ShowDescription is false, and each nullable filter and both lists start null.
            KeywordType = ResumeSearchKeywordType.AllTxt;
            ListType = ResumeListType.Latest;
        }



        public ResumeListType ListType { get; set; }
        public bool ShowDescription { get; set; }
        public PublishDateType? PublishDate { get; set; }
        public bool? IsStop { get; set; }
    }
}
