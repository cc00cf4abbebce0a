/*
 * Reads slideshow ads from Index_ADFlash through DbHelper.ExecuteTable and maps each row into a
 * FlashAdItem.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;
using BrivaNor.Model.AD;

namespace BrivaNor.DAL.AD
{
    /// <summary>
    /// 幻灯广告数据层
    /// </summary>
    public class FlashAd
    {
        /// <summary>
        /// 获取显示广告列表
        /// </summary>
        /// <param name="Key">检索key</param>
        /// <returns>泛型集合</returns>
        public static List<FlashAdItem> GetAds4Show(FlashAdSearchKey Key)
        {
            string q = "select id,adtitle,adimage,adwidth,adheight,adurl,adtime from Index_ADFlash ";
            // Without a SubSiteID every sub-site's slides are returned, and with no ORDER BY the
            // row order is whatever SQL Server returns.
            if (Key.SubSiteID.HasValue)
            {
                q += " where SubSiteID=" + Key.SubSiteID.Value.ToString();
            }
            DataTable data = DbHelper.ExecuteTable(q);
            List<FlashAdItem> res = new List<FlashAdItem>();

            foreach (DataRow r in data.Rows)
            {
                res.Add(new FlashAdItem()
                {
                    ID = Convert.ToInt32(r["ID"]),
                    AdHeight = Convert.ToInt32(r["adheight"]),
                    AdWidth = Convert.ToInt32(r["adwidth"]),
                    AdImage = r["AdImage"].ToString(),
                    AdTitle = r["AdTitle"].ToString(),
                    AdURL = r["AdURL"].ToString()
                });
            }

            return res;
        }
    }
}
