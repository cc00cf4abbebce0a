/*
 * Shows one page of rich résumé items for the current search, then sets the total count, the pager
 * and the previous/next toolbar from that page's results. The page number and page size come from
 * the query string. The search key is filled by Resumes.AutoFillResumeSearchKey and then narrowed
 * by ListType. The list is built only on the first request.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.Company;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.Model.Person.Resume.Enums;

namespace BrivaNor.CompanyDH.UC
{
    public partial class Resumes_Rich_list : System.Web.UI.UserControl
    {
        public string ListTitle { get; set; }

        public bool ShowRealPicture { get; set; }

        public ResumeListType ListType { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                BindResumes();
            }
        }

        private void BindResumes()
        {
            int intNumTotal = 0;
            int intMaxPage = 0;
            // A missing or non-positive page size defaults to 10, and a missing or non-positive
            // page number becomes 1.
            int? PageCurrent = UrlParam.GetCanNullParam_Int("page", Request, Server);
            int? PageSize = UrlParam.GetCanNullParam_Int("pagesize", Request, Server);
            if (!PageSize.HasValue || PageSize.Value < 1)
                PageSize = 10;
            if (!PageCurrent.HasValue || PageCurrent.Value < 1)
                PageCurrent = 1;
            ResumeSearchKey _rsKey = new ResumeSearchKey();
            _rsKey = Resumes.AutoFillResumeSearchKey();
            // The ListType set by the host page overrides whatever the auto-filled key carried.
            _rsKey.ListType = this.ListType;
            List<ResumeListItemRich> rList = Resumes.List4Show_Rich(_rsKey, PageCurrent.Value, PageSize.Value, out intNumTotal, out intMaxPage);
            // A page number past the end returns an empty list even though the total is still
            // positive. The last page is then worked out by ceiling division and fetched again.
            // Example: with 23 results and size 10, 23/10 = 2, and 2*10 < 23, so page 3 is
            // fetched.
            if (rList.Count == 0 && intNumTotal > 0)
            {
                PageCurrent = intNumTotal / PageSize.Value;
                if (PageCurrent * PageSize < intNumTotal) PageCurrent += 1;
                rList = Resumes.List4Show_Rich(_rsKey, PageCurrent.Value, PageSize.Value, out intNumTotal, out intMaxPage);
            }

            l_total.Text = intNumTotal.ToString();

            // With no rows, the empty panel is shown and the method returns before the pager and
            // toolbar are set.
            if (rList.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
                return;
            }
            rp_Resumes.DataSource = rList;
            rp_Resumes.DataBind();
            int iMaxPage = intMaxPage;
            // The pager is filled only when the query reports at least one page; otherwise it is
            // hidden.
            if (iMaxPage > 0)
            {
                Pager1.NumTotal = intNumTotal;
                Pager1.CurrentPage = PageCurrent.Value < 1 ? 1 : PageCurrent.Value;
                Pager1.MaxPage = iMaxPage;
            }
            else
            {
                Pager1.Visible = false;
            }
            Panel_data.Visible = true;
            Panel_nodata.Visible = false;
            // Previous and next are clamped to 1 and intMaxPage. On page 3 of 3, previous is 2 and
            // next stays 3.
            ListToolbar1.PrePage = PageCurrent.Value - 1 > 0 ? PageCurrent.Value - 1 : 1;
            ListToolbar1.NextPage = PageCurrent.Value + 1 <= intMaxPage ? PageCurrent.Value + 1 : intMaxPage;
        }
    }
}
