/*
 * Mobile job search page with seven DropDownList4Search filters. On the first request only, each
 * filter is filled from its own DictionaryType: education, Jobxz, salary type, publish date, job
 * tree, trade and city.
 */
namespace BrivaNor.M.PersonDH
{
    using System;
    using System.Web.UI;
    using BrivaNor.BLL.Admin;
    using BrivaNor.Model.Dictionary.Enums;
    using BrivaNor.M.PersonDH.UC;
    using BrivaNor.M.UC.Ctrls;
    using BrivaNor.BLL.Common;
    using BrivaNor.Model.Company.Post.Enums;
    using BrivaNor.ascx;
    using BrivaNor.BLL.Company;
    using BrivaNor.Code.Page;
    using BrivaNor.Model.Company.Account.Enums;
    using BrivaNor.BLL.Person;
    using Pagination;
    using BrivaNor.BLL.CommonFunction.Function;
    using BrivaNor.Code;
    using BrivaNor.BLL.Common.Search.Repository;

    public class Search : System.Web.UI.Page
    {
        protected BrivaNor.M.UC.Ctrls.DropDownList4Search DDL_JobTree;
        protected BrivaNor.M.UC.Ctrls.DropDownList4Search DDL_City;
        protected BrivaNor.M.UC.Ctrls.DropDownList4Search DDL_JobType;
        protected BrivaNor.M.UC.Ctrls.DropDownList4Search DDL_PublishDate;
        protected BrivaNor.M.UC.Ctrls.DropDownList4Search DDL_TradeTree;
        protected BrivaNor.M.UC.Ctrls.DropDownList4Search DDL_Salary;
        protected BrivaNor.M.UC.Ctrls.DropDownList4Search DDL_Edu;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Runs only on the first request; postbacks do not refill the filters here.
                IntSearchCtrls();
            }
        }
        /// <summary>
        /// Pairs each filter with exactly one DictionaryType through IntItems. A new filter needs
        /// both its field above and its own call here, or it stays unfilled.
        /// </summary>
        private void IntSearchCtrls()
        {
            DDL_Edu.IntItems(DictionaryType.Edu);
            DDL_JobType.IntItems(DictionaryType.Jobxz);
            DDL_Salary.IntItems(DictionaryType.SalaryType);

            // The publish date filter takes its items from the dictionary like the others, not
            // from values computed in this page.
            DDL_PublishDate.IntItems(DictionaryType.PublishDate);

            DDL_JobTree.IntItems(DictionaryType.Job);
            DDL_TradeTree.IntItems(DictionaryType.Trade);
            DDL_City.IntItems(DictionaryType.City);
        }
    }
}
