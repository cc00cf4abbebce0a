/*
 * Mobile page that lists posts in pages and lets a visitor publish a new one. BindCtrls builds the
 * list from the page query value and a search key filled by the BLL. It re-fetches the last page
 * when the requested one is past the end, then toggles the have-data and no-data panels.
 * btn_save_click checks a captcha cookie and the head count, adds the post and rebinds so the new
 * entry shows. btn_search_Click redirects with the typed key.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Company.Post;
using BrivaNor.BLL.Person;
namespace BrivaNor.M._1ZP
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                BindCtrls();
            }
        }

        private void BindCtrls()
        {
            int totalcount = 0;
            int pagecount = 0;
            int? pageIndex = null;
            int pageSize = 10;
            pageIndex = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", this.Request, this.Server);
            // A null result, or a page below 1, falls back to page 1.
            if (pageIndex == null || pageIndex < 1)
            {
                pageIndex = 1;
            }
            BrivaNor.Model._1ZP.PostSearchKey postSearchKey = BrivaNor.BLL._1zp._1Zp.AutoFillPostSearchKey();
            List<BrivaNor.Model._1ZP.PostListItem> postList = BrivaNor.BLL._1zp._1Zp.List(postSearchKey, pageIndex.Value, pageSize, out totalcount, out pagecount);

            // Ceiling division finds the last page. With totalcount 31 and pageSize 10, 31/10 = 3,
            // and since 30 < 31, page 4 is fetched.
            if (postList.Count == 0 && totalcount > 0)
            {
                pageIndex = totalcount / pageSize;
                if (pageIndex * pageSize < totalcount)
                {
                    pageIndex++;
                }

                postList = BrivaNor.BLL._1zp._1Zp.List(postSearchKey, pageIndex.Value, pageSize, out totalcount, out pagecount);
            }
            // Unlike the job fair pages, the list is bound even when empty; the panels below
            // decide what is shown.
            this.Companyzp.DataSource = postList;
            this.Companyzp.DataBind();

          
            if (pagecount > 0)
            {
                this.Pager1.NumTotal = totalcount;
                // pageIndex is at least 1 by this point, so the ternary only unwraps the value.
                this.Pager1.CurrentPage = (pageIndex < 1 ? 1 : pageIndex.Value);
                this.Pager1.MaxPage = pagecount;
            }
            else
            {
                this.Pager1.Visible = false;
            }
            if (postList.Count > 0)
            {
                p_have.Visible = true;
                p_no.Visible = false;
            }
            else
            {
                p_have.Visible = false;
                p_no.Visible = true;
            }
        }
        protected void btn_save_click(object sender, EventArgs e)
        {
            // The entered code must match the cookie's ImgCode value, ignoring case. A missing
            // yzmCookiestr cookie fails the check.
            if (Request.Cookies["yzmCookiestr"] == null || this.yzm_text.Text.ToLower() != Request.Cookies["yzmCookiestr"]["ImgCode"].ToString().ToLower())
            {
                Js.JsWindows4Mobile(this, "验证码不正确！");
                return;
            }
            int pCount = 0;
            try
            {
                // Empty, non-numeric or out-of-range text makes Convert.ToInt32 throw, and the
                // catch reports it instead of saving.
                pCount = Convert.ToInt32(this.pCount_text.Text.Trim());
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "招聘人数请输入数字！");
                return;
            }

            // The remaining fields are only trimmed before saving.
            string zw = this.zw_text.Text.Trim();
            string company_text = this.company.Text.Trim();
            string yaoqiu = this.yaoqiu_text.Text.Trim();
            string lxr = this.lxr_text.Text.Trim();
            string mobile = this.mobile_text.Text.Trim();
            string dizhi = this.dizhi_text.Text.Trim();
            BLL._1zp._1Zp.Add(zw, company_text, pCount, yaoqiu, lxr, mobile, dizhi);
            Js.JsWindows4Mobile(this, "职位已经发布！");
            // Rebinding after the add makes the new post appear in the same response.
            BindCtrls();
            this.zw_text.Text = "";
            this.company.Text = "";
            this.yaoqiu_text.Text = "";
            this.lxr_text.Text = "";
            this.mobile_text.Text = "";
            this.dizhi_text.Text = "";
            this.pCount_text.Text = "";
        }
        protected void btn_search_Click(object sender, EventArgs e)
        {
            // Redirecting turns the search into a GET request, so the list is rebuilt by the
            // first-load branch with key in the query string.
            Response.Redirect("~/m/_1zp/default.aspx?key=" + this.t_key.Text.Trim());
        }

        
    }
}
