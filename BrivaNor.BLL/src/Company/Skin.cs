/*
 * Passes skin lookups and skin changes for a company account to DAL.Company.Skin, formatting pname
 * first.
 */
using System.Data;
namespace BrivaNor.BLL.Company
{
    public class Skin
    {
        /// <summary>
        /// 获取当前使用的皮肤信息
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static DataTable GetSkinDetails(string pname)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            return BrivaNor.DAL.Company.Skin.GetSkinDetails(pname);
        }

        /// <summary>
        /// 获取所有可用的皮肤列表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetAllSkins()
        {
            // Not tied to an account, so there is no argument to format.
            return BrivaNor.DAL.Company.Skin.GetAllSkins();
        }

        /// <summary>
        /// 变更皮肤
        /// </summary>
        /// <param name="SkinID"></param>
        public static void SetCompanySkin(string pname,int SkinID)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            // SkinID is passed as is; only pname is formatted.
            BrivaNor.DAL.Company.Skin.SetCompanySkin(pname, SkinID);
        }
    }
}
