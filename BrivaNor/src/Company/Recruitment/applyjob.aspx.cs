/*
 * Shows the logged-in company a paged list of applications that persons sent to it, optionally
 * filtered by a status number from the "s" query parameter, and lets it delete entries. BindCtrls
 * builds the SearchKey and asks PersonYPmanage.List4Show for one page of 10. It steps back to the
 * last page when the requested one is past the end, then toggles the data and no-data panels. The
 * row command re-checks ownership before deleting, then rebinds.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.PersonYPmanage;
using BrivaNor.Model.PersonYPmanage.Models;
using BrivaNor.Model.PersonYPmanage.Enums;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Data;

namespace BrivaNor.Company.Recruitment
{
    using Account = BrivaNor.BLL.Company.Account;
    public partial class ApplyJob : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();
            Account.CheckIfNeedFinishDetails();
            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Recruitment;

            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }

        private void BindCtrls()
        {
            #region 验证参数
            int totalNum = 0;
            int totalPage = 0;
            // A missing or non-positive page number falls back to page 1.
            int? CurrentPage = UrlParam.GetCanNullParam_Int("page", Request, Server);
            int MaxItems = 10;//固定数量，不要改动
            if (!CurrentPage.HasValue || CurrentPage.Value < 1)
                CurrentPage = 1;
            #endregion 验证参数

            #region 搜索条件
            SearchKey s = new SearchKey();
            s.CompanyPName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();//收到的申请
            s.WhoSend = WhoSendType.Person;
            // Status filtering applies only when "s" is present; its integer is cast straight to
            // PersonYPmanageStatus.
            int? status = UrlParam.GetCanNullParam_Int("s", Request, Server);
            if (status.HasValue)
                s.Status = (PersonYPmanageStatus)status.Value;
            #endregion 搜索条件

            #region 数据判断
            var list = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.List4Show(s, CurrentPage.Value, MaxItems, out totalNum, out totalPage);

            // A page past the end returns nothing while records exist, so the last page is found
            // by rounding up. For 23 records: 23 / 10 = 2, and 2 * 10 < 23, so page 3.
            if (list.Count == 0 && totalNum > 1)
            {
                CurrentPage = totalNum / MaxItems;
                if (CurrentPage * MaxItems < totalNum)
                    CurrentPage = CurrentPage + 1;
                list = BLL.PersonYPmanage.PersonYPmanage.List4Show(s, CurrentPage.Value, MaxItems, out totalNum, out totalPage);
            }

            if (list.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                ItemList.DataSource = list;
                ItemList.DataBind();

                // The pager gets its values only when List4Show reports pages; otherwise it is
                // hidden.
                if (totalPage > 0)
                {
                    Pager1.NumTotal = totalNum;
                    Pager1.CurrentPage = CurrentPage.Value < 1 ? 1 : CurrentPage.Value;
                    Pager1.MaxPage = totalPage;
                }
                else
                    Pager1.Visible = false;


                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
            }
            #endregion 数据判断

        }

        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // _Delete rows pass the application id as CommandArgument.
            if (e.CommandName == "_Delete")
            {
                try
                {
                    string CurrentUserName = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
                    int id = Convert.ToInt32(e.CommandArgument);
                    var Data = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.Get(id);
                    // Deletion is refused unless the application's CompanyPName is the current
                    // company, so an id posted for another company's entry is not removed.
                    if (Data == null || Data.CompanyPName != BrivaNor.BLL.Company.Account.GetCurrentUserUsername())
                    {
                        Js.RichJsWindows(this, "删除失败！");
                        return;
                    }
                    BrivaNor.BLL.PersonYPmanage.PersonYPmanage.Delete(id);
                    // Rebinding reruns the page logic, so deleting the only item on the last page
                    // falls back to the new last page.
                    BindCtrls();
                }
                catch (Exception)
                {
                    Js.RichJsWindows(this, "删除失败！");
                }
            }
        }
    }
}
