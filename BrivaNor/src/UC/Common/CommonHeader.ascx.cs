/*
 * Declares an int-backed enum of thirteen members numbered by declaration order, from HomePage at
 * 0 to about at 12.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor.UC.Common
{
    public enum NavItem
    {
        HomePage,
        FindPerson,
        FindJob,
        Map,
        UrgentJob,
        Expert,
        School,
        News,
        Hunter,
        HRTool,
        OneZp,
        JobFair,
        about
        
    }
}
