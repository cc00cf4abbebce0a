using System;
using BrivaNor.Model.PersonYPmanage.Enums;

namespace BrivaNor.Model.PersonYPmanage.Models
{
    /// <summary>
    /// 招聘管理列表展示项 实体
    /// </summary>
	public class ListItem
	{
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 求职者ID
        /// </summary>
        ///<example>10244</example>
        public int PersonId { get; set; }

        /// <summary>
        /// 求职者拼音
        /// </summary>
        public string PersonPName { get; set; }

        /// <summary>
        /// 求职者真实姓名
        /// </summary>
        public string PersonName { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        ///<example>2008-9-18 16:45:00</example>
        public DateTime AddTime { get; set; }

        /// <summary>
        /// 企业ID
        /// </summary>
        ///<example>1305</example>
        public int CompanyId { get; set; }

        /// <summary>
        /// 企业拼音
        /// </summary>
        public string CompanyPName { get; set; }

        /// <summary>
        /// 企业名称
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 发起面试的人
        /// </summary>
        ///<example>10</example>
        public WhoSendType WhoSend { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        ///<example>20</example>
        public PersonYPmanageStatus Status { get; set; }

        /// <summary>
        /// 求职者消息
        /// </summary>
        ///<example>asdasd</example>
        public string PersonMsg { get; set; }

        /// <summary>
        /// 企业消息
        /// </summary>
        ///<example>dasdasd</example>
        public string CompanyMsg { get; set; }


        /// <summary>
        /// 求职意向ID
        /// </summary>
        ///<example>1</example>
        public int WillJobID { get; set; }

        /// <summary>
        /// 职位ID
        /// </summary>
        ///<example>2</example>
        public int PostID { get; set; }

        /// <summary>
        /// 职位名称
        /// </summary>
        ///<example>asdsa</example>
        public string PostName { get; set; }
	}
}
