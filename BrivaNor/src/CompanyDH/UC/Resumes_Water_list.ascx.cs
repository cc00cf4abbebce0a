/*
 * Lists resumes in the detailed "Rich" form, paged from the URL's page and pagesize values, with a
 * default of 10 rows. The search key comes from Resumes.AutoFillResumeSearchKey plus ListType, and
 * a request past the last page is retried on the last page. The result is bound to the repeater,
 * the total label, Pager1 and ListToolbar1's previous and next numbers.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Ctrls;
using BrivaNor.BLL.Person;
using BrivaNor.Model.Person.Resume.Enums;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.Model;

namespace BrivaNor.CompanyDH.UC
{
    public partial class Resumes_Water_list : System.Web.UI.UserControl
    {
        public string ListTitle { get; set; }

        /// <summary>
        /// Assigned by the host and written into the search key, choosing the resume list being
        /// queried.
        /// </summary>
        public ResumeListType ListType
        {
            get;
            set;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                BindResumes();
            }
        }

        void BindResumes()
        {
            int total = 0;
            int maxpage = 0;

            #region 初始化分页相关参数

            //分页参数：页码
            int? pageindex = UrlParam.GetCanNullParam_Int("page", Request, Server);
            //分页参数：每页大小
            int? pagesize = UrlParam.GetCanNullParam_Int("pagesize", Request, Server);
            // Page size below 1 or absent becomes 10, and a missing or non-positive page becomes
            // 1.
            if (!pagesize.HasValue || pagesize.Value < 1)
                pagesize = 10;

            if (!pageindex.HasValue || pageindex.Value < 1)
                pageindex = 1;
       
            #endregion

            ResumeSearchKey key = new ResumeSearchKey();
            key = Resumes.AutoFillResumeSearchKey();

            key.ListType =ListType;

            // Unlike the compact list, this call returns total and maxpage through out parameters.
            var list = Resumes.List4Show_Rich(key, pageindex.Value, pagesize.Value, out total, out maxpage);
            //如果当前爬取的结果为空，说明已经超出这个查询条件的最后一页了，则返回最后一页的结果

            //首先判断当前请求是否合法
            if (list.Count == 0 && total > 0)
            {
                // Last page by ceiling division, e.g. total 25 with pagesize 10 gives 2, 20<25, so
                // page 3, which is then refetched.
                pageindex = total / pagesize.Value;
                if (pageindex * pagesize.Value < total)
                    pageindex++;

                //返回到最后一页
                list = Resumes.List4Show_Rich(key, pageindex.Value, pagesize.Value, out total, out maxpage);
            }

            //输出总数
            l_total.Text = total.ToString();

            //-----------------------------------
            //如果为空
            //-----------------------------------
            if (list.Count == 0)
            {
                // No rows at all hides the data panel and returns before the pager and toolbar are
                // set.
                this.Panel_data.Visible = false;
                this.Panel_nodata.Visible = true;
                return;
            }

            //-----------------------------------
            //绑定
            //-----------------------------------
            rp_Resumes.DataSource = list;
            rp_Resumes.DataBind();

            //-----------------------------------
            //设置分页
            //-----------------------------------
            if (maxpage > 0)
            {
                //到这里，页码参数一定是正常可用的了，也可能为1。
                Pager1.NumTotal = total;
                // Uses the possibly corrected index so the pager matches the rows shown.
                Pager1.CurrentPage = pageindex.Value < 1 ? 1 : pageindex.Value;
                Pager1.MaxPage = maxpage;
            }
            //否则隐藏分页控件
            else
            {
                this.Pager1.Visible = false;
            }

            Panel_data.Visible = true;
            Panel_nodata.Visible = false;

            //设置上下条打
            ListToolbar1.PrePage = pageindex.Value - 1 > 0 ? pageindex.Value - 1 : 1;
            // Clamped so previous never goes below 1 and next never goes past maxpage.
            ListToolbar1.NextPage = pageindex.Value + 1 <= maxpage ? pageindex.Value + 1 : maxpage;
        }
    }
}
