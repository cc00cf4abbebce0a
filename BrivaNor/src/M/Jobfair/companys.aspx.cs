/*
 * Lists the companies registered for one job fair, twenty per page; the fair comes from the jid
 * query string and the page from Page. An empty page while records exist triggers a second query
 * for the last page. The data or no-data panel and the pager are then set from the result.
 */
namespace BrivaNor.M.Jobfair
{
    using BrivaNor.BLL.CommonFunction.WebPage;
    using BrivaNor.BLL.Ctrls;
    using BrivaNor.BLL.JobFari;
    using System;
    using System.Data;
    using System.Web.UI.WebControls;

    public class Companys : System.Web.UI.Page
    {
        protected Panel Panel_data;
        protected Repeater rp_companys;
        protected Panel Panel_nodata;
        protected MobilePager Pager1;

        public string ClassName = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                this.BindCompany();
            }
        }

        private void BindCompany()
        {
            // A missing jid converts to 0 and is passed on as the fair id.
            int jobFairID = Convert.ToInt32(base.Request.QueryString["jid"]); 
            int num = 20;
            int index = int.Parse(string.IsNullOrEmpty(base.Request.QueryString["Page"]) ? "1" : base.Request.QueryString["Page"]);
            int pageCount = 0;
            int maxPage = 0;
            DataTable table = JobFari.ListCompany4Show(jobFairID, index, num, out pageCount, out maxPage);
            if ((table.Rows.Count == 0) && (pageCount > 0))
            {
                // Ceiling division gives the last page: 45 records at 20 per page gives 45/20 = 2,
                // and 40 < 45 bumps it to 3.
                index = pageCount / num;
                if ((index * num) < pageCount)
                {
                    index++;
                }
                table = JobFari.ListCompany4Show(jobFairID, index, num, out pageCount, out maxPage);
            }
            if (table.Rows.Count == 0)
            {
                this.Panel_data.Visible = false;
                this.Panel_nodata.Visible = true;
                return;
            }
            this.rp_companys.DataSource = table;
            this.rp_companys.DataBind();
            if (maxPage > 0)
            {
                this.Pager1.NumTotal = pageCount;
                this.Pager1.CurrentPage = (index < 1) ? 1 : index;
                this.Pager1.MaxPage = maxPage;
            }
            else
            {
                this.Pager1.Visible = false;
            }
            this.Panel_data.Visible = true;
            this.Panel_nodata.Visible = false;
        }
    }
}
