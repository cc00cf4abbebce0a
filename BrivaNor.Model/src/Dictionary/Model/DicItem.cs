using System.Collections.Generic;

namespace BrivaNor.Model.Dictionary.Model
{
    /// <summary>
    /// 数据字典
    /// </summary>
    public class DicItem
    {

        /// <summary>
        /// 提交的时候，对应数据库的值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 显示的值
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 父ID
        /// </summary>
        public string PID { get; set; }

    }
}
