using System;

namespace BrivaNor.Model.SubSite
{
    public class CityNavItem
    {
        /// <summary>
        /// 字母
        /// </summary>
        public char Char { get; set; }
        /// <summary>
        /// 页面HTML
        /// </summary>
        public string CityHtml { get; set; }
    }

    /// <summary>
    /// 子站数据项，来源与 Host_Class 记录
    /// </summary>
    public class SubSiteItem
    {
        public int ID { get; set; }
        /// <summary>
        /// 子站名称
        /// </summary>
        public string Host_CnName { get; set; }
        /// <summary>
        /// 子站英文
        /// </summary>
        public string Host_EnName { get; set; }
        /// <summary>
        /// 子站类别用英文简写
        /// </summary>
        public string Host_EnClass { get; set; }
        /// <summary>
        /// 子站图片 400*100
        /// </summary>
        public string Host_Img { get; set; }
        /// <summary>
        /// 子站是否过期
        /// </summary>
        public bool Host_IsPast { get; set; }
        /// <summary>
        /// 子站排序
        /// </summary>
        public int Host_Order { get; set; }
        /// <summary>
        /// 子站关键字
        /// </summary>
        public string Host_Key { get; set; }
        /// <summary>
        /// 子站简介
        /// </summary>
        public string Host_De { get; set; }
        /// <summary>
        /// 子站城市拼音 用于 a b c d 选字母显示所用
        /// </summary>
        public string PinYin { get; set; }

        /// <summary>
        /// 子站选择城市绑定
        /// </summary>
        public int SubSiteID { get; set; }
        /// <summary>
        /// 子站绑定城市
        /// </summary>
        public string CityID { get; set; }

        /// <summary>
        /// 拼音头字母
        /// </summary>
        public string FirstChar
        {
            get
            {
                if (string.IsNullOrEmpty(PinYin)) { return ""; }
                return PinYin.Substring(0, 1).ToLower();
            }
        }
    }
}
