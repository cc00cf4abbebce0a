/*
 * Reduces a comma-separated string to its integer items for the guest book page: " 3, x,12"
 * becomes "3,12", and null or empty input comes back unchanged.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using BrivaNor.BLL;
using BrivaNor.Code;

namespace BrivaNor.Admin.Company
{
    public partial class GuestBook
    {

        private static string IdList(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return string.Join(",", value.Split(',').Select(v => v.Trim()).Where(v => { int n; return int.TryParse(v, out n); }));
        }
    }
}
