/*
 * Lists resumes in IsVald status, filtered by top-level job category and salary band, and paged
 * through the query string. On the first request it binds the two filter repeaters from
 * dictionaries and calls BindResumes. BindResumes reads page, pagesize, salary and job, stores the
 * chosen filters in properties, and fetches one page. The job_p and salary_p properties give the
 * markup query-string prefixes, so a new filter link keeps the other filter already chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.Hunter
{
    public partial class Resumes : System.Web.UI.Page
    {
        /// <summary>
        /// Filled by BindResumes, with 0 meaning no filter. The link prefixes below read these
        /// values, so BindResumes must run before the markup renders.
        /// </summary>
        public int JobTreeID { get; set; }
        public int Salary { get; set; }

        /// <summary>
        /// Prefix that keeps the current salary: Salary 3 gives "?salary=3&amp;", and 0 gives "?".
        /// A following parameter can then always be appended directly.
        /// </summary>
        public string job_p
        {
            get
            {
                string str = "";
                if (Salary > 0)
                {
                    str = "?salary=" + Salary.ToString() + "&";
                }
                else
                {
                    str = "?";
                }
                return str;
            }
        }
        /// <summary>
        /// Prefix that keeps the current job category: JobTreeID 9 gives "?job=9&amp;", and 0 or
        /// less gives "?".
        /// </summary>
        public string salary_p
        {
            get
            {
                string str = "";
                if (JobTreeID > 0)
                {
                    str = "?job=" + JobTreeID.ToString() + "&";
                }
                else
                {
                    str = "?";
                }
                return str;
            }
        }
         protected void Page_Load(object sender, EventArgs e)
        {
            this.Nav.CurrentNavItem = BrivaNor.UC.Common.NavItem.Hunter;
            SubNav.CurrentNavItem = BrivaNor.Hunter.UC.NavItem.Resumes;
            if (!Page.IsPostBack)
            {
                // Only job tree entries whose PID is the string "0", the root categories, become
                // filter options.
                rp_Filter_JobTree.DataSource = BrivaNor.BLL.Dictionary.DBDictionary.GetDicData(BrivaNor.Model.Dictionary.Enums.DictionaryType.JobTree).Where(x => x.PID == "0").ToList(); ;
                rp_Filter_JobTree.DataBind();
                rp_Filter_Salary.DataSource = BrivaNor.BLL.Dictionary.DBDictionary.GetDicData(BrivaNor.Model.Dictionary.Enums.DictionaryType.HunterSalary);
                rp_Filter_Salary.DataBind();
                BindResumes();
            }
        }
        /// <summary>
        /// 绑定简历信息
        /// </summary>
        private void BindResumes()
        {
            int recordCount = 0;
            int maxPage = 0;
            int? page_temp = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", this.Request, this.Server);
            int? pageSize_temp = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("pagesize", this.Request, this.Server);
            // Page size defaults to 20 and page to 1 when the value is missing or below 1.
            if (!pageSize_temp.HasValue || pageSize_temp.Value < 1) pageSize_temp = 20;
            if (!page_temp.HasValue || page_temp.Value < 1)
            {
                page_temp = 1;
            }
            BrivaNor.Model.Hunter.Model.ResumeSearchkey search = new Model.Hunter.Model.ResumeSearchkey();
            search.SalaryTypeID = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("salary", this.Request, this.Server);
            search.JobTreeID = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("job", this.Request, this.Server);
            // Every search from this page is limited to IsVald resumes, whatever the query string
            // says.
            search.Status = Model.Hunter.Enums.ResumeStatus.IsVald;
            // The filter values are copied to the properties, with 0 standing for no filter, for
            // the link prefixes.
            if (search.SalaryTypeID != null)
            {
                Salary = (int)search.SalaryTypeID;
            }
            else
            {
                Salary = 0;
            }
            if (search.JobTreeID != null)
            {
                JobTreeID = (int)search.JobTreeID;
            }
            else
            {
                JobTreeID = 0;
            }
            List<BrivaNor.Model.Hunter.Model.ResumeListItem> _resumes = BLL.Hunter.Resumes.List(search, page_temp.Value,pageSize_temp.Value, ref recordCount, ref maxPage);
            //如果加载简历信息记录为空并且
            if (_resumes.Count == 0 && recordCount > 0)
            {
                page_temp = recordCount / pageSize_temp.Value;
                if (page_temp * pageSize_temp < recordCount)
                {
                    page_temp = page_temp + 1;
                }
                _resumes = BLL.Hunter.Resumes.List(search, page_temp.Value, pageSize_temp.Value, ref recordCount, ref maxPage);
            }
            // An empty result shows the no-data panel and hides the data panel.
            if (_resumes.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {              
                Repeater_resums.DataSource =_resumes;
                Repeater_resums.DataBind();

                // The pager is configured only when maxPage is positive; otherwise it is hidden.
                if (maxPage > 0)
                {
                    Pager1.NumTotal = recordCount;
                    Pager1.CurrentPage = page_temp.Value < 1 ? 1 : page_temp.Value;
                    Pager1.MaxPage = maxPage;
                }
                else
                {
                    Pager1.Visible = false;
                }
                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
            }

        }
     }
}
