/*
 * A master page that declares a head, a form and a set of content placeholders that content pages
 * fill by matching ID. It has no logic of its own: Page_Load is empty, so all output comes from
 * the markup and the pages that use it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace BrivaNor.MasterPage
{
    public partial class Simple : System.Web.UI.MasterPage
    {
        /// <summary>
        /// The page framework assigns each protected field to the markup control with the same ID,
        /// so renaming a field without its markup ID leaves it null.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.ContentPlaceHolder Title;
        protected System.Web.UI.WebControls.ContentPlaceHolder TitleContent;
        protected System.Web.UI.WebControls.ContentPlaceHolder SEOContent;
        protected System.Web.UI.WebControls.ContentPlaceHolder HeadSubContent;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.ContentPlaceHolder PageTitle;
        protected System.Web.UI.WebControls.ContentPlaceHolder Nav;
        protected System.Web.UI.WebControls.ContentPlaceHolder Top;
        protected System.Web.UI.WebControls.ContentPlaceHolder Crumbs;
        protected System.Web.UI.WebControls.ContentPlaceHolder Crumb;
        protected System.Web.UI.WebControls.ContentPlaceHolder MainContent;
        protected System.Web.UI.WebControls.ContentPlaceHolder Footer;
        protected System.Web.UI.WebControls.ContentPlaceHolder FooterSubContent;
        protected System.Web.UI.WebControls.ContentPlaceHolder ShareLinks;

        /// <summary>
        /// Does nothing on load or postback, so a placeholder that no content page fills shows only
        /// the default content in the markup.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        
    }
}
