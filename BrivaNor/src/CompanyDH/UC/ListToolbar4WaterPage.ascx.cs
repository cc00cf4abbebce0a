/*
 * Behaves the same as ListToolbar and is the toolbar type the water resume list uses: it carries
 * previous and next page numbers and, on the first request, binds the ResumeSearchOrderBy enum
 * values as sort options.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.Model.Person.Resume.Enums;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.BLL.Dictionary;
using BrivaNor.BLL.Person;
using BrivaNor.Model.Dictionary;

namespace BrivaNor.CompanyDH.UC
{
    public partial class ListToolbar4WaterPage : System.Web.UI.UserControl
    {
        public int NextPage = 1;
        public int PrePage = 1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                rp_OrderBy.DataSource = EnumHelper.Enum2DicItem(typeof(ResumeSearchOrderBy), true);
                rp_OrderBy.DataBind();
            }
        }
    }
}
