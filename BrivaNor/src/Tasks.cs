/*
 * Declares two public static methods, Start and WriteFile, both with empty bodies.
 */
using System.Data.SqlClient;
using System.Web;
using System.Web.Configuration;

namespace BrivaNor
{
    public class Tasks
    {
        public static void Start()
        {
        }

        public static void WriteFile()
        {
        }

    }//class
}
