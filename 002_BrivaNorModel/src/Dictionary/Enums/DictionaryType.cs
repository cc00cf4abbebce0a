using System.Collections.Generic;

namespace BrivaNor.Model.Dictionary.Enums
{
    /// <summary>
    /// 字典类型
    /// </summary>
    public enum DictionaryType
    {
        /// <summary>
        /// The values are numbered explicitly and 20 and 21 are skipped, so existing numbers must
        /// not be renumbered when members are added.
        /// </summary>
        JobTree = 0,
        TradeTree = 1,
        CityTree = 2,
        WorkExperience = 3,
        Education = 4,
        CompanyType = 5,
        Salary = 6,
        PostPublishDate = 7,
        CompanySize = 8,
        JobType = 9,
        PersonNowStatus = 10,
        MaritalStatus = 11,
        CredentialsType = 12,
        Country = 13,
        PoliticalLandscape = 14,
        Language = 15,
        CanGoWorkStatus = 16,
        ComputerSkills = 17,
        MandarinLevel = 18,
        ResumeStatus = 19,
        BankType = 22,
        AgeType = 23,
        SexType = 24,
        HunterSalaryType = 25
    }
}
