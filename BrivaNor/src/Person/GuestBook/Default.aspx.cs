/*
 * Lists the logged-in person's guest book entries, ten per page. The page number comes from the
 * "page" query parameter, defaulting to and clamped at 1. The guest book layer fills the search
 * key, and then the key is limited to the current username. If the requested page is past the end,
 * the last page is fetched instead. An empty result shows the no-data panel; otherwise the
 * repeater and pager are bound.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.Person;

namespace BrivaNor.Person.GuestBook
{
    public class Default : System.Web.UI.Page
    {
        protected Panel Panel_data;
        protected Repeater rp_Data;
        protected BLL.Ctrls.Pager Pager1;
        protected Panel Panel_nodata;
        #region page event
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Person.Account.CheckLogin();
            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }
        private void BindCtrls()
        {
            #region rp_Data
            {
                int count, MaxPage;
                const int psize = 10;
                // A null result, meaning no usable page parameter, falls back to page 1.
                int page = BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server) ?? 1;
                if (page < 1) page = 1;

                Model.GuestBook.Model.SearchKey sk = new Model.GuestBook.Model.SearchKey();
                // The freshly created key is replaced by the one AutoFillSearchKey returns; only
                // PersonPName is overridden afterwards.
                sk = BLL.GuestBook.GuestBook.AutoFillSearchKey();
                sk.PersonPName = BLL.Person.Account.GetCurrentUserUsername();

                //获取数据
                List<Model.GuestBook.Model.ListItem> list = BLL.GuestBook.GuestBook.List4Show(sk, page, psize, out count, out MaxPage);
                // No rows but a nonzero total means the page number is beyond the last page. The
                // last page is computed as count / psize rounded up. For count 25: 25 / 10 = 2,
                // and 2 * 10 < 25, so page 3. For count 20 the page stays 2.
                if (list.Count == 0 && count > 0)
                {
                    page = count / psize;
                    page = page * psize < count ? page + 1 : page;
                    list = BLL.GuestBook.GuestBook.List4Show(sk, page, psize, out count, out MaxPage);
                }
                // Reached only when the person has no entries at all, because the retry above
                // covers an overshooting page number.
                if (list.Count == 0)
                {
                    Panel_data.Visible = false;
                    Panel_nodata.Visible = true;
                    return;
                }
                rp_Data.DataSource = list;
                rp_Data.DataBind();


                //绑定分页控件
                if (MaxPage > 0)
                {
                    Pager1.NumTotal = count;
                    Pager1.CurrentPage = page < 1 ? 1 : page;
                    Pager1.MaxPage = MaxPage;
                }
                else
                {
                    // The pager is hidden when List4Show reports a MaxPage of zero or less.
                    Pager1.Visible = false;
                }

                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
            }
            #endregion
        }
        #endregion
    }
}
