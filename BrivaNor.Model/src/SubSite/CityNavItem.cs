/*
 * Groups sub-site city links under one initial letter, with the links held as prebuilt HTML.
 */
using System;

namespace BrivaNor.Model.SubSite
{
    /// <summary>
    /// 按照字母分类的站点列表
    /// </summary>
    public class CityNavItem
    {
        public Char Char { get; set; }
        public string CityHtml { get; set; }
    }
}
