using System.Web;
using System;
using System.ComponentModel;
using BrivaNor.Model.Company.Post.Enums;

namespace BrivaNor.Model.Company.Post.Model
{
    /// <summary>
    /// 企业职位Item 职位说明 ListItem实体
    /// </summary>
    public class PostListItemRich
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
        /// ID
        /// </summary>
        public int PostID { get; set; }

        
        /// <summary>
        /// 工作年限
        /// </summary>
        public string gzyear { get; set; }

        /// <summary>
        /// 薪资
        /// </summary>
        public string jobMoney { get; set; }

        /// <summary>
        /// 职位名称
        /// </summary>
        public string PostName { get; set; }

        /// <summary>
        /// 企业名称
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public string Sex { get; set; }

        /// <summary>
        /// 公司拼音
        /// </summary>
        public string CompanyPname { get; set; }

        /// <summary>
        /// 职位类型ID
        /// </summary>
        public string JobTreeID { get; set; }

        /// <summary>
        /// 职位类型名称
        /// </summary>
        public string JobTreeName { get; set; }

        /// <summary>
        /// 职位类别名称
        /// </summary>
        public string PostTypeName { get; set; }

        /// <summary>
        /// 所在城市
        /// </summary>
        public string FromCityName { get; set; }

        /// <summary>
        /// 薪水
        /// </summary>
        public string Salary { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 过期时间
        /// </summary>
        public DateTime OverTime { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 是否开启紧急职位
        /// </summary>
        public bool IsUrgent { get; set; }

        /// <summary>
        /// 学历
        /// </summary>
        public string EducationTypeName { get; set; }

        /// <summary>
        /// 经验
        /// </summary>
        public string ExperienceName { get; set; }

        /// <summary>
        /// 年龄
        /// </summary>
        public string Age { get; set; }
    }
}
