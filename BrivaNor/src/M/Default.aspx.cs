/*
 * Builds the mobile home page on the first GET. It writes the stay_pc_site_cookie_name cookie with
 * stay=0, then binds the hot job categories, job fairs, four news lists and the slider ads. Hot
 * categories are top-level JobTree rows flagged for mobile. GetJobTreeItems renders each
 * category's children as links, loading the whole JobTree dictionary once per page instance and
 * reusing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.JobFari; 
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.BLL.Dictionary;
using BrivaNor.BLL.AD;
using BrivaNor.BLL.News;
using BrivaNor.DAL.Basic;
using BrivaNor.Model.Dictionary.Model;

namespace BrivaNor.M
{
    public partial class Default : System.Web.UI.Page
    {
        /// <summary>
        /// Cache of all JobTree dictionary items for this page instance. It is filled on the first
        /// GetJobTreeItems call and filled again whenever it is null or empty.
        /// </summary>
        List<DicItem> jobtree_subitems; 
        protected Repeater rp_sliders;
        protected Repeater rp_hot_jobs;
        protected Repeater rp_jobfair;
        protected Repeater rp_news_1;
        protected Repeater rp_news_2;
        protected Repeater rp_news_3;
        protected Repeater rp_peixun;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // 移动版本
                {
                    // No expiry is set, so the browser keeps this only as a session cookie; each
                    // first GET writes it again.
                    var c = new System.Web.HttpCookie("stay_pc_site_cookie_name")
                    {
                        ["stay"] = "0"
                    };
                    Response.Cookies.Add(c);
                }

                bind_job_tree();
                bind_jobfair();
                bind_news();

                rp_sliders.DataSource = FastAD.GetAds4Show(new Model.AD.FastAdSearchKey()
                {
                    AdTypeID = 21
                });
                rp_sliders.DataBind();
            }

           
        }

        private void bind_job_tree()
        {
            // Lists only rows with pid=0 and indexMobile=1. Each row's id is the value
            // GetJobTreeItems matches against child PIDs.
            rp_hot_jobs.DataSource = DbHelper.ExecuteTable("select id,name from [JobTree] where pid=0 and indexMobile=1");
            rp_hot_jobs.DataBind(); 
        }


        /// <summary>
        /// Returns HTML in three parts: the first three children as links, then a closing div and
        /// an opening "row2 cf" div, then the remaining children. The surrounding markup must open
        /// the first div and close the second. With 5 children, 3 links go in the first row and 2
        /// in the second; with 0 children only the div switch is emitted.
        /// </summary>
        public string GetJobTreeItems(object id)
        {
            if (jobtree_subitems == null || jobtree_subitems.Count == 0)
            {
                jobtree_subitems = DBDictionary.GetDicData(Model.Dictionary.Enums.DictionaryType.JobTree);
            }

            // PID is compared as a string, so id is converted with ToString; a null id throws
            // here.
            var items = jobtree_subitems.Where(x => x.PID ==id.ToString()).ToList();

            var result = "";

            foreach (var item in items.Take(3).ToList())
            {
                // Full-width spaces are removed from each name before it is written out.
                result += "<a href=\"/m/persondh/latest.aspx?job="+item.Value+"\">" + item.Name.Replace("　","") + "</a>";
            }

            result +="</div><div class=\"row2 cf\">";

            foreach (var item in items.Skip(3).ToList())
            {
                result +="<a href=\"/m/persondh/latest.aspx?job="+item.Value+"\">" + item.Name.Replace("　","") + "</a>";
            }

            return result;
        }

        private void bind_jobfair()
        {
            int num_total = 0;
            int num_maxpage = 0;
            rp_jobfair.DataSource = JobFari.List4Show(1, 5, out num_total, out num_maxpage);
            rp_jobfair.DataBind();
        }

        private void bind_news()
        {
            rp_peixun.DataSource = BrivaNor.BLL.News.News.PopList(5, 12);
            rp_peixun.DataBind();

            rp_news_1.DataSource = BrivaNor.BLL.News.News.PopList(5, 6);
            rp_news_1.DataBind();

            rp_news_2.DataSource = BrivaNor.BLL.News.News.PopList(5, 5);
            rp_news_2.DataBind();

            rp_news_3.DataSource = BrivaNor.BLL.News.News.PopList(5, 8);
            rp_news_3.DataBind();
        }
    }
}
