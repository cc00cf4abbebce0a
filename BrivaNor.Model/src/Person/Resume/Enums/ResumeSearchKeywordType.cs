using System.Web;

namespace BrivaNor.Model.Person.Resume.Enums
{
    /// <summary>
    /// (未用)职位搜索方式
    /// </summary>
    public enum ResumeSearchKeywordType
    {
        /// <summary>
        /// 全文搜索
        /// </summary>
        AllTxt = 1,

        /// <summary>
        /// Search by job name (the resume list's default when no key_type is given)
        /// </summary>
        Jobs = 2
    }
}
