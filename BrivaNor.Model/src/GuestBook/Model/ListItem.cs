/*
 * Holds one guestbook message row: the post it concerns, the person and the company each by PName
 * and name, the NeiRong and HuiFu texts, and the add time.
 */
using System;

namespace BrivaNor.Model.GuestBook.Model
{
    public class ListItem
    {
        public int ID { get; set; }
        public int PostID { get; set; }
        public string PostName { get; set; }
        public string PersonPName { get; set; }
        public string PersonTrueName { get; set; }
        public string NeiRong { get; set; }
        public string HuiFu { get; set; }
        public string CompanyPName { get; set; }
        public string CompanyName { get; set; }
        public DateTime AddTime { get; set; }
    }
}
