/*
 * User control that lists the current company's hunter posts ten per page and deletes one on a
 * grid command. SearchKey is created in the constructor, so a host can set filters before load.
 * BindCtrls writes the current username into it, fetches one page and switches between the data
 * and empty panels. A delete rebinds the list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Hunter;
using BrivaNor.Model.Hunter.Model;
using BrivaNor.BLL.Company;

namespace BrivaNor.Company.Hunter
{
    public partial class UC_PostList : System.Web.UI.UserControl
    {
        
        
        public PostSearchkey SearchKey
        {
            get;
            set;
        }

        public UC_PostList()
        {
            this.SearchKey = new PostSearchkey();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }

        private void BindCtrls()
        { 
        //初始化
            int totalRows=0;            
            int totalPage=0;           
            
        //自动获取参数

            int? page = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
            int pageSize = 10;
            // A missing page value, or one below 1, becomes page 1.
            if (!page.HasValue || page.Value < 1) page = 1;
            SearchKey.ComnpanyPName = BLL.Company.Account.GetCurrentUserUsername();
            List<PostListItem> list= BLL.Hunter.Posts.List(SearchKey, page.Value, pageSize, ref totalRows, ref totalPage);
            // An out-of-range page returns no rows but a positive total, so the last page is
            // recomputed as the ceiling of totalRows / pageSize and requested again: 10 rows asked
            // for page 4 gives 10/10 = 1, and 1*10 is not below 10, so page 1.
            if (list.Count == 0 && totalRows > 0) {
                page = totalRows / pageSize;
                if (page * pageSize < totalRows)page=page + 1;
                list = BLL.Hunter.Posts.List(SearchKey, page.Value, pageSize, ref totalRows, ref totalPage);
            }
            if (list.Count > 0)
            {
                this.ItemList.DataSource = list;
                this.ItemList.DataBind();

                int counts = totalPage;
                if (totalPage > 0)
                {
                    Pager1.NumTotal = totalRows;
                    Pager1.CurrentPage = page.Value < 1 ? 1 : page.Value;
                    Pager1.MaxPage = counts;
                }
                else 
                {
                    Pager1.Visible = false;
                }
                this.Panel_data.Visible = true;
                this.Panel_nodata.Visible = false;
            }
            else {
                this.Panel_data.Visible = false;
                this.Panel_nodata.Visible = true;
            }

        }


        
        /// <summary>
        /// Only the _Delete command is handled; its CommandArgument is the post id, and the delete
        /// also gets the current username. Any exception, including a non-numeric argument, shows a
        /// failure alert instead of rebinding.
        /// </summary>
        protected void ItemList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "_Delete")
            {
                try
                {
                    int postid = Convert.ToInt32(e.CommandArgument);
                    string username = BLL.Company.Account.GetCurrentUserUsername();
                    BLL.Hunter.Posts.Delete(postid, username);
                    BindCtrls();
                }
                catch (Exception) {
                    Js.RichJsWindows(this,"删除失败！");
                }
            }
        }

    }
}
