/*
 * Runs the login check and loads the signed-in hunter's record by the cookie id into the public
 * model field for the page to read.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LitJson;
using BrivaNor.Code;
using BrivaNor.Model;
using BrivaNor.BLL;

namespace BrivaNor.lietou_Person
{
    public partial class Layer_congye : System.Web.UI.Page
    {
        Class1 c1 = new Class1();
        public BrivaNor.Model.Hunter_Person model = new BrivaNor.Model.Hunter_Person();
        private BrivaNor.BLL.Hunter_Person bll = new BrivaNor.BLL.Hunter_Person();

        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();
            string id = Request.Cookies["hunter_person"]["id"];
            // int.Parse throws if the cookie id is not numeric.
            model = bll.GetModel(int.Parse(id));
        }
    }
}
