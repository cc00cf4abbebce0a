/*
 * Lists job fairs ten per page on the mobile site, reading the page number from the Page query
 * string, and only on the first load. If the requested page comes back empty while records exist,
 * it works out the last page and queries again. It then shows either the data panel or the no-data
 * panel and either sets up or hides the pager.
 */
namespace BrivaNor.M.Jobfair
{
    using BrivaNor.BLL.CommonFunction.WebPage;
    using BrivaNor.BLL.Ctrls;
    using BrivaNor.BLL.JobFari;
    using System;
    using System.Data;
    using System.Web.UI.WebControls;

    public class Default : System.Web.UI.Page
    {
        protected Panel Panel_data;
        protected Repeater rp_jobfairs;
        protected Panel Panel_nodata;
        protected MobilePager Pager1;

        public string ClassName = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                this.BindJobfairs();
            }
        }

        private void BindJobfairs()
        {
            int num = 10;
            int index = int.Parse(string.IsNullOrEmpty(base.Request.QueryString["Page"]) ? "1" : base.Request.QueryString["Page"]);
            int pageCount = 0;
            int maxPage = 0;
            DataTable table = JobFari.List4Show(index, num, out pageCount, out maxPage);
            if ((table.Rows.Count == 0) && (pageCount > 0))
            {
                // Ceiling division gives the last page: with 23 records at 10 per page, 23/10 is
                // 2, and 2*10 < 23, so index becomes 3.
                index = pageCount / num;
                if ((index * num) < pageCount)
                {
                    index++;
                }
                table = JobFari.List4Show(index, num, out pageCount, out maxPage);
            }
            if (table.Rows.Count == 0)
            {
                this.Panel_data.Visible = false;
                this.Panel_nodata.Visible = true;
                return;
            }
            this.rp_jobfairs.DataSource = table;
            this.rp_jobfairs.DataBind();
            // A maxPage of zero or less hides the pager; otherwise CurrentPage is clamped to at
            // least 1.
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
