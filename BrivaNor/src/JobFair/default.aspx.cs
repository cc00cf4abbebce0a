/*
 * Builds the job fair landing page. On first load it binds a set of ads, links the headline to the
 * next upcoming fair and shows a paged list of fairs. The list uses the Page query value and
 * re-fetches the last page when the requested one is past the end. An empty result shows the
 * no-data panel instead.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace BrivaNor.JobFair
{
    public partial class Default : System.Web.UI.Page
    {
        public string JobsLinksHtml = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.JobFair;
            SubNav2.CurrentNavItem = BrivaNor.JobFair.UC.NavItem.List;
            if (!IsPostBack)
            {
                rp_ads.DataSource = BLL.AD.FastAD.GetAds4Show(new Model.AD.FastAdSearchKey() { AdTypeID = 3 });
                rp_ads.DataBind();

                System.Data.DataTable dt_jobfairs = BLL.JobFari.JobFari.NextJobFairs();
                // Only the first row of NextJobFairs is used. When there is none, the link is
                // blanked and pointed at "#".
                if (dt_jobfairs.Rows.Count > 0)
                {
                    link_news.Text = dt_jobfairs.Rows[0]["title"].ToString();
                    link_news.NavigateUrl = "~/jobfair/details.aspx?id=" + dt_jobfairs.Rows[0]["id"].ToString();
                }
                else
                {
                    link_news.Text = "";
                    link_news.NavigateUrl = "#";
                }

                int pageSize = 10;
                int pageIndex;
                // A missing or non-numeric Page becomes 1.
                if (!int.TryParse(Request.QueryString["Page"], out pageIndex)) pageIndex = 1;

                int totalCount = 0;
                int pageCount = 0;
                System.Data.DataTable dt = BrivaNor.BLL.JobFari.JobFari.List4Show(pageIndex, pageSize, out totalCount, out pageCount);
                // With 23 fairs and pageSize 10, a request for page 5 returns no rows. The code
                // then computes 23/10 = 2, and since 20 < 23, it re-fetches page 3.
                if (dt.Rows.Count == 0 && totalCount > 0)
                {
                    pageIndex = totalCount / pageSize;
                    if (pageIndex * pageSize < totalCount)
                    {
                        pageIndex++;
                    }
                    dt = BrivaNor.BLL.JobFari.JobFari.List4Show(pageIndex, pageSize, out totalCount, out pageCount);
                }
                if (dt.Rows.Count == 0)
                {
                    this.Panel_data.Visible = false;
                    this.Panel_nodata.Visible = true;
                    // Returns before the pager is configured, so Pager1 keeps its existing state.
                    return;
                }
                this.rp_jobfairs.DataSource = dt;
                this.rp_jobfairs.DataBind();

                if (pageCount > 0)
                {
                    this.Pager1.NumTotal = totalCount;
                    // Shows page 1 when a zero or negative Page was requested.
                    this.Pager1.CurrentPage = (pageIndex < 1 ? 1 : pageIndex);
                    this.Pager1.MaxPage = pageCount;
                }
                else { this.Pager1.Visible = false; }
                this.Panel_data.Visible = true;
                this.Panel_nodata.Visible = false;
            }
        }
    }
}
