/*
 * Lists job fairs ten per page on the fair index, along with ads of AdTypeID 3 and a link to the
 * first row returned by NextJobFairs. All binding happens only on the first request, and postbacks
 * leave the controls as they were rendered. Paging follows the Page query value. When the
 * requested page lies past the end, the code falls back to the last page that holds records.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ClassLibrary1;

namespace BrivaNor.JobFair
{
    public class Default : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav1;
        protected UC.SubNav SubNav2;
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
            this.Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.JobFair;
            this.SubNav2.CurrentNavItem = JobFair.UC.NavItem.List;

            if (!this.IsPostBack)
            {
                this.rp_ads.DataSource = BLL.AD.FastAD.GetAds4Show(new Model.AD.FastAdSearchKey { AdTypeID = 3 });
                this.rp_ads.DataBind();

                DataTable dt_news = BLL.JobFari.JobFari.NextJobFairs();
                // With no row, the link gets empty text and a '#' target.
                if(dt_news.Rows.Count>0)
                {
                    this.link_news.Text = dt_news.Rows[0]["title"].ToString();
                    this.link_news.NavigateUrl = "~/jobfair/details.aspx?id=" + dt_news.Rows[0]["id"].ToString();
                }
                else
                {
                    this.link_news.Text = "";
                    this.link_news.NavigateUrl = "#";
                }

                

                int pageSize = 10;
                int pageIndex;
                // A missing or non-numeric Page value means page 1.
                if (!int.TryParse(Request.QueryString["Page"], out pageIndex)) pageIndex = 1;
                int RecordCount = 0;
                int pageCount = 0;

                DataTable dt = BLL.JobFari.JobFari.List4Show(pageIndex, pageSize, ref RecordCount, ref pageCount);
                // With 23 records and size 10: 23/10 = 2, and 2*10 = 20 < 23, so page 3 is fetched
                // instead of the empty page.
                if (dt.Rows.Count == 0 && RecordCount > 0)
                {
                    pageIndex = RecordCount / pageSize;

                    if ((pageIndex * pageSize) < RecordCount) ++pageIndex;

                    dt = BLL.JobFari.JobFari.List4Show(pageIndex, pageSize, ref RecordCount, ref pageCount);
                }

                if (dt.Rows.Count == 0)
                {
                    this.Panel_data.Visible = false;
                    this.Panel_nodata.Visible = true;
                }
                else
                {
                    this.rp_jobfairs.DataSource = dt;
                    this.rp_jobfairs.DataBind();

                    // The pager appears only when the data layer reports at least one page, and
                    // CurrentPage is never set below 1.
                    if (pageCount > 0)
                    {
                        this.Pager1.NumTotal = RecordCount;
                        this.Pager1.CurrentPage = pageIndex < 1 ? 1 : pageIndex;
                        this.Pager1.MaxPage = pageCount;
                    }
                    else
                        this.Pager1.Visible = false;

                    this.Panel_data.Visible = true;
                    this.Panel_nodata.Visible = false;
                }
            }
        }
    }
}
