/*
 * Master page for the company pages. It declares the content placeholders and the top and footer
 * controls, and on each load copies the configured default style name into the public style field.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.CommonFunction.Session;

namespace BrivaNor.CompanyHome
{
    public class Master : System.Web.UI.MasterPage
    {
        private BrivaNor.BLL.Config.UIConfig UI = new BLL.Config.UIConfig();
        public string style;
        protected ContentPlaceHolder Title;
        protected ContentPlaceHolder seo;
        protected ContentPlaceHolder Head;
        protected HtmlForm form1;
        protected ascx_PageTop PageTop1;
        protected ContentPlaceHolder Top;
        protected ContentPlaceHolder Body;
        protected ContentPlaceHolder Bottom;
        protected ascx_PageFooter PageFooter1;

        protected void Page_Load(object sender, EventArgs e)
        {
            style = UI.default_style;
        }
    }
}
