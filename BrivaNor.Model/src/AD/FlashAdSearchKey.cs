namespace BrivaNor.Model.AD
{
    /// <summary>
    /// FLASH广告位搜索关键字实体
    /// </summary>
    public class FlashAdSearchKey
    {
        /// <summary>
        /// 分站ID
        /// </summary>
        public int? SubSiteID { get; set; }

        /// <summary>
        /// 构造一个新实例
        /// </summary>
        public FlashAdSearchKey()
        {
        }
    }
}
