/*
 * Holds the company area's fixed settings: the login cookie name and the virtual folders that keep
 * temporary uploads, small and large logos and business-license images. It also exposes the
 * registration notes, which are fetched from the data layer on every read.
 */
using System;

namespace BrivaNor.BLL.Company
{
    public class Config
    {
        #region 常量
        //登陆cookie名称
        public static String SigInCookieName = "CompanyUser";
        //图片临时保存文件夹
        public static String ImageTempFolder = "/company/upImage/temp/";
        //Logo保存小图文件夹（旧页面从 /company/upImage/ 读取 qyimg）
        public static String SmallLogoImageFolder = "/company/upImage/";
        //Logo保存大图文件夹
        public static String BigLogoImageFolder = "/company/upImage/big/";
        //营业执照图片文件夹（旧页面从 /company/upImage/yyzz/ 读取 yyzz）
        public static String BusinessLicenseImageFolder = "/company/upImage/yyzz/";
        //注册时临时上传的营业执照文件夹
        public static String BusinessLicenseImageFolderTemp = "/company/upImage/yyzz/temp/";
        #endregion

        #region 属性
        public static string RegisterReadMe
        {
            get
            {
                // Nothing is cached, so each access queries the data layer again.
                return DAL.Company.Settings.GetRegisterReadMe();
            }
        }
        #endregion

        public class UIConfig : BLL.Config.UIConfig
        {
        }

        public class SizeConfig : BLL.Config.SizeConfig
        {
        }
    }
}
