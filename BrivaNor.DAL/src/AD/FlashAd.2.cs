/*
 * Loads flash ad rows from Index_ADFlash, optionally limited to one SubSiteID, and copies them
 * into FlashAdItem objects.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BrivaNor.DAL.Basic;
using BrivaNor.Model.AD;
namespace BrivaNor.DAL.AD
{
    public class FlashAd
    {
        
        public static List<FlashAdItem> GetAds4Show(FlashAdSearchKey Key)
        {
           string strSql= "select id,adtitle,adimage,adwidth,adheight,adurl,adtime from Index_ADFlash ";
            // Without SubSiteID there is no where clause, so rows from every sub-site are
            // returned. No order by is given, so the order is whatever the database returns.
            if (Key.SubSiteID.HasValue)
            {
                strSql += " where SubSiteID=" + Key.SubSiteID.Value;
            }
            DataTable dt=DbHelper.ExecuteTable(strSql);
            List<FlashAdItem> items = new List<FlashAdItem>();

            foreach (DataRow dr in dt.Rows)
            {
                // DataRow column lookup falls back to a case-insensitive match, so "ID" and
                // "AdImage" find the selected columns id and adimage.
                items.Add(new FlashAdItem()
                {
                    ID = Convert.ToInt32(dr["ID"]),
                    AdHeight = Convert.ToInt32(dr["adheight"]),//广告高度
                    AdWidth = Convert.ToInt32(dr["adwidth"]),
                    AdImage = dr["AdImage"].ToString(),
                    AdTitle = dr["AdTitle"].ToString(),
                    AdURL = dr["AdURL"].ToString()
                });
                
            }


            return items;
        }
       
    }
}
