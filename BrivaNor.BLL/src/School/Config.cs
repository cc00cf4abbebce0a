/*
 * Holds the school login cookie name and fetches the registration notice on each read.
 */
namespace BrivaNor.BLL.School
{
    public class Config
    {
        public static string RegisterReadMe
        {
            get
            {
                return DAL.School.Settings.GetRegisterReadMe();
            }
        }

        public static string SigInCookieName = "SchoolUser";
    }
}
