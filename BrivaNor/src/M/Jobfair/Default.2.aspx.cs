/*
 * Shows the list of job fairs, 10 per page. On first load BindJobfairs takes the page number from
 * the Page query value and fetches that page through JobFari.List4Show. If the requested page lies
 * past the end, it falls back to the last page. It then binds the repeater and pager, or shows the
 * no-data panel.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.BLL.JobFari;

namespace BrivaNor.M.Jobfair
{

    /// <summary>
    /// 招聘会列表
    /// </summary>
    public partial class Default : System.Web.UI.Page
    {
        public string ClassName = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                BindJobfairs();
            }
        }

        /// <summary>
        /// 绑定招聘会列表数据
        /// </summary>
        private void BindJobfairs()
        {
            int icount = 10; //一页显示的条数
            // An absent or empty Page gives 1, and a non-numeric one makes int.Parse throw.
            int page = int.Parse(string.IsNullOrEmpty(Request.QueryString["Page"]) ? "1" : Request.QueryString["Page"]);
            int ItemCount = 0;
            int PageCount = 0;
            DataTable dt = JobFari.List4Show(page, icount, out ItemCount, out PageCount);
            if (dt.Rows.Count == 0 && ItemCount > 0)
            {
                // Ceiling division gives the last page: 25 items at 10 per page give 2, then 20 <
                // 25 raises it to 3.
                page = (int)ItemCount / icount;
                if (page * icount < ItemCount)
                    page++;
                dt = JobFari.List4Show(page, icount, out ItemCount, out PageCount);
            }

            if (dt.Rows.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                rp_jobfairs.DataSource = dt;
                rp_jobfairs.DataBind();
                // A page count of 0 hides the pager while the rows still show.
                if (PageCount > 0)
                {
                    Pager1.NumTotal = ItemCount;
                    // The pager never shows a page below 1, though 0 or a negative Page went to
                    // List4Show as given.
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
