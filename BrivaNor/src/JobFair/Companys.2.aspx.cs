/*
 * Shows one job fair, picked by the jid query value, with its title, links to its invitation
 * document, floor map and company list, and an optional top banner. It also shows a fixed first
 * page of ten fairs and a paged list of this fair's companies. Page_Load fills the fair details
 * and the side list only on the first request, then calls BindCompany, which reads jid again along
 * with the Page query value. When the fair is missing or jid can't be read, the code calls
 * JsWindows with a message and the /JobFair path, but both lists below are still bound.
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
    public class Companys : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav1;
        protected UC.SubNav SubNav2;
        protected Image TopImage;
        protected HyperLink link_download;
        protected HyperLink link_map;
        protected HyperLink link_company;
        protected Label l_Title;
        protected Panel Panel_data;
        protected Repeater rp_companys;
        protected Panel Panel_nodata;
        protected BrivaNor.BLL.Ctrls.Pager Pager1;
        protected Repeater rp_jobfairs;
        protected BrivaNor.News.UC.TopNews TopNews1;
        /// <summary>
        /// Holds the fair title once it is loaded and stays empty when the fair is not found.
        /// </summary>
        public string JobFairName = "";
        public string JobsLinksHtml = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.JobFair;
            this.SubNav2.CurrentNavItem = JobFair.UC.NavItem.List;

            if (!IsPostBack)
            {
                Code.JobFair_Class bll = new Code.JobFair_Class();

                try
                {
                    // Convert.ToInt32 gives 0 when jid is absent and throws FormatException for
                    // non-numeric text. The catch below answers that exception with the same
                    // message as an empty title.
                    bll.GetModel(Convert.ToInt32(Request.QueryString["jid"]));

                    // An empty title is how this code tells that no fair was loaded into bll.
                    if (bll == null || string.IsNullOrEmpty(bll.title))
                    {
                        BLL.CommonFunction.WebPage.Js.JsWindows("招聘会不存在！", "/JobFair");
                    }
                    else
                    {
                        JobFairName = bll.title;
                        this.l_Title.Text = bll.title;
                        this.link_company.NavigateUrl = "~/JobFair/companys.aspx?jid=" + bll.id;
                        this.link_download.NavigateUrl = "~/jobFair/upfiles/doc/" + bll.yqh;
                        this.link_map.NavigateUrl = "~/jobFair/upfiles/map/" + bll.zhPic;
                        if (string.IsNullOrEmpty(bll.topPic))
                            this.TopImage.Visible = false;
                        else
                            this.TopImage.ImageUrl = "~/jobFair/upfiles/topPic/" + bll.topPic;

                        this.Title = bll.title;
                    }
                }
                catch (Exception ex)
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows("招聘会不存在！", "/JobFair");
                }



                // The side list always shows page 1 with ten fairs. The counts returned by
                // reference are not used afterwards.
                int pageSize = 10;
                int pageIndex = 1;
                int RecordCount = 0;
                int pageCount = 0;

                DataTable dt = BLL.JobFari.JobFari.List4Show(pageIndex, pageSize, ref RecordCount, ref pageCount);
                this.rp_jobfairs.DataSource = dt;
                this.rp_jobfairs.DataBind();

                BindCompany();
            }
        }

        private void BindCompany()
        {
            // A missing jid becomes 0, and non-numeric text throws FormatException.
            int jid = Convert.ToInt32(Request.QueryString["jid"]);
            int pageSize = 20;
            int pageIndex;
            // Page falls back to 1 when it is absent or not a whole number. Zero or negative
            // values pass through unchanged.
            if (!int.TryParse(Request.QueryString["Page"], out pageIndex)) pageIndex = 1;
            int RecordCount = 0;
            int pageCount = 0;

            DataTable dt = BLL.JobFari.JobFari.ListCompany4Show(jid, pageIndex, pageSize, ref RecordCount, ref pageCount);
            // An empty page while records still exist means the requested page is past the end, so
            // the last page is worked out and fetched. With 45 records and size 20: 45/20 = 2, and
            // 2*20 = 40 < 45, so page 3 is loaded.
            if (dt.Rows.Count == 0 && RecordCount > 0)
            {
                pageIndex = RecordCount / pageSize;
                if ((pageIndex * pageSize) < RecordCount) ++pageIndex;

                dt = BLL.JobFari.JobFari.ListCompany4Show(jid, pageIndex, pageSize, ref RecordCount, ref pageCount);
            }

            if (dt.Rows.Count == 0)
            {
                this.Panel_data.Visible = false;
                this.Panel_nodata.Visible = true;
            }
            else
            {
                this.rp_companys.DataSource = dt;
                this.rp_companys.DataBind();

                // A zero page count hides the pager. CurrentPage is clamped to at least 1 because
                // a Page value of 0 or less can reach this point.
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
