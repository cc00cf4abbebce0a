using System.ComponentModel;

namespace BrivaNor.Model.PersonYPmanage.Enums
{
    /// <summary>
    /// 招聘管理状态
    /// </summary>
    public enum PersonYPmanageStatus
    {
        /// <summary>
        /// 申请中
        /// </summary>
        [Description("申请中")]
        New = 0,

        /// <summary>
        /// 求职者 同意面试
        /// </summary>
        [Description("同意面试")]
        PersonAgreed = 20,

        /// <summary>
        /// 求职者 拒绝面试
        /// </summary>
        [Description("拒绝面试")]
        PersonRejected = 21,
        
        /// <summary>
        /// 邀请中
        /// </summary>
        [Description("邀请中")]
        CompanyInvitation = 30,

        /// <summary>
        /// 企业 同意求职者应聘
        /// </summary>
        [Description("同意面试申请")]
        CompanyAgreedApply = 31,

        /// <summary>
        /// 企业 拒绝求职者应聘
        /// </summary>
        [Description("拒绝面试申请")]
        CompanyRejectedApply = 32,
        // other names the callers use for the values above
        ReceivedButNotAction = New,
        PerCon = PersonAgreed,
        InterViewAgree = PersonAgreed,
        PersonAgree_Invitation = PersonAgreed,
        PerRefuse = PersonRejected,
        InterViewReject = PersonRejected,
        PersonRefuse_Invitation = PersonRejected,
        CompanySend = CompanyInvitation,
        sendinvitation = CompanyInvitation,
        面试邀请已发出 = CompanyInvitation,
        Accept = CompanyAgreedApply,
        IntentionLevelMake = CompanyAgreedApply,
        AlreadyReject = CompanyRejectedApply,
        CompanyRejectInvitation = CompanyRejectedApply
    }

    /// <summary>
    /// 谁发起的面试
    /// </summary>
    public enum WhoSendType
    {
        /// <summary>
        /// 企业发布面试邀请
        /// </summary>
        [Description("面试邀请")]
        Company = 10,

        /// <summary>
        /// 企业收藏
        /// </summary>
        [Description("企业收藏")]
        Companyfavorite = 11,

        /// <summary>
        /// 求职者申请面试
        /// </summary>
        [Description("面试申请")]
        Person = 20,

        /// <summary>
        /// 求职者收藏
        /// </summary>
        [Description("求职者收藏")]
        Personfavorite = 21,

        /// <summary>
        /// A member without a Description attribute, so any label lookup has no text for it.
        /// </summary>
        hunter=22
    }
}
