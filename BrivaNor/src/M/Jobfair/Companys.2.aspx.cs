/*
 * Lists the companies taking part in one job fair, 20 per page. On first load BindCompany reads
 * the fair id from jid and the page number from Page, then gets that page from
 * JobFari.ListCompany4Show. If the requested page is past the end, it asks again for the last
 * page. It then shows either the repeater with its pager or the no-data panel.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.Code;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.BLL.JobFari;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.JobFair.Model;

namespace BrivaNor.M.Jobfair
{
    public partial class Companys : System.Web.UI.Page
    {
        public string ClassName = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                BindCompany();
            }
        }

        private void BindCompany()
        {
            // A missing jid gives 0 through Convert.ToInt32, and a non-numeric one throws.
            int id = Convert.ToInt32(Request.QueryString["jid"]);
            int icount = 20; //一页显示的条数
            // An absent or empty Page gives 1, and a non-numeric value makes int.Parse throw.
            int page = int.Parse(string.IsNullOrEmpty(Request.QueryString["Page"]) ? "1" : Request.QueryString["Page"]);
            int ItemCount = 0;
            int PageCount = 0;

            DataTable dt = JobFari.ListCompany4Show(id, page, icount, out ItemCount, out PageCount);

            if (dt.Rows.Count == 0 && ItemCount > 0)
            {
                // The requested page is past the end, so jump to the last page, the ceiling of
                // ItemCount / icount: for 45 items, 45 / 20 = 2, and 2 * 20 = 40 < 45 raises it to
                // 3.
                page = (int)ItemCount / icount;
                if (page * icount < ItemCount)
                    page++;
                dt = JobFari.ListCompany4Show(id, page, icount, out ItemCount, out PageCount);
            }

            if (dt.Rows.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                rp_companys.DataSource = dt;
                rp_companys.DataBind();
                if (PageCount > 0)
                {
                    Pager1.NumTotal = ItemCount;
                    // The pager is shown page 1 at the least, though ListCompany4Show received the
                    // page number as given.
                    Pager1.CurrentPage = page < 1 ? 1 : page;
                    Pager1.MaxPage = PageCount;
                }
                else
                    this.Pager1.Visible = false;
                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
            }
        }
    }
}
