namespace BrivaNor.Model.AD
{
    /// <summary>
    /// 快速广告位类型Item ListItem
    /// </summary>
    public class FastAdTypeItem
    {
        /// <summary>
        /// ID
        /// </summary>
        public int Fast_AD_Type_ID { get; set; }

        /// <summary>
        /// 广告类型名称
        /// </summary>
        public string Position_Name { get; set; }

        /// <summary>
        /// 图片宽度
        /// </summary>
        public int ImgWidth { get; set; }

        /// <summary>
        /// 图片高度
        /// </summary>
        public int ImgHeight { get; set; }

        /// <summary>
        /// 排序类型
        /// </summary>
        public int OrderBy { get; set; }
    }
}
