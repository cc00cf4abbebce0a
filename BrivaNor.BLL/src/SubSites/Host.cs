/*
 * Works out which sub-site the current HTTP request is for from its host name and looks sub-sites
 * up through the data layer. GetCurrentHostDomain derives the subdomain,
 * GetCurrentHostDomainWithVerification also requires the sub-site to exist, and GetCurrentDomainID
 * turns it into a sub-site id, using -1 for the root site. The lookup helpers pass their string
 * arguments through StrEncode.FormatStr before calling the data layer.
 */
using System;
using System.Collections.Generic;
using System.Web;
using BrivaNor.Model.SubSite;
using BrivaNor.DAL;

namespace BrivaNor.BLL.SubSites
{
    public class Host
    {
        /// <summary>
        /// 当前域名的url(如果没有域名或者是根域名，则为www)
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentHostDomain()
        {
            string subdomain = "www";
            string url=HttpContext.Current.Request.Url.Host;
            // A host beginning with "www" is always treated as the root site, whatever follows.
            if (!url.StartsWith("www"))
            {
                // Only hosts of three or four dot-separated parts have a subdomain: "abc.site.cn"
                // gives "abc", while "site.cn" or a five-part host stays "www".
                if (url.Split('.').Length == 3 || url.Split('.').Length == 4)
                    subdomain = url.Substring(0, url.IndexOf('.')).ToLower().Trim();
            }
            return subdomain;
        }
        public static string GetCurrentHostDomainWithVerification()
        {
            string subdomain = GetCurrentHostDomain();
            subdomain = CommonFunction.Str.StrEncode.FormatStr(subdomain);
            if (subdomain != "www")
            {
                // A subdomain with no matching sub-site record falls back to "www", so callers
                // always get either a known sub-site or the root.
                if (BrivaNor.DAL.SubSite.Host.IsSubSiteExist(subdomain))
                    return subdomain;
                else
                    return "www";
            }
            else
                return "www";
        }
        /// <summary>
        /// 根据域名获取中文名
        /// </summary>
        /// <param name="SubDomain"></param>
        /// <returns></returns>
        public static string GetSubSiteCNName(string SubDomain)
        {
            SubDomain = CommonFunction.Str.StrEncode.FormatStr(SubDomain);
            return DAL.SubSite.Host.GetSubSiteCNName(SubDomain);
        }
        /// <summary>
        /// 根据域名获取实体信息
        /// </summary>
        /// <param name="SubDomain"></param>
        /// <returns></returns>
        public static SubSiteItem GetSubSite(string SubDomain)
        {
            SubDomain = CommonFunction.Str.StrEncode.FormatStr(SubDomain);
            return DAL.SubSite.Host.GetSubSite(SubDomain);
        }
        /// <summary>
        /// 根据中文名获取实体信息
        /// </summary>
        /// <param name="CNName"></param>
        /// <returns></returns>
        public static SubSiteItem GetSubSiteByCNName(string CNName)
        {
            CNName = CommonFunction.Str.StrEncode.FormatStr(CNName);
            // Names longer than two characters are cut to their first two before the lookup, so a
            // five-character name is matched on its first two characters only.
            if (CNName.Length>2)
            { CNName = CNName.Substring(0, 2); }
            return DAL.SubSite.Host.GetSubSiteByCNName(CNName);
        }
        /// <summary>
        /// 获取所有生效域名
        /// </summary>
        /// <returns></returns>
        public static List<SubSiteItem> GetAllActiveSubSites()
        {
            return DAL.SubSite.Host.GetAllActiveSubSites();
        }
        /// <summary>
        /// 获取当前域名编号(没有分类域名则返回-1,为根域名则返回-1)
        /// </summary>
        /// <returns></returns>
        public static int GetCurrentDomainID()
        {
            // Unlike the verified variant, this takes the raw subdomain and relies on GetSubSite
            // returning null for an unknown one to produce -1.
            string subdomain = GetCurrentHostDomain();
            if (subdomain == "www")
                return -1;
            var model = GetSubSite(subdomain);
            if (model == null)
                return -1;
            return model.SubSiteID;
        }
    }
}
