/*
 * One row of a referral list: the person and the company, each by PName key and display name, plus
 * the time the record was added.
 */
using BrivaNor.Model.User.Enums;
using System;

namespace BrivaNor.Model.Soldaria.Models
{
    /// <summary>
    /// 推荐记录的列表项
    /// </summary>
    public class ListItem
    {
        public int ID { get; set; }
        public string PersonPName { get; set; }
        public string PersonName { get; set; }
        public string CompanyPName { get; set; }
        public string CompanyName { get; set; }
        public DateTime AddTime { get; set; }
    }
}
