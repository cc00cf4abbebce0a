/*
 * Lists the logged-in company's application records whose WhoSend is Company2, ten per page, and
 * lets the company delete one from the grid. Page_Load checks the login and profile completion,
 * sets the Recruitment navigation item and binds only on the first request. BindCtrls reads the
 * page from the URL, queries the last page again when the requested one is past the end, and
 * toggles the data and no-data panels. A "_Delete" row command deletes a record only after
 * confirming the current company owns it, then calls BindCtrls again.
 */
using System.Collections.Generic;
using BrivaNor.Model.PersonYPmanage.Enums;
using BrivaNor.Model.PersonYPmanage.Models;

namespace BrivaNor.Company.Recruitment
{
    public class FavoriteResumes : System.Web.UI.Page
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;
        protected global::BrivaNor.Company.Recruitment.Menu Menu1;
        protected global::System.Web.UI.WebControls.Panel Panel_data;
        protected global::System.Web.UI.WebControls.GridView ItemList;
        protected global::BrivaNor.BLL.Ctrls.Pager Pager1;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            BrivaNor.BLL.Company.Account.CheckLogin();
            BrivaNor.BLL.Company.Account.CheckIfNeedFinishDetails();
            this.Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Recruitment;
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
            ///填充相关数据
            int totalcount = 0;
            int totalPage = 0;
            int? currentPage = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
            int pageSize = 10;
            // Null or below-1 page numbers become 1.
            if (!currentPage.HasValue || currentPage.Value < 1) { currentPage = 1; }
            SearchKey searchM = new SearchKey();
            searchM.CompanyPName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            // Together with CompanyPName, this limits the list to this company's records of the
            // Company2 kind.
            searchM.WhoSend = WhoSendType.Company2;
            //获取数据
            List<ListItem> items = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.List4Show(searchM, currentPage.Value, pageSize, out totalcount, out totalPage);
            if (items.Count == 0 && totalcount > 0) //没有数据，当前页码不是第一页
            {
                // Past-the-end pages fall back to the last page, as after a delete empties it.
                // With 11 records on page 2, deleting one leaves totalcount 10; 10 / 10 = 1 and 1
                // * 10 is not below 10, so page 1 is loaded.
                currentPage = totalcount / pageSize;
                if (currentPage * pageSize < totalcount) { currentPage = currentPage + 1; }
                items = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.List4Show(searchM, currentPage.Value, pageSize, out totalcount, out totalPage);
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
                    Pager1.CurrentPage = currentPage.Value < 1 ? 1 : currentPage.Value;
                    Pager1.MaxPage = totalPage;
                }
                else
                {
                    // A zero page count hides the pager while the grid still shows the items.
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
            //删除操作
            if (e.CommandName == "_Delete")
            {
                try
                {
                    string username = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
                    // CommandArgument holds the record id; text that does not convert throws, and
                    // the catch reports it as a failed delete.
                    int studyid = System.Convert.ToInt32(e.CommandArgument);
                    ListItem listM = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.Get(studyid);
                    // Deleting is refused unless the record exists and its CompanyPName matches
                    // the logged-in user, so an id for another company's record only produces the
                    // failure alert.
                    if (listM != null && listM.CompanyPName == username)
                    {
                        BrivaNor.BLL.PersonYPmanage.PersonYPmanage.Delete(studyid);//删除
                        // Rebinding reads the same page parameter, so the grid stays on the
                        // current page unless that page is now empty.
                        this.BindCtrls();//重新绑定
                    }
                    else
                    {
                        BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "删除失败！");
                    }
                }
                catch (System.Exception)
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "删除失败！");
                }
            }
        }
    }
}
