/*
 * Lets a logged-in hunter company view and resubmit its basic profile. Page_Load loads the company
 * from the cookie id. The save action copies the form fields onto it, sets status to 0 and updates
 * it. A first request fills the CompanyType list and selects the stored type by its text.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Config;

namespace BrivaNor.lietou_Company
{
    public class basic : System.Web.UI.Page
    {
        private Class1 c1 = new Class1();
        public Hunter_gs_Basemeans gs;
        protected BrivaNor.lietou_Company.ascx.dh_child dh_child;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected DropDownList CompanyType;

        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_gs_Login();
            string id = Request.Cookies["hunter_gs"].Value;
            gs = new Hunter_gs_Basemeans(int.Parse(id));
            
            //保存修改
            if (c1.q("action") == "save")
            {
                // The type is stored by its display text, not its value, which is why the
                // first-request code matches it back with FindByText.
                string CompanyTypestr = CompanyType.SelectedItem.Text;//公司类型
                string CityDI = Request["icitys"];//城市
                gs.address = CityDI;
                gs.type = CompanyTypestr;
                gs.faren = Request["title"];
                gs.lxr = Request["hdLinkman"];
                // The landline is stored as area-main, then " 转 ", then the extension; for
                // example, 010, 1234567 and 89 give "010-1234567 转 89". Trim throws if any of the
                // three fields is absent.
                gs.zuoji = Request["hdTelQh"].Trim() + "-" + Request["hdTelZj"].Trim() + " 转 " + Request["hdTelFj"].Trim();
                gs.phone = Request["hd_phone"];
                gs.sfzImg = Request["sfzImgInput"];
                gs.yyzzImg = Request["yyzzImgInput"];
                gs.otherImg = Request["otherImgInput"];
                gs.email = Request["email"];
                // Every save sets status back to 0, which the reply message ties to waiting for
                // review.
                gs.status = 0;
                gs.Update();
                c1.JsonWrite(0, "修改完成，等待审核");
            }

            if (!IsPostBack)
            {
                c1.DDL_ListItem_2("select * from CompanyType", CompanyType, 0);
                ListItem typeItem = CompanyType.Items.FindByText(gs.type);
                // If the stored type is no longer in the list, the default selection stays in
                // place.
                if (typeItem != null)
                {
                    CompanyType.ClearSelection();
                    typeItem.Selected = true;
                }
            }
        }
    }
}
