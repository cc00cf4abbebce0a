namespace BrivaNor.Model.AD
{
    /// <summary>
    /// FLASH广告位Item ListItem
    /// </summary>
    public class FlashAdItem
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string AdTitle { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        public string AdImage { get; set; }

        /// <summary>
        /// 跳转地址
        /// </summary>
        public string AdURL { get; set; }

        /// <summary>
        /// 宽度
        /// </summary>
        public int AdWidth { get; set; }

        /// <summary>
        /// 高度
        /// </summary>
        public int AdHeight { get; set; }
    }
}
