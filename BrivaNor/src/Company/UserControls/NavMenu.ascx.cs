/*
 * Declares an int-backed enum whose first nine members take the values 0 to 8 in declaration
 * order.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL;
using BrivaNor.Model;
using BrivaNor.Data;
using BrivaNor.DAL;
using BrivaNor.Utility;
using HHLimit;
using LitJson;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Data;
using ThoughtWorks.QRCode.Codec.Util;
using System.Drawing.Imaging;

using System.Web.Security;

namespace BrivaNor.Company.UserControls
{
    public enum NavItem
    {
        HomePage,
        Profile,
        Account,
        Posts,
        Companydh,
        Recruitment,
        Count,
        Hunter,
        Money,
        /// <summary>
        /// Signout is fixed at 99, outside that sequence, so adding members before it does not
        /// change its value.
        /// </summary>
        Signout = 99
    }
}
