namespace BrivaNor.Model.AD
{
    /// <summary>
    /// 快速广告位Item 显示 ListItem
    /// </summary>
    public class FastAdItem4Show
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        public string Img_URL { get; set; }

        /// <summary>
        /// 跳转地址
        /// </summary>
        public string Go_URL { get; set; }

        /// <summary>
        /// 图片默认文字
        /// </summary>
        public string Alt { get; set; }
    }
}
