/*
 * Holds the person module's shared settings: the login cookie name and the folder paths for
 * temporary, small and big face images and for ID card images. It also exposes the registration
 * read-me text, which is fetched from the data layer on every read and is not cached.
 */
using System;
using BrivaNor.DAL.Person;

namespace BrivaNor.BLL.Person
{
    public class Config
    {
        #region 常量
        //登陆cookie名称 if 修改这里记得修改dal层的sql cookie 
        public static String SigInCookieName = "PersonUser";
        //头像临时保存文件夹
        public static String FaceImageTempFolder = "/person/upImage/temp/";
        //头像保存小图文件夹
        public static String SmallFaceImageFolder = "/person/upImage/faceimage/small/";        
        //头像保存大图文件夹
        public static String BigFaceImageFolder = "/person/upImage/faceimage/big/";
        //身份证图片文件夹
        public static String IDCardImageFolder = "/person/upImage/idcard/";
        #endregion

        #region 属性
        public static string RegisterReadMe
        {
            get 
            {
                return DAL.Person.Settings.GetRegisterReadMe();
            }
        }
        #endregion
    }
}
