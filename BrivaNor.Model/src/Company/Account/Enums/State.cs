/*
 * The company review state as the company list filters it (Company_Login.isPast); Passed is the
 * same value as IsPastStatus.Past.
 */
namespace BrivaNor.Model.Company.Account.Enums
{
    /// <summary>
    /// 企业审核状态
    /// </summary>
    public enum State
    {
        /// <summary>
        /// 审核通过
        /// </summary>
        Passed = IsPastStatus.Past
    }
}
