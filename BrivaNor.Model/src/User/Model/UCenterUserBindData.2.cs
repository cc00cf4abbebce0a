/*
 * Links a user-center id to a local user id and UserType, with a creation time.
 */
using BrivaNor.Model.User.Enums;
using System;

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
