/*
 * Marks FindJob as the current item of the Nav1 navigation control on every request, postback or
 * not, and does nothing else.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.Model.Dictionary;
using BrivaNor.Model.Company.Post.Model;
using BrivaNor.BLL.Dictionary;
using BrivaNor.BLL.CommonFunction.Cache;
using BrivaNor.PersonDH.UC;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.Log;
using BrivaNor.BLL.Message;
using BrivaNor.Model.Message.Enums;

namespace BrivaNor.PersonDH
{
    public class Post : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.FindJob;
            if (!Page.IsPostBack)
            {

            }


        }
    }
}
