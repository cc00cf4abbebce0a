using System;

namespace BrivaNor.Model.GuestBook.Model
{
    /// <summary>
    /// 会谈Item ListItem
    /// </summary>
    public class ListItem
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 求职意向ID
        /// </summary>
        public int PostID { get; set; }

        /// <summary>
        /// 求职意向名称
        /// </summary>
        public string PostName { get; set; }

        /// <summary>
        /// 求职者拼音
        /// </summary>
        public string PersonPName { get; set; }
        /// <summary>
        /// Holds the real name of the person, beside the pinyin account name above.
        /// </summary>
        public string PersonTrueName { get; set; }

        /// <summary>
        /// 会谈内容
        /// </summary>
        public string NeiRong { get; set; }

        /// <summary>
        /// 会谈回复
        /// </summary>
        public string HuiFu { get; set; }

        /// <summary>
        /// 企业拼音
        /// </summary>
        public string CompanyPName { get; set; }

        /// <summary>
        /// 企业名称
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime AddTime { get; set; }
    }
}
