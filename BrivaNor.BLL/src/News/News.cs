/*
 * Gives the page layer news classes and news lists. The list methods first resolve a subdomain to
 * its sub-site and pass that site's Host_EnClass to the data layer. An unknown or empty subdomain
 * becomes an empty class string rather than an error.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.Model.Dictionary.Model;
using BrivaNor.Model.News.Model;
using BrivaNor.Model.News.Enums;
using BrivaNor.Model.SubSite;
using BrivaNor.BLL.SubSites;
namespace BrivaNor.BLL.News
{
    //从新闻栏目表中取相关数据的操作
    public class News
    {
        /// <summary>
        /// 返回新闻栏目
        /// </summary> 
        public static List<DicItem> GetNewsClasses()
        {
            // Same as calling GetNewsClasses(int?) with null.
            return BrivaNor.DAL.News.News.GetNewsClasses(null);
        }
        /// <summary>
        /// 返回新闻栏目
        /// </summary> 
        public static DicItem GetNewsClasse(int ClassID)
        {
            return BrivaNor.DAL.News.News.GetNewsClasse(ClassID);
        }
        /// <summary>
        /// 返回新闻栏目
        /// </summary> 
        public static List<DicItem> GetNewsClasses(int? PID)
        {
            return BrivaNor.DAL.News.News.GetNewsClasses(PID);
        }
        //取得新闻列表-带摘要侧前台滚动列表用
        public static List<MinList> PopListWithSummary(int PopNum, int? NewsClasID, string subdomain, NewsOrderType OrderBy)
        {
            SubSiteItem item = BrivaNor.BLL.SubSites.Host.GetSubSite(subdomain);
            // When no sub-site matches the subdomain, an empty Host_EnClass is passed so a null
            // item is never dereferenced.
            string Host_EnClass = item == null ? "" : item.Host_EnClass;
            return BrivaNor.DAL.News.News.PopListWithSummary(PopNum, NewsClasID, Host_EnClass, OrderBy);
        }

        /// <summary>
        /// Same lookup as PopListWithSummary, but every argument after PopNum has a default. For
        /// example, PopList(10) passes a null class, an empty subdomain and the default order.
        /// </summary>
        public static List<MinList> PopList(int PopNum, int? NewsClasID = null, string subdomain = "", NewsOrderType OrderBy = NewsOrderType.Default)
        {
            SubSiteItem item = BrivaNor.BLL.SubSites.Host.GetSubSite(subdomain);
            string Host_EnClass = item == null ? "" : item.Host_EnClass;
            return BrivaNor.DAL.News.News.PopList(PopNum, NewsClasID, Host_EnClass, OrderBy);
        }

        public static List<MinList> List(SearchKey key, int Page, int PageSize, out int RecordCount, out int PageCount)
        {
            // The keyword is rewritten in place on the caller's SearchKey, so the caller sees the
            // formatted value after the call.
            key.keyword = StrEncode.FormatStr(key.keyword);
            return BrivaNor.DAL.News.News.List(key, Page, PageSize, out RecordCount, out PageCount);
        }
    }
}
