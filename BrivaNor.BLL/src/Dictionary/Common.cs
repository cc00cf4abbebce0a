/*
 * Passes job-tree dictionary requests straight through to the data-layer Common class. The
 * parameterless overloads pass null as PopNum, and the data layer decides what null means.
 */
using System.Collections.Generic;
using BrivaNor.Model.Dictionary.Model;
using BrivaNor.DAL.Dictionary;

namespace BrivaNor.BLL.Dictionary
{
    public class Common
    {
        public static List<DicItem> JobTree_IndexShow()
        {
            return BrivaNor.DAL.Dictionary.Common.JobTree_IndexShow(null);
        }
        /// <summary>
        /// PopNum is forwarded unchanged; this layer does no filtering or validation.
        /// </summary>
        public static List<DicItem> JobTree_IndexShow(int? PopNum)
        {
            return BrivaNor.DAL.Dictionary.Common.JobTree_IndexShow(PopNum);
        }
        public static List<DicItem> JobTree_IndexSearch()
        {
            return BrivaNor.DAL.Dictionary.Common.JobTree_IndexSearch(null);
        }
        public static List<DicItem> JobTree_IndexSearch(int? PopNum)
        {
            return BrivaNor.DAL.Dictionary.Common.JobTree_IndexSearch(PopNum);
        }
        /// <summary>
        /// 猎头展示网站首页查询栏目
        /// </summary>
        public static List<DicItem> JobTree_ShowInHunterHomepage(int? PopNum)
        {
            // Same pass-through for the hunter homepage tree, with no parameterless overload.
            return BrivaNor.DAL.Dictionary.Common.JobTree_ShowInHunterHomepage(PopNum);
        }
    }
}
