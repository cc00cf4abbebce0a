/*
 * Reads ad rows from SQL Server through DbHelper.ExecuteTable and maps each DataRow into a model
 * object. GetAdTypes and GetAdType read the slot-type table Fast_AD_Type. GetAds4Show builds its
 * query text from whichever optional fields of FastAdSearchKey are set. The methods are static,
 * share no state and can be called in any order.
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
    /// 联合动画广告数据层
    /// </summary>
    public class FastAd
    {
        /// <summary>
        /// 获取联合动画广告类型
        /// </summary>
        /// <returns>泛型集合</returns>
        public static List<FastAdTypeItem> GetAdTypes()
        {
            // Rows come back sorted by the OrderBy column and the list keeps that order; an empty
            // table yields an empty list, not null.
            string q = "select Fast_AD_Type_ID,Position_Name,ImgWidth,ImgHeight,OrderBy from Fast_AD_Type order by [orderby]";
            DataTable data = DbHelper.ExecuteTable(q);
            List<FastAdTypeItem> res = new List<FastAdTypeItem>();

            foreach (DataRow r in data.Rows)
            {
                // Convert.ToInt32 throws on a NULL numeric column, so every type row needs all
                // four numbers filled in.
                res.Add(new FastAdTypeItem() { Fast_AD_Type_ID = Convert.ToInt32(r["Fast_AD_Type_ID"]), ImgHeight = Convert.ToInt32(r["ImgHeight"]), ImgWidth = Convert.ToInt32(r["ImgWidth"]), OrderBy = Convert.ToInt32(r["OrderBy"]), Position_Name = r["Position_Name"].ToString() });
            }

            return res;
        }

        /// <summary>
        /// 获取指定ID的广告类型
        /// </summary>
        /// <param name="AdTypeID">广告类型ID</param>
        /// <returns></returns>
        public static FastAdTypeItem GetAdType(int AdTypeID)
        {
            string q = "select Fast_AD_Type_ID,Position_Name,ImgWidth,ImgHeight,OrderBy from Fast_AD_Type where Fast_AD_Type_ID=" + AdTypeID.ToString();
            DataTable data = DbHelper.ExecuteTable(q);
            // A missing ID gives null, so callers must check before use; otherwise only the first
            // row is read.
            if (data.Rows.Count == 0)
            {
                return null;
            }

            DataRow r = data.Rows[0];
            return new FastAdTypeItem()
            {
                Fast_AD_Type_ID = Convert.ToInt32(r["Fast_AD_Type_ID"]),
                ImgHeight = Convert.ToInt32(r["ImgHeight"]),
                ImgWidth = Convert.ToInt32(r["ImgWidth"]),
                OrderBy = Convert.ToInt32(r["OrderBy"]),
                Position_Name = r["Position_Name"].ToString()
            };
        }

        /// <summary>
        /// 获取显示广告列表
        /// </summary>
        /// <param name="Key">检索key</param>
        /// <returns>泛型集合</returns>
        public static List<FastAdItem4Show> GetAds4Show(FastAdSearchKey Key)
        {
            // Key must not be null. With ShowNum 3, AdTypeID 2 and no SubSiteID, the text becomes
            // select top 3 ... from Fast_AD where End_Time>getdate() and Type=2 order by OrderID desc,
            // ID desc, so TOP is applied after filtering and sorting.
            string q = "select " + (Key.ShowNum.HasValue ? " top " + Key.ShowNum.Value.ToString() : "") + " ID,Title,Img_URL,Go_URL,Start_Time,End_Time,Alt,Type,AddTime,OrderID  from Fast_AD ";
            // Only ads whose end time is later than the database server's clock are kept;
            // Start_Time is not checked.
            string condition = " where End_Time>getdate() ";
            if (Key.AdTypeID.HasValue)
            {
                condition += " and Type=" + Key.AdTypeID.Value.ToString();
            }
            if (Key.SubSiteID.HasValue)
            {
                condition += " and SubSiteID=" + Key.SubSiteID.Value.ToString();
            }
            // Sorting by OrderID descending first means ID only decides between rows with the same
            // OrderID.
            DataTable data = DbHelper.ExecuteTable(q + condition + " order by OrderID desc, ID desc");
            List<FastAdItem4Show> res = new List<FastAdItem4Show>();

            foreach (DataRow r in data.Rows)
            {
                res.Add(new FastAdItem4Show()
                {
                    ID = Convert.ToInt32(r["ID"]),
                    Title = r["Title"].ToString(),
                    Img_URL = r["Img_URL"].ToString(),
                    Go_URL = r["Go_URL"].ToString(),
                    Alt = r["Alt"].ToString()
                });
            }

            return res;
        }
    }
}
