using System.Web;
using BrivaNor.Model.News.Enums;

namespace BrivaNor.Model.News.Model
{
	/// <summary>
	/// 资讯搜索关键字实体
	/// </summary>
	public class SearchKey
	{
		/// <summary>
		/// 构造一个新实例
		/// </summary>
		public SearchKey()
		{
            // Without this default, OrderBy would already be the first enum member, which is the
            // same ID-descending order.
            OrderBy = NewsOrderType.OrderByIDDesc;
		}

        /// <summary>
        /// 资讯类别ID
        /// </summary>
        public int? NewsClasID { get; set; }

        /// <summary>
        /// 页面所在的频道类型
        /// </summary>
        ///<example>news-index</example>
        public string host_class { get; set; }

        /// <summary>
        /// 关键字
        /// </summary>
        public string keyword { get; set; }

        /// <summary>
        /// 排序方式
        /// </summary>
        public NewsOrderType OrderBy { get; set; }
	}
}
