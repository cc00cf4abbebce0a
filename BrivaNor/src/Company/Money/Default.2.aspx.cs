/*
 * Shows the logged-in company's remaining amount and a paged list of its money records. Page_Load
 * checks the login, highlights Money in the navigation and binds only on the first request.
 * BindCtrls reads the username once and uses it both for the balance label and for the SearchKey.
 * It then pages the list ten at a time. When the requested page is beyond the data, it queries the
 * last page again, and it switches between the data and no-data panels.
 */
using System.Collections.Generic;
using BrivaNor.Model.Company.Money.Enums;
using BrivaNor.Model.Company.Money.Model;

namespace BrivaNor.Company.Money
{
    public class Default : System.Web.UI.Page
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;
        protected global::BrivaNor.Company.Recruitment.Menu Menu1;
        protected global::System.Web.UI.WebControls.Label l_RemainAmount;
        protected global::System.Web.UI.WebControls.Panel Panel_data;
        protected global::System.Web.UI.WebControls.GridView ItemList;
        protected global::BrivaNor.BLL.Ctrls.Pager Pager1;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata;
        
        protected void Page_Load(object sender, System.EventArgs e)
        {
            BrivaNor.BLL.Company.Account.CheckLogin();
            this.Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Money;
            if (!this.Page.IsPostBack)
            {
                this.BindCtrls();
            }
        }

        /// <summary>
        /// 呈现数据绑定控件
        /// </summary>
        private void BindCtrls()
        {
            // Read once and reused, so the balance and the list belong to the same account.
            string compamyPName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();

            // Set before the list query, so the balance appears even when the list below turns out
            // empty.
            l_RemainAmount.Text = BrivaNor.BLL.Company.Money.GetRemainAmount(compamyPName).ToString();

            ///填充相关数据
            int totalcount = 0;
            int totalPage = 0;
            int? currentPage = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
            int pageSize = 10;
            if (!currentPage.HasValue || currentPage.Value < 1) { currentPage = 1; }
            SearchKey searchM = new SearchKey();
            // IsAddMoney is left at SearchKey's default here, whereas Add sets it to true and Cost
            // to false.
            searchM.CompanyPName = compamyPName;
            //获取数据
            List<MoneyListItem> items = BrivaNor.BLL.Company.Money.List4Show(searchM, currentPage.Value, pageSize, out totalcount, out totalPage);
            if (items.Count == 0 && totalcount > 0) //没有数据，当前页码不是第一页
            {
                // Ceiling of totalcount / pageSize gives the last page. With 15 records, 15 / 10 =
                // 1 and 10 < 15, so page 2.
                currentPage = totalcount / pageSize;
                if (currentPage * pageSize < totalcount) { currentPage = currentPage + 1; }
                items = BrivaNor.BLL.Company.Money.List4Show(searchM, currentPage.Value, pageSize, out totalcount, out totalPage);
            }
            if (items.Count == 0) //没有数据
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else //有数据
            {
                ItemList.DataSource = items;
                ItemList.DataBind();
                //分页呈现
                if (totalPage > 0)
                {
                    Pager1.NumTotal = totalcount;
                    // currentPage is already at least 1 by now, so the pager never receives a page
                    // below 1.
                    Pager1.CurrentPage = currentPage.Value < 1 ? 1 : currentPage.Value;
                    Pager1.MaxPage = totalPage;
                }
                else
                {
                    Pager1.Visible = false;
                }
                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
            }
        }

        /// <summary>
        /// 行指令事件呈现
        /// </summary>
        protected void ItemList_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
        }
    }
}
