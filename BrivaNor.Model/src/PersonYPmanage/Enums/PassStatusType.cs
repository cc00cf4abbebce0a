/*
 * The state of an interview invitation as the mobile data handler filters it
 * (Person_YPmanage.isPast); 待操作 (awaiting the person's answer) is PersonYPmanageStatus.CompanyInvitation.
 */
namespace BrivaNor.Model.PersonYPmanage.Enums
{
    /// <summary>
    /// 面试邀请的处理状态
    /// </summary>
    public enum PassStatusType
    {
        /// <summary>
        /// 待操作
        /// </summary>
        待操作 = PersonYPmanageStatus.CompanyInvitation
    }
}
