namespace BrivaNor.Model.AD
{
    /// <summary>
    /// 快速广告位搜索关键字实体
    /// </summary>
    public class FastAdSearchKey
    {
        /// <summary>
        /// 广告ID
        /// </summary>
        public int? AdTypeID { get; set; }

        /// <summary>
        /// 显示的数量
        /// </summary>
        public int? ShowNum { get; set; }

        /// <summary>
        /// 分站ID
        /// </summary>
        public int? SubSiteID { get; set; }

        /// <summary>
        /// 构造一个新实例
        /// </summary>
        public FastAdSearchKey()
        {
        }
    }
}
