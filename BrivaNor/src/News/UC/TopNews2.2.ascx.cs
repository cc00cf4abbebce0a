/*
 * A user control that works like TopNews but with summaries. It fetches a popular-news list, puts
 * the first item in the headline link and the summary label, and binds the rest to the repeater.
 * Unlike TopNews, the category is required here. Any exception is caught and ignored; for an empty
 * list, first is null, so the controls are left unset.
 */
using BrivaNor.BLL.News;
using System;
using System.Linq;
using System.Web.UI.WebControls;
using System.Web.UI;
using BrivaNor.Model.News.Enums;

namespace BrivaNor.News.UC
{
    public partial class TopNews2 : System.Web.UI.UserControl
    {
        public int PopNum { get; set; }
        public int NewsClasID { get; set; }
        public string SubDomain { get; set; }
        public string ImgUrl { get; set; }
        public NewsOrderType OrderBy { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The subdomain "www" is passed as an empty string.
            var data = BrivaNor.BLL.News.News.PopListWithSummary(PopNum,NewsClasID, SubDomain != "www" ? SubDomain : "", OrderBy);
            try
            {
                var first = data.FirstOrDefault();
                link_top1.NavigateUrl = string.Format("/news/news.aspx?id={0}.html", first.ID);
                link_top1.Text = first.Title;
                l_desp.Text = first.Summary;

                // Skip(1) leaves out the headline item, so it does not appear twice.
                rp_news.DataSource = data.Skip(1).ToList();
                rp_news.DataBind();
            }catch(Exception)
            {
            }
        }
    }
}
