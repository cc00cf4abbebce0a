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
        AllTxt = 1
    }
}
