using System;

namespace BrivaNor.Model._1ZP
{
    /// <summary>
    /// Contact details such as Mobile and Dizhi are stored as free text with no format check.
    /// </summary>
    public class PostListItem
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 职位
        /// </summary>
        public string Zw { get; set; }

        /// <summary>
        /// 企业名称
        /// </summary>
        public string Company { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int PCount { get; set; }

        /// <summary>
        /// 要求
        /// </summary>
        public string Yaoqiu { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public string Lxr { get; set; }

        /// <summary>
        /// 手机
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Dizhi { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime { get; set; }
    }
}
