/*
 * Declares two explicit values, Flat as 1 and Group as 2. The default value, 0, names neither
 * member.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Model;
using BrivaNor.BLL;

namespace BrivaNor.UC.Ctrls
{
    public enum PopDivSelecterViewType
    {
        Flat = 1,
        Group = 2
    }
}
