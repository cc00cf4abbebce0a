/*
 * Master page that copies UIConfig's default_style into the public style field on each load, so
 * pages and markup can read the current style. The other fields are the placeholders and the top
 * and footer controls of the layout.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.Config;

namespace BrivaNor.CompanyHome
{
    public class Master : System.Web.UI.MasterPage
    {
        #region 初始化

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

        private UIConfig UI = new UIConfig();

        protected void Page_Load(object sender, EventArgs e)
        {
            style = UI.default_style;
        }
        #endregion
    }
}
