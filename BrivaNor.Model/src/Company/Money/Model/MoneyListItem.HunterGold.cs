using System.Web;
using System;

namespace BrivaNor.Model.Company.Money.Model
{
    /// <summary>
    /// 企业财务Item ListItem
    /// </summary>
    public partial class MoneyListItem
    {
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
    }
}
