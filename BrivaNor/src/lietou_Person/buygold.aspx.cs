/*
 * After the hunter login check, loads the headhunter by the id in the hunter_person cookie. It
 * exposes that person's model and gold record to the markup through public fields, looking the
 * gold record up by the id as text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.Model;
using BrivaNor.Code;
using BrivaNor.BLL;

namespace BrivaNor.lietou_Person
{
    public partial class buygold : System.Web.UI.Page
    {
        public Model.Hunter_Person model = new Model.Hunter_Person();
        private BLL.Hunter_Person bll = new BLL.Hunter_Person();
        private Class1 c1 = new Class1();
        public Qygoldmanage gold = new Qygoldmanage();

        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();
            int id = int.Parse(Request.Cookies["hunter_person"]["id"]);
            model = bll.GetModel(id);
            gold.GetModel_QyName(id.ToString());
        }
    }
}
