/*
 * Lists the signed-in person's Soldaria records ten per page in a grid with a pager, and lets each
 * row be deleted. The search key starts empty apart from the current username, and the page number
 * comes from the page URL parameter. A page past the end is replaced by the last page. After a
 * delete, the list is rebuilt from the same page parameter.
 */
using System;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Person.Push;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.Soldaria;

using BrivaNor.Model.Soldaria.Models;

namespace BrivaNor.Person.Soldaria
{
    public partial class Default : System.Web.UI.Page
    {


        #region event

        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Person.Account.CheckLogin();
            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }


        /// <summary>
        /// BindCtrls
        /// </summary>
        private void BindCtrls()
        {
            int resultCount = 0;
            int pageCount = 0;

            int? pageIndex = UrlParam.GetCanNullParam_Int("page", Request, Server);

            int pageSize = 10;

            // A null or below-one page number becomes 1.
            if (!pageIndex.HasValue || pageIndex.Value < 1) pageIndex = 1;

            SearchKey sk = new SearchKey();
            sk.PersonPName = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
      
            var items = BrivaNor.BLL.Soldaria.Soldaria.List4Show(sk, pageIndex.Value, pageSize, out resultCount, out pageCount);

            // The requested page lies beyond the data, so the last page is computed and fetched
            // again. For example, 31 results at 10 per page give 31 / 10 = 3, and because 3 * 10 <
            // 31 the page is raised to 4.
            if (items.Count == 0 && resultCount > 0)
            {
                pageIndex = (resultCount) / pageSize;
                if (pageIndex * pageSize < resultCount) pageIndex += 1;
                items = BrivaNor.BLL.Soldaria.Soldaria.List4Show(sk, pageIndex.Value, pageSize, out resultCount, out pageCount);
            }


            if (items.Count == 0)//没有数据啊
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
               
            }
            else//有数据，开始绑定吧
            {
                ItemList.DataSource = items;
                ItemList.DataBind();

                //资源信息
                if (pageCount > 0)
                {
                    Pager1.NumTotal = resultCount;
                    Pager1.CurrentPage = pageIndex.Value < 1 ? 1 : pageIndex.Value;
                    Pager1.MaxPage = pageCount;
                }
                else
                {
                    // A zero page count hides only the pager, while the rows stay visible.
                    Pager1.Visible = false;
                }

                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
            }
        }



        protected void ItemList_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            //删除
            if (e.CommandName == "_Delete")
            {
                try
                {
                    string actioner = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
                    //delete
                    int id = Convert.ToInt32(e.CommandArgument);
                    // Deletion uses only the integer ID from the row's command argument. A
                    // non-integer argument throws before this call and leads to the failure popup.
                    BrivaNor.BLL.Soldaria.Soldaria.Delete(id);

                    // The rebind reuses the page parameter, so if the delete emptied the current
                    // page, the last remaining page is shown instead.
                    BindCtrls();
                }
                catch (Exception ex)
                {
                    Js.RichJsWindows(this, "删除失败！");
                }
            }

        }

      
      
        #endregion

    }
}
