/*
 * Navigation bar control whose load does nothing. Its only state is CurrentNavItem, which the host
 * sets.
 */
using System;
using BrivaNor.BLL;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.User;

namespace BrivaNor.PersonDH.UC
{
    public class SubNav : System.Web.UI.UserControl
    {
        public NavItem CurrentNavItem { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {

        }


    }
}
