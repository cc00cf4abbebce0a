/*
 * Holds one company money record: integer amount fields, RemainAmount, an IsAddMoney flag, a
 * message and the AddGoldTime timestamp.
 */
using System;

namespace BrivaNor.Model.Company.Money.Model
{
    public partial class MoneyListItem
    {
        public int ID { get; set; }
        public string CompanyPName { get; set; }
        public int Amount { get; set; }
        public int RemainAmount { get; set; }
        public string Message { get; set; }
        public DateTime AddGoldTime { get; set; }
        public int AddAmount { get; set; }
        public int SubAmount { get; set; }
        public bool IsAddMoney { get; set; }
    }
}
