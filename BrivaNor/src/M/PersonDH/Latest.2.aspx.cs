/*
 * Mobile page that hosts a Job_List control but, unlike its sibling pages, assigns no ListType on
 * any request.
 */
namespace BrivaNor.M.PersonDH
{
    using System;
    using System.Web.UI;
    using BrivaNor.Model.Company.Post.Enums;
    using BrivaNor.M.UC.Ctrls;
    using BrivaNor.BLL.Admin;
    using BrivaNor.Model.Dictionary.Enums;
    using BrivaNor.M.PersonDH.UC;

    public class Latest : System.Web.UI.Page
    {
        protected BrivaNor.M.PersonDH.UC.Job_List Job_List;

        protected void Page_Load(object sender, EventArgs e)
        {
            // This branch is empty, so neither the first load nor a postback touches Job_List
            // here.
            if (!IsPostBack)
            {

            }
        }
    }
}
