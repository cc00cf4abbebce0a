/*
 * A user control that binds its repeater on every load to a popular-news list. The list is sized
 * by PopNum, limited to an optional category, and sorted by OrderBy. The subdomain "www" is passed
 * as an empty string, and any other subdomain is passed as is.
 */
using BrivaNor.BLL.News;
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using BrivaNor.Model.News.Enums;


namespace BrivaNor.News.UC
{
    public partial class TopNews : System.Web.UI.UserControl
    {
        public int PopNum { get; set; }
        public int? NewsClasID { get; set; }
        public string SubDomain { get; set; }
        public NewsOrderType OrderBy { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The hosting page must set these properties before this load runs.
            rp_news.DataSource = BrivaNor.BLL.News.News.PopList(PopNum,NewsClasID, SubDomain != "www" ? SubDomain : "", OrderBy);
            rp_news.DataBind();
        }
    }
}
