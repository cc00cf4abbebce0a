using System.Web;
using System;

namespace BrivaNor.Model.Company.Money.Model
{
    /// <summary>
    /// 企业财务Item ListItem
    /// </summary>
    public class MoneyListItem
    {
        /// <summary>
        /// ID
        /// </summary>
        ///<example>10</example>
        public int ID { get; set; }

        /// <summary>
        /// 企业拼音
        /// </summary>
        public string CompanyPName { get; set; }        
        
        /// <summary>
        /// 充值的数额
        /// </summary>
        ///<example>1000</example>
        public int Amount { get; set; }

        /// <summary>
        /// 剩余金额
        /// </summary>
        ///<example>0</example>
        public int RemainAmount { get; set; }

        /// <summary>
        /// 消费备注
        /// </summary>
        ///<example>呵呵哒</example>
        public string Message { get; set; }

        /// <summary>
        /// 实得猎金
        /// </summary>
        private int? _huntergold = 0;

        /// <summary>
        /// 赠送的猎金
        /// </summary>
        ///<example>0</example>
        public int? HunterGold
        {
            // The backing field starts at 0, so HunterGold reads 0 rather than null unless null is
            // set explicitly.
            get { return _huntergold; }
            set { _huntergold = value; }
        }

        /// <summary>
        /// 时间
        /// </summary>
        ///<example>2008-9-18 14:54:07</example>
        public DateTime AddGoldTime { get; set; }

        /// <summary>
        /// 增加的数额
        /// </summary>
        ///<example>10</example>
        public int AddAmount { get; set; }

        /// <summary>
        /// 减少的数额
        /// </summary>
        ///<example>20</example>
        public int SubAmount { get; set; }
        
        /// <summary>
        /// 是否增加猎金
        /// </summary>
        ///<example>false</example>
        public bool IsAddMoney { get; set; }
    }
}
