/*
 * Fills the list toolbar's ordering repeater on the first load with the members of
 * PostListOrderbyType, turned into dictionary items by EnumHelper.Enum2DicItem.
 */
using System;
using BrivaNor.Model.Company.Post.Enums;
using BrivaNor.BLL.CommonFunction.Data;

namespace BrivaNor.PersonDH.UC
{
public class ListToolbar : System.Web.UI.UserControl
{
    protected System.Web.UI.WebControls.Repeater rp_OrderBy;

    /// <summary>
    /// Public page numbers that start at 1; nothing in this class changes them.
    /// </summary>
    public int PrePage = 1;
    public int NextPage = 1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            rp_OrderBy.DataSource = EnumHelper.Enum2DicItem(typeof(PostListOrderbyType), true);
            rp_OrderBy.DataBind();
        }
    }
}
}
