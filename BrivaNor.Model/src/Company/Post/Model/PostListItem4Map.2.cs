using System.Web;

namespace BrivaNor.Model.Company.Post.Model
{
	/// <summary>
    /// 企业职位Item 地图类 ListItem实体
    /// </summary>
    public class PostListItem4Map
    {
        /// <summary>
        /// 企业ID
        /// </summary>
        public int CompanyID { get; set; }

        /// <summary>
        /// 企业名称
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 企业拼音
        /// </summary>
        public string CompanyPname { get; set; }

        /// <summary>
        /// 企业位置X坐标
        /// </summary>
        public string map_x { get; set; }

        /// <summary>
        /// 企业位置Y坐标
        /// </summary>
        public string map_y { get; set; }
    }
}
