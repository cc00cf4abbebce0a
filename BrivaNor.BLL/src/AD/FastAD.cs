/*
 * Passes calls from the business layer to the data layer for quick-display ads. Ad types are
 * returned exactly as the data layer gives them. GetAds4Show replaces a null search key with a new
 * FastAdSearchKey before querying, so callers may pass null.
 */
using System.Collections.Generic;
using BrivaNor.DAL.AD;
using BrivaNor.Model.AD;

namespace BrivaNor.BLL.AD
{
    /// <summary>
    /// 快速显示广告业务逻辑
    /// </summary>
    public class FastAD
    {
        #region AdTypes

        /// <summary>
        /// 取得广告类别
        /// </summary>
        /// <returns></returns>
        public static List<FastAdTypeItem> GetAdTypes()
        {
            return DAL.AD.FastAd.GetAdTypes();
        }

        public static FastAdTypeItem GetAdType(int AdTypeID)
        {
            return DAL.AD.FastAd.GetAdType(AdTypeID);
        }

        #endregion AdTypes

        /// <summary>
        /// 用于广告显示页
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        public static List<FastAdItem4Show> GetAds4Show(FastAdSearchKey Key)
        {
            if (Key == null)
            {
                Key = new FastAdSearchKey();
            }

            return DAL.AD.FastAd.GetAds4Show(Key);
        }
    }
}
