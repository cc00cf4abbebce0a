/*
 * Shows one company on the mobile site, picked by the query parameter p, while the Action
 * parameter decides which panels are visible. All of this happens only on first load. For Action
 * "jtzp" it also binds one job posting by id. It always binds the company profile, whose single
 * table feeds both the profile and the contact repeaters, and then the company's job list. Missing
 * parameters are sent to the queries as empty strings.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.wap
{
    public partial class LCompany : Class1
    {
        public string _pname;

        public string _qyName;

        protected void Page_Load(object sender, EventArgs e)
        {
            _pname = q("p");
            if (!IsPostBack)
            {
                // The Action checks are independent ifs, and each one sets only the panels it
                // names. For example, "lx" hides jbzl and zpzw_Panel and shows lxfs_Panel. Panels
                // a branch does not touch keep the visibility set in the markup.
                if (q("Action") == "jj")
                {
                    this.jbzl.Visible = true;
                }
                if (q("Action") == "zw")
                {
                    this.jbzl.Visible = false;
                    this.zpzw_Panel.Visible = true;
                }
                if (q("Action") == "lx")
                {
                    this.jbzl.Visible = false;
                    this.zpzw_Panel.Visible = false;
                    this.lxfs_Panel.Visible = true;
                }
                if (q("Action") == "jtzp")
                {
                    this.jtzw.Visible = true;
                    this.jbzl.Visible = false;
                    this.jtzplist.DataSource = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select t1.*,t2.name as money from invite_info t1 join SalaryType t2 on (t1.SalaryTypeID=t2.id) where t1.id=@id", new SqlParameter[] { new SqlParameter("@id", q("id") ?? string.Empty) });
                    this.jtzplist.DataBind();
                }

                // Inner joins mean a company appears only when it has at least one invite_info row
                // and all of its lookup rows exist. TOP 1 then keeps a single joined row.
                DataTable qyzlDT = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select top 1 t1.*,t2.zprs,ct.name as nqyhy,td.name as TradeName, cst.name as cstRs, ft.name as fromName from Company_Basemeans t1 join invite_info t2 on (t1.pname=t2.qyname) join CompanyType ct on (ct.id=t1.CompanyTypeID) join [TradeTree] td on (t1.TradeID=td.id) join [CompanySizeType] cst on (cst.id=t1.CompanySizeTypeID) join [FromTree] ft on (ft.id=t1.qyfromID) where t1.pname=@pname", new SqlParameter[] { new SqlParameter("@pname", _pname ?? string.Empty) });
                qyzl.DataSource = qyzlDT;
                qyzl.DataBind();

                lxfs.DataSource = qyzlDT;
                lxfs.DataBind();

                zplist.DataSource = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select t1.*,t2.name from invite_info t1 join fromTree t2 on (t1.zpfromid=t2.id) where qyname=@pname", new SqlParameter[] { new SqlParameter("@pname", _pname ?? string.Empty) });
                zplist.DataBind();

            }

        }
    }
}
