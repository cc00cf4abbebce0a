/*
 * Binds the order-by choices of the list toolbar from the PostListOrderbyType enum on the first
 * GET. It also holds the previous and next page numbers that the list control hosting it sets
 * during its own load.
 */
using System;
using System.Web.UI.WebControls;
using BrivaNor.Model.User.Enums;
using BrivaNor.BLL;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.PersonDH.UC
{
    public class ListToolbar : System.Web.UI.UserControl
    {
        protected Repeater rp_OrderBy;

        /// <summary>
        /// Both default to 1. Post_Rich_list overwrites them only after it binds a page that is not
        /// empty.
        /// </summary>
        public int NextPage = 1;
        public int PrePage = 1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                rp_OrderBy.DataSource = BrivaNor.BLL.CommonFunction.Data.EnumHelper.Enum2DicItem(typeof(BrivaNor.Model.Company.Post.Enums.PostListOrderbyType), true);
                rp_OrderBy.DataBind();
            }

        }
    }
}
