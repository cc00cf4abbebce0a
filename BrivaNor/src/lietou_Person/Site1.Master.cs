/*
 * Master page for hunter person pages. When a hunter_person cookie is present, it runs the login
 * check and loads that person into m for the layout.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Config;

namespace BrivaNor.lietou_Person
{
    public class Site1 : System.Web.UI.MasterPage
    {

        private Class1 c1 = new Class1();
        public BLL.Config.UIConfig UI = new BLL.Config.UIConfig();
        public Model.Hunter_Person m = new Model.Hunter_Person();
        BLL.Hunter_Person b = new BLL.Hunter_Person();

        public TimeSpan t;
        protected ContentPlaceHolder title;
        protected ContentPlaceHolder head;
        protected ContentPlaceHolder ContentPlaceHolder1;



        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.Cookies["hunter_person"] != null)
            {
                string getID = "";
                c1.Hunter_Person_Login();
                getID = Request.Cookies["hunter_person"]["id"];
                m = b.GetModel(int.Parse(getID));
                // t is the time left until qiandao; it is negative once that moment has passed.
                // .Value throws if qiandao is null.
                t = m.qiandao.Value - DateTime.Now;
            }

            
        }
    }
}
