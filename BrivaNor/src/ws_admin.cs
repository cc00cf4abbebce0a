/*
 * Entry page for an admin collection tool. It requires an admin account and a permission check for
 * code "05". It then passes the numeric id from the query string to Admin_Collection1 and keeps
 * the type value for the markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LitJson;
using BrivaNor.Code;
namespace BrivaNor
{
    public partial class ws : Class1
    {

        public string _type;
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
            if (!BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                NoPurview();
                return;
            }
            var username = Request.Cookies["AdminUser"]["name"];
            // When Exists_Purview returns true for code "05", NoPurview runs and the load stops.
            if (CA.Exists_Purview(username, "05"))
            {
                NoPurview();
                return;
            }
            // CanShu is reached through the type name, so it is a static member shared by all
            // requests. int.Parse throws if id is missing or not a number.
            BrivaNor.Admin.Admin_Collection1.CanShu = int.Parse(q("id"));
            _type = q("type");
        }
    }

}
