/*
 * The states of an interview row (Person_YPmanage.isPast) under the names the company-side mobile
 * data handler uses for them; the values are those of PersonYPmanageStatus: an invitation the
 * person has not answered yet, and a person's application the company accepted or turned down.
 */
using BrivaNor.Model.PersonYPmanage.Enums;

namespace BrivaNor.DAL.Department
{
    public enum WhoIsPast
    {
        /// <summary>
        /// 邀请中，求职者未处理
        /// </summary>
        noPersonOpen = PersonYPmanageStatus.CompanyInvitation,

        /// <summary>
        /// 企业同意面试申请
        /// </summary>
        allOk = PersonYPmanageStatus.CompanyAgreedApply,

        /// <summary>
        /// 企业拒绝面试申请
        /// </summary>
        allNo = PersonYPmanageStatus.CompanyRejectedApply
    }
}
