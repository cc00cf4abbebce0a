/*
 * Thin wrappers over DAL.Company.SMS for one company account, keyed by pname. They read the
 * remaining SMS count and read or replace the automatic SMS settings string.
 */
namespace BrivaNor.BLL.Company
{
    /// <summary>
    ///企业短信管理
    /// </summary>
    public class SMS
    {
        /// <summary>
        /// 获取剩余短信数量
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static int GetRemain(string pname)
        {
            pname=CommonFunction.Str.StrEncode.FormatStr(pname);
            return BrivaNor.DAL.Company.SMS.GetRemain(pname);
        }

        /// <summary>
        /// 获取自动短信设置
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static string GetSMSSettings(string pname)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            return BrivaNor.DAL.Company.SMS.GetSMSSettings(pname);
        }

        /// <summary>
        /// 更新自动短信设置
        /// </summary>
        /// <param name="pname"></param>
        /// <param name="settings"></param>
        public static void UpdateSMSSettings(string pname, string settings)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            // The settings string goes through FormatStr like pname, so the DAL receives the
            // formatted form of both values.
            settings =CommonFunction.Str.StrEncode.FormatStr(settings);
            BrivaNor.DAL.Company.SMS.UpdateSMSSettings(pname, settings);
        }
    }
}
