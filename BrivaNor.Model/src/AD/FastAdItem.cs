using System;

namespace BrivaNor.Model.AD
{
    /// <summary>
    /// 快速广告位Item 完整型 ListItem
    /// </summary>
    public class FastAdItem
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 顺序
        /// </summary>
        public int OrderID { get; set; }
                
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime Start_Time { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime End_Time { get; set; }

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

        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }
    }
}
