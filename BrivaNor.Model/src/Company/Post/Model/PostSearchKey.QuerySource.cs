using System.Web;
using System.Collections.Generic;
using BrivaNor.Model.Company.Post.Enums;

namespace BrivaNor.Model.Company.Post.Model
{
    /// <summary>
    /// 企业职位搜索关键字实体
    /// v1.3.0.0 修改原有搜索条件，使用从T-SQL的字典取得
    /// </summary>
    public partial class PostSearchKey
    {
        #region 参数

        /// <summary>
        /// class 公司类 company 职位类 post
        /// </summary>
        public string CandH { get; set; }

        /// <summary>
        /// 查询来源
        /// </summary>
        ///<example>post-index</example>
        public string FromType { get; set; }
        #endregion
    }
}
