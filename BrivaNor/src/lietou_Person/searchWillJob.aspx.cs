/*
 * Prepares the hunter's resume search form. On a first GET, it loads the hunter's row and fills
 * the xueli and workyear drop-downs from the EducationType and ExperienceType tables. It also
 * accepts action=edit, which sets hezuoCompany, jianjie and isOpen on model from the request and
 * saves it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.Model;
using Newtonsoft.Json;
using ClassLibrary1;

namespace BrivaNor.lietou_Person
{
    public partial class searchWillJob : System.Web.UI.Page
    {
        public BrivaNor.Model.Hunter_Person model = new BrivaNor.Model.Hunter_Person();
        private BrivaNor.BLL.Hunter_Person bll = new BrivaNor.BLL.Hunter_Person();

        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();
            int hID = int.Parse(Request.Cookies["hunter_person"]["id"]);

            if (!IsPostBack)
            {
                model = bll.GetModel(hID);
                c1.DDL_ListItem_2("select * from EducationType", xueli);


                c1.DDL_ListItem_2("select * from ExperienceType", workyear);
            }


            //编辑
            if (Request.QueryString["action"] == "edit")
            {
                model.hezuoCompany = Request["uhc_companyname[]"];
                model.jianjie = Request["h_desc"];

                // Only the literal "on" that a ticked checkbox sends sets isOpen to 1. Any other
                // value, including an absent field, gives 0.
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
