/*
 * Links one UCenterUserID to a local UserID of a given UserType, stamped with CreateDate.
 */
using System;
using BrivaNor.Model.User.Enums;

namespace BrivaNor.Model.User.Model
{
    public class UCenterUserBindData
    {
        public int UCenterUserID { get; set; }
        public UserType UserType { get; set; }
        public int UserID { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
