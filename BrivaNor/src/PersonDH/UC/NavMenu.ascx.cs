/*
 * Declares an int-backed enum of six members, from Search at 0 through Test at 5, numbered by
 * declaration order.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.Model;
using BrivaNor.BLL;

namespace BrivaNor.PersonDH.UC
{
    public enum NavItem
    {
        Search,
        Latest,
        Urgent,
        HighSalary,
        PartTime,
        Test
    }


    
}
