/*
 * Builds the job fair list page: on the first load it binds ads of type 3, links the next upcoming
 * job fair, and shows one page of ten job fairs with a pager, or a no-data panel. The page number
 * comes from the Page query value and is pulled back to the last real page when it lies past the
 * end.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using BrivaNor.BLL.AD;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.BLL.JobFari;
using BrivaNor.Model.AD;

namespace BrivaNor.JobFair
{
    public class netJob : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav1;
        protected BrivaNor.JobFair.UC.SubNav SubNav2;
        protected BrivaNor.UC.Account.SideLogin SideLogin1;
        protected BrivaNor.News.UC.TopNews TopNews1;
        protected HyperLink link_news;
        protected Repeater rp_ads;
        protected Panel Panel_data;
        protected Repeater rp_jobfairs;
        protected Panel Panel_nodata;
        protected BrivaNor.BLL.Ctrls.Pager Pager1;

        public string JobsLinksHtml = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // These two lines sit outside the IsPostBack branch, so they run on postbacks too.
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.JobFair;
            SubNav2.CurrentNavItem = UC.NavItem.List;
            if (!IsPostBack)
            {
                //动态广告
                rp_ads.DataSource = FastAD.GetAds4Show(new FastAdSearchKey() { AdTypeID = 3 });
                rp_ads.DataBind(); 
                DataTable dt = new DataTable();
                dt = JobFari.NextJobFairs();
                // With no upcoming fair the link shows no text and points to "#".
                if (dt.Rows.Count > 0)
                {
                    link_news.Text = dt.Rows[0]["title"].ToString();
                    link_news.NavigateUrl = "~/jobfair/details.aspx?id=" + dt.Rows[0]["id"].ToString();
                }
                else
                {
                    link_news.Text = "";
                    link_news.NavigateUrl = "#";
                }
                int PageSize = 10;
                int CurrentPage;
                // A missing or non-numeric Page value falls back to page 1.
                if (!int.TryParse(Request.QueryString["Page"], out CurrentPage)) CurrentPage = 1;
                int totalCount = 0;
                int totalPages = 0;
                //招聘会列表
                DataTable dt1 = JobFari.List4Show(CurrentPage, PageSize, out totalCount, out totalPages);
                // A page past the end returns no rows while totalCount is positive; the last page
                // is then totalCount / PageSize rounded up. Example: 25 rows gives 25/10 = 2, and
                // 20 < 25 makes it page 3; 20 rows gives 2, and 20 < 20 fails, so it stays 2.
                if (dt1.Rows.Count == 0 && totalCount>0)
                {
                    CurrentPage = totalCount / PageSize;
                    
                    if (CurrentPage * PageSize < totalCount)
                    {
                        CurrentPage++;
                    
                    }
                    dt1 = JobFari.List4Show(CurrentPage, PageSize, out totalCount, out totalPages);
                }
                if (dt1.Rows.Count == 0)
                {
                    Panel_data.Visible = false;
                    Panel_nodata.Visible = true;
                }
                else
                {
                    rp_jobfairs.DataSource = dt1;
                    rp_jobfairs.DataBind();
                    int totalpages = totalPages;
                    if (totalpages > 0)
                    {
                        Pager1.NumTotal = totalCount;
                        // A page of 0 or below from the query is shown to the pager as page 1.
                        Pager1.CurrentPage = CurrentPage<1?1:CurrentPage;
                        Pager1.MaxPage = totalpages;
                    }
                    else
                    {
                        // A totalPages of 0 hides the pager while the rows still show.
                        Pager1.Visible = false;
                    }
                    Panel_data.Visible = true;
                    Panel_nodata.Visible = false;
                }
            }
        }
    }
}
