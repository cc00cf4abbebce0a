/*
 * Confirmation page shown after a wanted job is saved. On the first load it scores how complete
 * the current user's profile is into the public percent field and fills a repeater with up to 20
 * posts, first from the search key filled by Posts.AutoFillPostSearchKey and, if that finds
 * nothing, from an unfiltered list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.BLL.Person;
using BrivaNor.Model.Company.Post.Model;
using BrivaNor.BLL.Company;
using BrivaNor.Model.Company.Post.Enums;
using System.Data;

namespace BrivaNor.Person.Register
{
    using Account = BrivaNor.BLL.Person.Account;
    public class AddWillJobSuccessfully : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav2;
        protected BrivaNor.UC.Common.HotPosts HotPosts1;
        protected Panel Panel_data;
        protected Repeater rp_Resumes;
        protected Panel Panel_nodata;

        /// <summary>
        /// Base score of 20 that Percent raises.
        /// </summary>
        public int percent = 20;//完善度
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Percent();
                AutoRecommand();
            }
        }
        //完善度
        private void Percent()
        {
            string username = Account.GetCurrentUserUsername();
            DataTable PersonDetails = Account.PersonDetails(username);
            // With no details row the score stays at 20.
            if (PersonDetails.Rows.Count > 0)
            {
                DataRow row1 = PersonDetails.Rows[0];
                // Each of six profile fields adds 10 and an existing resume adds 20, so the score
                // ranges from 20 to 100; example: a photo, work history and one resume give 20 +
                // 10 + 10 + 20 = 60. An IdCode containing eight zeros counts as unfilled, as does
                // the nohead.jpg picture.
                if (!row1["IdCode"].ToString().Contains("00000000") && !string.IsNullOrEmpty(row1["IdCode"].ToString()))
                {
                    percent += 10;
                }
                if (row1["picture"].ToString() != "nohead.jpg" && !string.IsNullOrEmpty(row1["picture"].ToString()))
                {
                    percent += 10;
                }
                if (!string.IsNullOrEmpty(row1["studyhis"].ToString()))
                {
                    percent += 10;
                }
                if (!string.IsNullOrEmpty(row1["nengli"].ToString()))
                {
                    percent += 10;
                }
                if (!string.IsNullOrEmpty(row1["workhis"].ToString()))
                {
                    percent += 10;
                }
                if (!string.IsNullOrEmpty(row1["personintro"].ToString()))
                {
                    percent += 10;
                }
                //判断是否创建了简历
                int snum = Resumes.PersonResumeNum(username);
                if (snum > 0)
                {
                    percent += 20;
                }
            }
        }
        //自动推荐职位
        private void AutoRecommand()
        {
            int totalCount = 0;
            int totalPages = 0;
            int CurrentPage = 1;      //当前页数
            int PageSize = 20;
            PostSearchKey model = new PostSearchKey();
            // The first search uses the auto-filled key set to all list types, first page only.
            model = Posts.AutoFillPostSearchKey();
            model.ListType = PostListType.All;
            List<PostListItemRich> list = Posts.List4Show_Rich(model, CurrentPage, PageSize, ref totalCount, ref totalPages);
            // If that finds nothing, a fresh key with only ListType set is tried.
            if (list.Count == 0)
            {
                model = new PostSearchKey();
                model.ListType = PostListType.All;
                list = Posts.List4Show_Rich(model, CurrentPage, PageSize, ref totalCount, ref totalPages);
            }
            // The no-data panel shows only when both searches are empty.
            if (list.Count == 0)
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else
            {
                rp_Resumes.DataSource = list;
                rp_Resumes.DataBind();
                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
            }
        }
    }
}
