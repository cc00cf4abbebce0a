/*
 * Holds person account settings: the registration notice text, fetched from the data layer on
 * every read, plus the sign-in cookie name and the web folders for face and ID card images.
 */
namespace BrivaNor.BLL.Person
{
    public class Config
    {
        public static string RegisterReadMe
        {
            get
            {
                return DAL.Person.Settings.GetRegisterReadMe();
            }
        }

        public static string SigInCookieName = "PersonUser";

        public static string FaceImageTempFolder = "/person/upImage/temp/";

        public static string SmallFaceImageFolder = "/person/upImage/faceimage/small/";
        public static string BigFaceImageFolder = "/person/upImage/faceimage/big/";

        public static string IDCardImageFolder = "/person/upImage/idcard/";
    }
}
