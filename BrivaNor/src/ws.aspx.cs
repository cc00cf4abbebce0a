/*
 * Admin-only endpoint. It rejects non-admins. For an action value of "stop" it writes a stop
 * marker to cjcount.txt, and for "cjcount" it returns that file's contents as JSON. It then stores
 * the id and type query values.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BrivaNor.BLL.CommonFunction.Files;


namespace BrivaNor
{
    public class ws : Class1
    {
        public string _type;
        protected HtmlHead Head1;
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Class1 C1 = new Class1();
            Code.Admin CA = new Code.Admin();
            HttpCookie adminCookie = Request.Cookies["AdminUser"];
            if (!BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                NoPurview();
                return;
            }
            string adminName = adminCookie["name"];
            // NoPurview is called when Exists_Purview returns true for this admin name and code
            // "05". The actions run only when it returns false.
            if (CA.Exists_Purview(adminName, "05"))
            {
                NoPurview();
            }
            else
            {
                if (C1.q("action") == "stop")
                {
                    TxtFile.WriteFile("stop", true, "cjcount.txt");

                    C1.JsonWrite(0, "stop");
                }
                if (C1.q("action") == "cjcount")
                {
                    string _cjcountpath = Server.MapPath("cjcount.txt");

                    string count = TxtFile.ReadFile(_cjcountpath);

                    C1.JsonWrite(0, count);

                }

                // int.Parse throws when id is missing or not a whole number, so requests must
                // always pass a numeric id.
                Admin.Admin_Collection1.CanShu = int.Parse(q("id"));
                _type = q("type");
            }
        }
    }
}
