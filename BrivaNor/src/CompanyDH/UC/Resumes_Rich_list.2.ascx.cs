/*
 * Binds one page of rich resume list items on the first request. It reads page and pagesize from
 * the URL, fills a search key from Resumes.AutoFillResumeSearchKey with this control's ListType,
 * and queries Resumes.List4Show_Rich. It then shows either the data panel, with the repeater,
 * pager and toolbar page links, or the no-data panel.
 */
using System;
using System.Collections.Generic;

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
            int totalRows = 0;
            int totalPage = 0;

            #region page & pagesize

            int? page = UrlParam.GetCanNullParam_Int("page", Request, Server);
            int? pagesize = UrlParam.GetCanNullParam_Int("pagesize", Request, Server);

            // A missing, zero or negative pagesize becomes 10, and a missing or non-positive page
            // becomes 1.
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
            search = Resumes.AutoFillResumeSearchKey();
            search.ListType = this.ListType;

            List<ResumeListItemRich> dataList = Resumes.List4Show_Rich(search, page.Value, pagesize.Value, out totalRows, out totalPage);

            // An empty page while rows still exist means the page is past the end, so the last
            // page is reloaded: 25 rows at pagesize 10 gives 25/10 = 2, and 2*10 < 25, so page 3.
            if (dataList.Count == 0 && totalRows > 0)
            {
                page = totalRows / pagesize.Value;
                if (page.Value * pagesize.Value < totalRows)
                {
                    page++;
                }
                dataList = Resumes.List4Show_Rich(search, page.Value, pagesize.Value, out totalRows, out totalPage);
            }

            l_total.Text = totalRows.ToString();

            if (dataList.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                rp_Resumes.DataSource = dataList;
                rp_Resumes.DataBind();

                // With totalPage at 0 the pager is hidden rather than given a zero maximum.
                if (totalPage > 0)
                {
                    Pager1.NumTotal = totalRows;
                    Pager1.CurrentPage = page.Value < 1 ? 1 : page.Value;
                    Pager1.MaxPage = totalPage;
                }
                else
                {
                    Pager1.Visible = false;
                }

                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
                // Clamps the toolbar links to the range 1..totalPage; for example, page 3 of 3
                // gives previous 2 and next 3.
                ListToolbar1.PrePage = page.Value - 1 > 0 ? page.Value - 1 : 1;
                ListToolbar1.NextPage = page.Value + 1 <= totalPage ? page.Value + 1 : totalPage;
            }
        }
    }
}
