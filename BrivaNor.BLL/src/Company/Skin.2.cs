/*
 * Passes company skin requests to BrivaNor.DAL.Company.Skin: reading one company's skin details,
 * listing all system skins, and assigning a skin ID to a company. The user name is run through
 * FormatStr first, and SkinID is passed to the DAL unchanged.
 */
namespace BrivaNor.BLL.Company
{
    public class Skin
    {
        /// <summary>
        /// 获取指定企业的皮肤详细信息
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetSkinDetails(string pname)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            return BrivaNor.DAL.Company.Skin.GetSkinDetails(pname);
        }
        /// <summary>
        /// 获取所有系统皮肤
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable GetAllSkins()
        {
            // Takes no arguments and returns the DAL table as is.
            return BrivaNor.DAL.Company.Skin.GetAllSkins();
        }
        /// <summary>
        /// 更换皮肤
        /// </summary>
        /// <param name="pname"></param>
        /// <param name="SkinID"></param>
        public static void SetCompanySkin(string pname, int SkinID)
        {
            pname =CommonFunction.Str.StrEncode.FormatStr(pname);
            BrivaNor.DAL.Company.Skin.SetCompanySkin(pname, SkinID);
        }
    }
}
