/*
 * Reads ad position types and unexpired ads from the database through DbHelper.ExecuteTable and
 * copies each DataRow into a model object. GetAdTypes returns every Fast_AD_Type row, GetAdType
 * returns one row or null, and GetAds4Show builds a filtered select on Fast_AD from a
 * FastAdSearchKey. The methods share no state and can be called in any order.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BrivaNor.DAL.Basic;
using BrivaNor.Model.AD;


namespace BrivaNor.DAL.AD
{
    public class FastAd
    {
        public static List<FastAdTypeItem> GetAdTypes()
        {
            DataTable dt = DbHelper.ExecuteTable("select Fast_AD_Type_ID,Position_Name,ImgWidth,ImgHeight,OrderBy from Fast_AD_Type order by [orderby]");


            List<FastAdTypeItem> items = new List<FastAdTypeItem>();
            // Convert.ToInt32 throws on a DBNull column, so one row with a null ImgWidth,
            // ImgHeight or OrderBy makes the whole call fail.
            foreach (DataRow dr in dt.Rows)
            {
                items.Add(new FastAdTypeItem()
                {
                    Fast_AD_Type_ID = Convert.ToInt32(dr["Fast_AD_Type_ID"]),
                    ImgHeight = Convert.ToInt32(dr["ImgHeight"]),
                    ImgWidth = Convert.ToInt32(dr["ImgWidth"]),
                    OrderBy = Convert.ToInt32(dr["OrderBy"]),
                    Position_Name = dr["Position_Name"].ToString()
                });
            }

            return items;
        }

     


        public static FastAdTypeItem GetAdType(int AdTypeID)
        {
            DataTable dt = DbHelper.ExecuteTable(@"select Fast_AD_Type_ID,Position_Name,ImgWidth,ImgHeight,OrderBy from Fast_AD_Type where Fast_AD_Type_ID=" + AdTypeID);
            // No row with that ID gives null, so callers must check before using the result.
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            // Only the first row is read; any further matching rows are ignored.
            DataRow dr = dt.Rows[0];
            return new FastAdTypeItem() { 
                        Fast_AD_Type_ID = Convert.ToInt32(dr["Fast_AD_Type_ID"]),
                        ImgHeight = Convert.ToInt32(dr["ImgHeight"]),
                        ImgWidth = Convert.ToInt32(dr["ImgWidth"]),
                        OrderBy = Convert.ToInt32(dr["OrderBy"]),
                        Position_Name = dr["Position_Name"].ToString()
            };
        }

        /// <summary>
        /// 取到的广告肯定没有过期
        /// </summary>
        public static List<FastAdItem4Show> GetAds4Show(FastAdSearchKey Key)
        {
            // When ShowNum is 5, this gives "select  top 5 ID,..."; when ShowNum has no value,
            // every matching row is returned.
            string strSql = "select " +  (Key.ShowNum.HasValue ? " top " + Key.ShowNum.Value:"")+ " ID,Title,Img_URL,Go_URL,Start_Time,End_Time,Alt,Type,AddTime,OrderID " +
                        " from Fast_AD ";
            // The where clause always starts with the expiry test, so each optional filter below
            // can simply be appended with " and". Expiry is judged by the database server's clock.
            string WhereSql = " where End_Time>getdate() ";
            if (Key.AdTypeID.HasValue)
            {
                WhereSql += " and Type=" + Key.AdTypeID.Value;
            }
            if (Key.SubSiteID.HasValue)
            {
                WhereSql += " and SubSiteID=" + Key.SubSiteID.Value;
            }

            // TOP is applied after this ordering, so ShowNum 3 returns the three rows with the
            // highest OrderID, with ties broken by the highest id.
            DataTable dt = DbHelper.ExecuteTable(strSql + WhereSql+" order by OrderID desc, id desc");
            List<FastAdItem4Show> items = new List<FastAdItem4Show>();

            foreach (DataRow dr in dt.Rows)
            {
                items.Add(new FastAdItem4Show()
                {
                    ID = Convert.ToInt32(dr["ID"]),
                    Title = dr["Title"].ToString(),
                    Img_URL = dr["Img_URL"].ToString(),
                    Go_URL = dr["Go_URL"].ToString(),
                    Alt = dr["Alt"].ToString(),
                });

            }


            return items;
        }


        
    }
}
