/*
 * A user control that shows one headline with its summary and then the rest of a popular-news
 * list. It fetches the list with summaries using the host page's settings, puts the first item in
 * the link and label, and binds the remaining items to the repeater. Any error during that display
 * step is caught, and the controls keep their markup defaults.
 */
using BrivaNor.BLL.News;
using BrivaNor.Model.News.Enums;
using BrivaNor.Model.News.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.News.UC
{

    public class TopNews2 : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.HyperLink link_top1;
        protected System.Web.UI.WebControls.Label l_desp;
        protected System.Web.UI.WebControls.Repeater rp_news;

        /// <summary>
        /// 文章数量
        /// </summary>
        public int PopNum { get; set; }

        /// <summary>
        /// Non-nullable, so an unset class passes 0 rather than "no class".
        /// </summary>
        public int NewsClasID { get; set; }


        public string SubDomain { get; set; }

        public string ImgUrl { get; set; }

        public NewsOrderType OrderBy { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            // "www" is mapped to an empty subdomain. This call sits outside the try, so its
            // exceptions still reach the page.
            List<MinList> dt = BrivaNor.BLL.News.News.PopListWithSummary(PopNum, NewsClasID, SubDomain != "www" ? SubDomain : "", OrderBy);
            try
            {
                // On an empty list top1 is null, and the next line throws. The catch swallows it,
                // so the link, summary and repeater are all left unbound.
                var top1 = dt.FirstOrDefault();
                link_top1.NavigateUrl = "/news/news.aspx?id=" + top1.ID.ToString();
                link_top1.Text = top1.Title;

                l_desp.Text = top1.Summary;

                rp_news.DataSource = dt.Skip(1).ToList();
                rp_news.DataBind();


            }
            catch (Exception)
            {
                
            }
        }
    }
}
