/*
 * Lists job posts ten per page, filtered by search terms that _1Zp.AutoFillPostSearchKey collects.
 * It also lets a visitor publish a post after a captcha check, and deletes a post when the query
 * string asks for it and the two permission checks pass. Page_Load, a successful submit and a
 * search postback all go through BindCtrls, which reads the search terms and page number, fetches
 * the list, and sets the pager and the have/none panels.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using BrivaNor.BLL;
using CommonFunction = BrivaNor.BLL.CommonFunction;
using BrivaNor.Model._1ZP;
using BrivaNor.BLL._1zp;
using BrivaNor.UC.Common;





namespace BrivaNor._1ZP
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav.CurrentNavItem = NavItem.OneZp;
            // On postback the list is rebound only when the request carries a "key" value; other
            // postbacks, such as the submit button, rebind in their own handler.
            if (Page.IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request["key"]))
                {
                    BindCtrls();
                }
            }
            else
            {
                // Deletion needs Action=Del in the query string plus both checks as written:
                // IsAdmin true and Exists_Purview false. The id parameter must convert to an
                // integer or Convert.ToInt32 throws.
                if (Request.QueryString["Action"] == "Del" && BrivaNor.BLL.Admin.Account.IsAdmin() && !new BrivaNor.Code.Admin().Exists_Purview(null, "Manage_Look1zp"))
                {
                    _1Zp.Delete(Convert.ToInt32(Request.QueryString["id"]));
                    CommonFunction.WebPage.Js.RichJsWindows(this, "已经删除！");
                }
                BindCtrls();
            }
        }

        private void BindCtrls()
        {
            #region 获取搜索关键词
            PostSearchKey pss = _1Zp.AutoFillPostSearchKey();
            #endregion

            #region 页码
            int totalCount = 0;
            int pageCount = 0;
            int? pageId = CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
            int pageSize = 10;
            // A missing, unparsable or non-positive page parameter falls back to page 1.
            if (pageId == null || pageId.Value < 1)
            {
                pageId = 1;
            }
            #endregion

            #region 职位列表
            List<PostListItem> postList = _1Zp.List(pss,pageId.Value, pageSize, out totalCount, out pageCount);
            // A page beyond the end returns no rows even though posts exist. The last page is then
            // computed with ceiling division: 25 posts gives 25/10 = 2, and since 20 < 25 it
            // becomes page 3. The list is then fetched again.
            if (postList.Count == 0 && totalCount > 0)
            {
                pageId = totalCount / pageSize;
                if (pageId * pageSize < totalCount)
                {
                    pageId = pageId + 1;
                }
                postList = _1Zp.List(pss,pageId.Value, pageSize, out totalCount, out pageCount);
            }

            Companyzp.DataSource = postList;
            Companyzp.DataBind();
            

            #endregion

            #region 页数控件
            // With no pages the pager is hidden rather than showing an empty range.
            if (pageCount > 0)
            {
                Pager1.NumTotal = totalCount;
                Pager1.CurrentPage = pageId.Value < 1 ? 1 : pageId.Value;
                Pager1.MaxPage = pageCount;
            }
            else
            {
                Pager1.Visible = false;
            }
            #endregion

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

        protected void btn_submit_Click(object sender, ImageClickEventArgs e)
        {
            // The typed captcha is compared case-insensitively with the ImgCode value in the
            // yzmCookiestr cookie. A missing cookie counts as a mismatch.
            if (Request.Cookies["yzmCookiestr"] == null || yzm_text.Text.ToLower() != Request.Cookies["yzmCookiestr"]["ImgCode"].ToString().ToLower())
            {
                CommonFunction.WebPage.Js.RichJsWindows(this, "验证码不正确！");
            }
            else
            {
                int zw_num = 0;
                // Empty, non-numeric or out-of-range input makes Convert.ToInt32 throw. The
                // handler then shows an alert and returns before anything is saved.
                try
                {
                    zw_num = Convert.ToInt32(pCount_text.Text.Trim());
                }
                catch (Exception)
                {
                    CommonFunction.WebPage.Js.RichJsWindows(this, "招聘人数请输入数字！");
                    return;
                }
                string zw_name = zw_text.Text.Trim();
                string company_name = company.Text.Trim();
                string zp_yaoqiu = yaoqiu_text.Text.Trim();
                string zp_lxr = lxr_text.Text.Trim();
                string zp_mobile = mobile_text.Text.Trim();
                string zp_dizhi = dizhi_text.Text.Trim();
                _1Zp.Add(zw_name, company_name, zw_num, zp_yaoqiu, zp_lxr, zp_mobile, zp_dizhi);
                CommonFunction.WebPage.Js.RichJsWindows(this, "职位已经发布！");
                // The list is rebound after the insert so the new post appears, and the form
                // fields are cleared afterwards.
                BindCtrls();

                zw_text.Text = "";
                company.Text = "";
                yaoqiu_text.Text = "";
                lxr_text.Text = "";
                mobile_text.Text = "";
                dizhi_text.Text = "";
                pCount_text.Text = "";
            }
        }
    }
}
