/*
 * One application record between a person and a company. It holds both parties by ID, PName and
 * name, which side sent it, its status, a message from each side, and the job intention and post
 * it concerns, with the time it was added.
 */
using System;
using BrivaNor.Model.PersonYPmanage.Enums;

namespace BrivaNor.Model.PersonYPmanage.Models
{
    public class ListItem
    {
        public int ID { get; set; }
        public int PersonId { get; set; }
        public string PersonPName { get; set; }
        public string PersonName { get; set; }
        public DateTime AddTime { get; set; }
        public int CompanyId { get; set; }
        public string CompanyPName { get; set; }
        public string CompanyName { get; set; }
        public WhoSendType WhoSend { get; set; }
        public PersonYPmanageStatus Status { get; set; }
        public string PersonMsg { get; set; }
        public string CompanyMsg { get; set; }
        public int WillJobID { get; set; }
        public int PostID { get; set; }
        public string PostName { get; set; }
    }
}
