/*
 * Toolbar control with the same behaviour as ListToolbar under another class name: on the first
 * request it binds the ResumeSearchOrderBy enum items to rp_OrderBy. It exposes previous and next
 * page numbers, 1 by default, for a host control to assign.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.Model.Person.Resume.Enums;

namespace BrivaNor.CompanyDH.UC
{
    public partial class ListToolbar4WaterPage : System.Web.UI.UserControl
    {
        public int NextPage = 1;
        public int PrePage = 1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip this step, so the repeater is bound once per first visit.
            if (!IsPostBack)
            {
                rp_OrderBy.DataSource = EnumHelper.Enum2DicItem(typeof(ResumeSearchOrderBy), true);
                rp_OrderBy.DataBind();
            }
        }
    }
}
