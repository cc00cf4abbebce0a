/*
 * A regional sub-site row with its names, image, order, key and description, plus a pinyin
 * spelling from which its initial letter is derived.
 */
using System;

namespace BrivaNor.Model.SubSite
{
    /// <summary>
    /// 列表中的的项目
    /// </summary>
    public class SubSiteItem
    {
        public int ID { get; set; }
        public string Host_CnName { get; set; }
        public string Host_EnName { get; set; }
        public string Host_EnClass { get; set; }
        public string Host_Img { get; set; }
        public bool Host_IsPast { get; set; }
        public int Host_Order { get; set; }
        public string Host_Key { get; set; }
        public string Host_De { get; set; }
        public string PinYin { get; set; }
        public int SubSiteID { get; set; }
        public string CityID { get; set; }

        public string FirstChar
        {
            get
            {
                // FirstChar is the lower-cased first character of PinYin, so "Beijing" gives "b".
                // An empty or null PinYin gives an empty string instead of reaching Substring.
                if (String.IsNullOrEmpty(this.PinYin)) return "";
                return this.PinYin.Substring(0, 1).ToLower();
            }
        }
    }
}
