/*
 * Declares static Start and WriteFile methods whose bodies are empty, so calling either one does
 * nothing.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ClassLibrary1;
using System.Data.SqlClient;
using BrivaNor.Code;

namespace BrivaNor.Admin
{
    public class Tasks
    {
        public static void Start()
        {
        }

        public static void WriteFile()
        {
        }

   

    }
}
