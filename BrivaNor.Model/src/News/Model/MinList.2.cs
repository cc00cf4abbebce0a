using System;

namespace BrivaNor.Model.News.Model
{
    /// <summary>
    /// 资讯Item 精简型字段 List实体
    /// </summary>
	public class MinList
	{
        /// <summary>
        /// 资讯排序值
        /// </summary>
        ///<example>1</example>
        public int Index { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        ///<example>2598</example>
        public int ID { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
        
        /// <summary>
        /// 添加时间
        /// </summary>
        ///<example>2012-9-7 9:14:00</example>
        public DateTime AddTime { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        ///<example>/Content/LogoPic/sampleimage.jpg</example>
        public string Image { get; set; }

        /// <summary>
        /// 简介
        /// </summary>
        public string Summary { get; set; }

        /// <summary>
        /// 标题颜色值
        /// </summary>
        ///<example>red</example>
        public string Color { get; set; }
	}
}
