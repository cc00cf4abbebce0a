using System.Web;
using System.Collections.Generic;

namespace BrivaNor.Model.Dictionary.Model
{
    /// <summary>
    /// 字典项
    /// </summary>
    public class DicItem
    {
        /// <summary>
        /// 获取或设置ValueID
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 获取或设置数据项显示文字
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 获取或设置父级ID 1.3.0 添加
        /// </summary>
        public string PID { get; set; }
    }
}
