/*
 * Shows one job fair's header details and a paged list of the companies taking part, with the fair
 * chosen by the jid query value. On first load Page_Load looks up the fair and fills the title,
 * links and top image. It then binds a first page of job fairs to a side list and calls
 * BindCompany for the company list. BindCompany reads Page from the query string, re-queries the
 * last page when the requested one is past the end, and switches between the data and no-data
 * panels. Postbacks skip all binding.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace BrivaNor.JobFair
{
    public partial class Companys : System.Web.UI.Page
    {
        /// <summary>
        /// Set to the fair's title once the fair is found; otherwise it stays empty.
        /// </summary>
        public string JobFairName = "";
        public string JobsLinksHtml = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.JobFair;
            SubNav2.CurrentNavItem = BrivaNor.JobFair.UC.NavItem.List;
            if (!IsPostBack)
            {
                Code.JobFair_Class jf = new Code.JobFair_Class();
                try
                {
                    // A missing jid converts to 0. A non-numeric one throws FormatException, and
                    // the catch below turns that into the same not-found alert and redirect as an
                    // unknown id.
                    jf.GetModel(Convert.ToInt32(Request.QueryString["jid"]));
                    if (jf == null || jf.title == null)
                    {
                        BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("招聘会不存在！", "/JobFair");
                    }
                    else
                    {
                        this.JobFairName = jf.title;
                        this.l_Title.Text = jf.title;

                        link_company.NavigateUrl = "~/JobFair/companys.aspx?jid=" + jf.id;
                        link_download.NavigateUrl = "~/jobFair/upfiles/doc/" + jf.yqh;
                        link_map.NavigateUrl = "~/jobFair/upfiles/map/" + jf.zhPic;
                        // When no top picture is stored, the image is hidden rather than pointed
                        // at the bare folder.
                        if (string.IsNullOrEmpty(jf.topPic))
                        {
                            TopImage.Visible = false;
                        }
                        else
                        {
                            this.TopImage.ImageUrl = "~/jobFair/upfiles/topPic/" + jf.topPic;
                        }
                        this.Title = jf.title;
                    }
                }
                catch (Exception)
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("招聘会不存在！", "/JobFair");
                }

                // The side list always shows page 1 with 10 fairs, whatever Page value BindCompany
                // uses.
                int pageSize = 10;
                int pageIndex = 1;
                int totalCount = 0;
                int pageCount = 0;
                System.Data.DataTable dt = BrivaNor.BLL.JobFari.JobFari.List4Show(pageIndex, pageSize, out totalCount, out pageCount);
                this.rp_jobfairs.DataSource = dt;
                this.rp_jobfairs.DataBind();

                this.BindCompany();
            }
        }

        private void BindCompany()
        {
            int jobfairid = Convert.ToInt32(Request.QueryString["jid"]);
            int pageSize = 20;
            int pageIndex;
            // A missing or non-numeric Page falls back to 1; zero or negative values are passed to
            // the query as they are.
            if (!int.TryParse(Request.QueryString["Page"], out pageIndex)) pageIndex = 1;
            int totalCount = 0;
            int pageCount = 0;
            System.Data.DataTable dt = BrivaNor.BLL.JobFari.JobFari.ListCompany4Show(jobfairid, pageIndex, pageSize, out totalCount, out pageCount);

            // A page past the end returns no rows while totalCount is still positive, so the last
            // page is found by ceiling division. For example, totalCount 45 and pageSize 20 give
            // 45/20 = 2, and since 2*20 = 40 < 45, page 3 is fetched.
            if (dt.Rows.Count == 0 && totalCount > 0)
            {
                pageIndex = totalCount / pageSize;
                if (pageIndex * pageSize < totalCount)
                {
                    pageIndex++;
                }
                dt = BrivaNor.BLL.JobFari.JobFari.ListCompany4Show(jobfairid, pageIndex, pageSize, out totalCount, out pageCount);
            }
            // Reached only when the fair has no companies at all; returning here leaves Pager1
            // untouched.
            if (dt.Rows.Count == 0)
            {
                this.Panel_data.Visible = false;
                this.Panel_nodata.Visible = true;
                return;
            }
            this.rp_companys.DataSource = dt;
            this.rp_companys.DataBind();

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
