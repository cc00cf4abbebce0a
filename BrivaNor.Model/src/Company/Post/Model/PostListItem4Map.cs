/*
 * Places a company on a map view: the company's ID, name and PName with its X and Y map
 * coordinates. The coordinates are kept as text exactly as stored, with no parsing or range check
 * in this class.
 */
using BrivaNor.Model.Company.Post.Enums;

namespace BrivaNor.Model.Company.Post.Model
{
    public class PostListItem4Map
    {
        /// <summary>
        /// 公司的ID
        /// </summary>
        public int CompanyID { get; set; }

        /// <summary>
        /// 公司的名称
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 公司的Pname
        /// </summary>
        public string CompanyPname { get; set; }

        /// <summary>
        /// 百度地图X坐标
        /// </summary>
        public string map_x { get; set; }
        /// <summary>
        /// 百度地图Y坐标
        /// </summary>
        public string map_y { get; set; }
    }
}
