/*
 * Follows the same flow as the rich list, but with mini items and a default page size of 30. On
 * the first request it reads page and pagesize from the URL, builds the search key from
 * Resumes.AutoFillResumeSearchKey and this control's ListType, queries Resumes.List4Show_Mini, and
 * shows the data or no-data panel. Latest sets ListType before adding this control, because
 * binding happens in this Page_Load.
 */
using System;
using System.Collections.Generic;

using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Person.Resume.Enums;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.BLL.Ctrls;
using BrivaNor.BLL.Person;
using BrivaNor.Model.Dictionary;
using BrivaNor.BLL.Dictionary;
using BrivaNor.ExceptionLog;

namespace BrivaNor.CompanyDH.UC
{
    public partial class Resumes_Simple_list : System.Web.UI.UserControl
    {
        public ResumeListType ListType { get; set; }
        public string ListTitle { get; set; }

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

            // An absent value or one under 1 falls back to pagesize 30 and page 1.
            if (!pagesize.HasValue || pagesize.Value < 1)
            {
                pagesize = 30;
            }

            if (!page.HasValue || page.Value < 1)
            {
                page = 1;
            }

            #endregion

            ResumeSearchKey search = new ResumeSearchKey();
            search = Resumes.AutoFillResumeSearchKey();
            search.ListType = this.ListType;

            List<Model.Person.Resume.Model.ResumeListItemMini> dataList = Resumes.List4Show_Mini(search, page.Value, pagesize.Value, out totalRows, out totalPage);

            // Page past the end: jump to the last page. E.g. 65 rows, pagesize 30: 65/30 = 2, 2*30
            // < 65, so page 3.
            if (dataList.Count == 0 && totalRows > 0)
            {
                page = totalRows / pagesize.Value;
                if (page.Value * pagesize.Value < totalRows)
                {
                    page++;
                }
                dataList = Resumes.List4Show_Mini(search, page.Value, pagesize.Value, out totalRows, out totalPage);
            }

            // l_total shows totalRows from the most recent query, which is the retry when the jump
            // to the last page ran.
            l_total.Text = totalRows.ToString();

            // With no rows at all, even after the jump, only the no-data panel shows and the
            // toolbar's page numbers keep their default of 1.
            if (dataList.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                rp_Resumes.DataSource = dataList;
                rp_Resumes.DataBind();

                // A zero page count hides the pager.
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
                // Previous never drops below 1 and next never exceeds totalPage: on page 1 of 4,
                // previous is 1 and next is 2.
                ListToolbar1.PrePage = page.Value - 1 > 0 ? page.Value - 1 : 1;
                ListToolbar1.NextPage = page.Value + 1 <= totalPage ? page.Value + 1 : totalPage;
            }
        }
    }
}
