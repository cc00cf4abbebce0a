/*
 * Saves a logged-in hunter's basic profile. The stored row is loaded into model when IsPostBack is
 * false. With action=edit, the partner-company text, description and isOpen flag are then set from
 * the request and written with bll.Update.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL;
using BrivaNor.Model;
using ClassLibrary1;

namespace BrivaNor.lietou_Person
{
    public partial class editbasic : System.Web.UI.Page
    {
        public BrivaNor.Model.Hunter_Person model = new BrivaNor.Model.Hunter_Person();
        private BrivaNor.BLL.Hunter_Person bll = new BrivaNor.BLL.Hunter_Person();
        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();

            int id = int.Parse(Request.Cookies["hunter_person"]["id"]);

            if (!IsPostBack)
            {
                model = bll.GetModel(id);
            }

            if (Request.QueryString["action"] == "edit")
            {
                // The [] suffix names a field sent as an array. When a field is repeated, ASP.NET
                // returns its values joined by commas.
                model.hezuoCompany = Request["uhc_companyname[]"];
                model.jianjie = Request["h_desc"];

                // A ticked checkbox posts "on" and an unticked one posts nothing, so any other
                // value gives isOpen 0.
                if (Request["openhomepage"] == "on")
                {
                    model.isOpen = 1;
                }
                else
                {
                    model.isOpen = 0;
                }
                bll.Update(model);

                c1.JsonWrite(1, "修改完成");
            }
        }

        private Class1 c1 = new Class1();
    }
}
