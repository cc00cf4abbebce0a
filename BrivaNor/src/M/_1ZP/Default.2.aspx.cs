/*
 * Public mobile page for a quick job board. BindCtrls lists posts ten per page, using the search
 * key built by _1Zp.AutoFillPostSearchKey. The save handler adds a new post after a captcha and
 * head-count check, and the search handler reloads the page with the typed key.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using BrivaNor.Model._1ZP;
using BrivaNor.BLL._1zp;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.M._1ZP
{
    /// <summary>
    /// default 继承Page基类
    /// </summary>
    [Serializable]
    public partial class Default : Page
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
            int DataCount = 0, PageCount = 0;

            //根据请求获取页码
            int? page = UrlParam.GetCanNullParam_Int("page", Request, Server);
            int PageSize = 10;//读取数目
            if (!page.HasValue || page.Value < 1)
            {
                page = 1;
            }

            //页面搜索关键字
            PostSearchKey key = _1Zp.AutoFillPostSearchKey();

            //读取数据
            List<PostListItem> l = _1Zp.List(key, page.Value, PageSize, ref DataCount, ref PageCount);

            //如果当前页面读不到数据，那么重新读取和转页
            if (l.Count == 0 && DataCount > 0)
            {
                // The page number is rounded up to the last page: 45 posts give 4, then 5, and
                // page 5 is read again.
                page = DataCount / PageSize;
                if (page * PageSize < DataCount) { page += 1; }
                l = _1Zp.List(key, page.Value, PageSize, ref DataCount, ref PageCount);
            }

            // The list is bound even when empty; the p_have and p_no panels decide which part is
            // shown.
            Companyzp.DataSource = l;
            Companyzp.DataBind();
            if (PageCount > 0)
            {
                Pager1.NumTotal = DataCount;
                Pager1.CurrentPage = page.Value < 1 ? 1 : page.Value;
                Pager1.MaxPage = PageCount;
            }
            else
            {
                Pager1.Visible = false;
            }
            if (l.Count > 0)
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
            // The captcha text must match the ImgCode value in the yzmCookiestr cookie, compared
            // case-insensitively. Without the cookie, the post is refused.
            if (Request.Cookies["yzmCookiestr"] == null || yzm_text.Text.ToLower() != Request.Cookies["yzmCookiestr"]["ImgCode"].ToString().ToLower())
            {
                Js.JsWindows4Mobile(this, "验证码不正确！");
                return;
            }
            int pCount = 0;
            try
            {
                // The head count must parse as an integer. The other fields are only trimmed and
                // may be empty.
                pCount = Convert.ToInt32(pCount_text.Text.Trim());
            }
            catch (Exception ex)
            {
                Js.JsWindows4Mobile(this, "招聘人数请输入数字！");
                return;
            }
            string zw = zw_text.Text.Trim();
            string company1 = company.Text.Trim();
            string yaoqiu = yaoqiu_text.Text.Trim();
            string lxr = lxr_text.Text.Trim();
            string mobile = mobile_text.Text.Trim();
            string dizhi = dizhi_text.Text.Trim();
    
            // After adding, the list is rebound so the new post can appear, and the form is then
            // cleared.
            _1Zp.Add(zw, company1, pCount, yaoqiu, lxr, mobile, dizhi);
            Js.JsWindows4Mobile(this, "职位已经发布！");
            BindCtrls();
            zw_text.Text = "";
            company.Text = "";
            yaoqiu_text.Text = "";
            lxr_text.Text = "";
            mobile_text.Text = "";
            dizhi_text.Text = "";
            pCount_text.Text = "";
        }

        protected void btn_search_Click(object sender, EventArgs e)
        {
            // The trimmed text is appended as the key query value. The redirect makes a fresh
            // request, so BindCtrls runs again as a first load.
            Response.Redirect("~/m/1zp/default.aspx?key=" + t_key.Text.Trim());
        }
    }
}
