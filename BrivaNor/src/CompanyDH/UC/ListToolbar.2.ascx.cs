/*
 * Holds the previous and next page numbers that the resume list controls set, and on the first
 * request binds the ResumeSearchOrderBy enum values, through EnumHelper, as sort options.
 */
using System;

using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.Model.Person.Resume.Enums;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.BLL.Dictionary;
using BrivaNor.BLL.Person;
using BrivaNor.Model.Dictionary;

namespace BrivaNor.CompanyDH.UC
{
    public partial class ListToolbar : System.Web.UI.UserControl
    {
        /// <summary>
        /// Both stay 1 unless the hosting list sets them.
        /// </summary>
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
