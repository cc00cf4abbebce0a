/*
 * Returns, as a string, the regreadme text of the Page_Basemeans row whose readobject is 'Person'.
 */
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.Person
{
    public class Settings
    {
        public static string GetRegisterReadMe()
        {
            string sql = "select regreadme from [Page_Basemeans] where readobject='Person'";
            return DbHelper.ExecuteScalar(sql).ToString();
        }
    }
}
