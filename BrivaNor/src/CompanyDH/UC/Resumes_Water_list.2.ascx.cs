/*
 * Shows one page of rich résumé items for the search key from Resumes.AutoFillResumeSearchKey,
 * narrowed by the ListType the host sets. The total label, pager and previous/next toolbar are
 * filled from that result. Page and page size come from the query string, and the list binds only
 * on the first request. If the requested page is empty while rows exist, the last page is computed
 * and fetched instead.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Person.Resume.Enums;
using BrivaNor.BLL.Ctrls;
using BrivaNor.BLL.Person;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.Model.Dictionary;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.BLL.Dictionary;
using BrivaNor.ExceptionLog;

namespace BrivaNor.CompanyDH.UC
{
    public partial class Resumes_Water_list : System.Web.UI.UserControl
    {
        public string ListTitle { get; set; }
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
            int totalRows = 0;
            // Both are out values of List4Show_Rich and are overwritten when the last page is
            // fetched again.
            int totalPage = 0;

            #region page & pagesize

            int? page = UrlParam.GetCanNullParam_Int("page", Request, Server);
            int? pagesize = UrlParam.GetCanNullParam_Int("pagesize", Request, Server);

            // Missing or non-positive page size becomes 10, bad page becomes 1.
            if (!pagesize.HasValue || pagesize.Value < 1)
            {
                pagesize = 10;
            }

            if (!page.HasValue || page.Value < 1)
            {
                page = 1;
            }

            #endregion

            ResumeSearchKey search = new ResumeSearchKey();
            // Overwrites the new key; only ListType is set by this control.
            search = Resumes.AutoFillResumeSearchKey();
            search.ListType = this.ListType;

            // Uses the rich item query; the water layout differs only in markup and toolbar.
            List<ResumeListItemRich> dataList = Resumes.List4Show_Rich(search, page.Value, pagesize.Value, out totalRows, out totalPage);

            // Recompute the last page if the request overshoots. E.g. 30 rows, pagesize 10: 30/10
            // = 3, 30 is not < 30, so page 3.
            if (dataList.Count == 0 && totalRows > 0)
            {
                // Fewer rows than one page still lands on page 1: 7 rows at 10 per page gives 7/10
                // = 0, and 0 < 7, so page 1 is fetched.
                page = totalRows / pagesize.Value;
                if (page.Value * pagesize.Value < totalRows)
                {
                    page++;
                }
                dataList = Resumes.List4Show_Rich(search, page.Value, pagesize.Value, out totalRows, out totalPage);
            }

            // The total is written even when no rows come back.
            l_total.Text = totalRows.ToString();

            // This branch runs when totalRows is 0 or when the retry is also empty, and the pager
            // and toolbar are then left unset.
            if (dataList.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                rp_Resumes.DataSource = dataList;
                rp_Resumes.DataBind();

                if (totalPage > 0)
                {
                    Pager1.NumTotal = totalRows;
                    // page is at least 1 by this point, so the guard keeps the value as it is.
                    Pager1.CurrentPage = page.Value < 1 ? 1 : page.Value;
                    Pager1.MaxPage = totalPage;
                }
                else
                {
                    Pager1.Visible = false;
                }

                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
                // Previous clamps at 1, next at totalPage, keeping both links in range.
                ListToolbar1.PrePage = page.Value - 1 > 0 ? page.Value - 1 : 1;
                // On page 4 of 4, previous is 3 and next stays 4.
                ListToolbar1.NextPage = page.Value + 1 <= totalPage ? page.Value + 1 : totalPage;
            }
        }
    }
}
