/*
 * Summary page for a logged-in hunter company. After Hunter_gs_Login, the hunter_gs cookie id
 * loads the company's gold record and its base details. The company name, with quotes doubled,
 * drives two counts on every load: hunters with sure equal to shenhetongguo, and invite rows
 * joined to those hunters. Only on the first request are the hunters with sure shenhezhong and the
 * invites with sure=1 and ispast=-4 bound, through a single Page.DataBind call.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ClassLibrary1;
using System.Data;
using BrivaNor.Code;
using BrivaNor.BLL.Config;

namespace BrivaNor.lietou_Company
{
    public class _default : System.Web.UI.Page
    {
        private Class1 c1 = new Class1();
        public UIConfig UI = new UIConfig();
        public Qygoldmanage gold = new Qygoldmanage();
        public Hunter_gs_Basemeans gs = new Hunter_gs_Basemeans();
        public int hunterCount = 0;
        public int inviteCount = 0;
        protected Repeater ygList;
        protected Repeater inviteList;
        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_gs_Login();
            string csHunterGs = Request.Cookies["hunter_gs"].Value;
            gold.GetModel_HunterGs(csHunterGs);
            gs.GetModel(int.Parse(csHunterGs));
            // A null company name becomes empty text so Replace does not throw.
            string csTitle = (gs.CompanyName ?? "").Replace("'", "''");
            hunterCount = (int)DbHelper.ExecuteScalar(CommandType.Text, "select count(id) from hunter_person where company='" + csTitle + "' and sure=" + (int)HREnum.hunter_sure.shenhetongguo + "");
            inviteCount = (int)DbHelper.ExecuteScalar(CommandType.Text, "select count(ii.id) from invite_info ii left join Hunter_Person hp on (ii.hunter=hp.id) where hp.Company='" + csTitle + "' and hp.sure=" + (int)HREnum.hunter_sure.shenhetongguo + "");
            if (!IsPostBack)
            {
                Hunter_Person p = new Hunter_Person();
                ygList.DataSource = p.GetList("Company='" + csTitle + "' and sure=" + (int)HREnum.hunter_sure.shenhezhong + "").Tables[0];
                inviteList.DataSource = DbHelper.ExecuteTable(CommandType.Text, "select * from invite_info ii left join Hunter_Person hp on (ii.hunter=hp.id) where sure=1 and hp.Company='" + csTitle + "' and ispast=-4");
                Page.DataBind();
            }
        }
    }
}
