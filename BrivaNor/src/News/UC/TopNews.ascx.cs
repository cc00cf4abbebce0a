/*
 * A user control that binds a list of popular news to its repeater on every load, using the count,
 * class, subdomain and ordering its host page sets.
 */
using BrivaNor.BLL.News;
using BrivaNor.Model.News.Enums;
using BrivaNor.Model.News.Model;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.News.UC
{
    public class TopNews : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Repeater rp_news;

        /// <summary>
        /// 文章数量
        /// </summary>
        public int PopNum { get; set; }

        public int? NewsClasID { get; set; }


        public string SubDomain { get; set; }

        public NewsOrderType OrderBy { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            // A SubDomain of "www" becomes an empty string, while null or any other value is
            // passed unchanged. An unset PopNum passes 0, and an unset NewsClasID passes null.
            rp_news.DataSource = BrivaNor.BLL.News.News.PopList(PopNum, NewsClasID, SubDomain!="www"?SubDomain:"", OrderBy);
            rp_news.DataBind();
        }
    }
}
