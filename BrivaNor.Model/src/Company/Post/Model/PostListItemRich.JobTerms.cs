using System.Web;
using System;
using System.ComponentModel;
using BrivaNor.Model.Company.Post.Enums;

namespace BrivaNor.Model.Company.Post.Model
{
    /// <summary>
    /// 企业职位Item 职位说明 ListItem实体
    /// </summary>
    public partial class PostListItemRich
    {
        /// <summary>
        /// 职称
        /// </summary>
        public string JobTitle { get; set; }

        /// <summary>
        /// 猎头是否可以申请该职位0：可以  1：不可以
        /// </summary>
        public string Hunter { get; set; }

        
        /// <summary>
        /// 工作年限
        /// </summary>
        public string gzyear { get; set; }

        /// <summary>
        /// 薪资
        /// </summary>
        public string jobMoney { get; set; }
    }
}
