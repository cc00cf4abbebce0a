/*
 * Declares an int-backed enum of six members numbered 0 to 5 in declaration order, so reordering
 * them changes their values.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.Model;
using BrivaNor.BLL;


namespace BrivaNor.CompanyDH.UC
{
    public enum NavItem
    {
        Search,
        Latest,
        VIPPerson,
        Picture,
        Recommand,
        PartTime
    }
}
