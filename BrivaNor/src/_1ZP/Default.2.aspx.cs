/*
 * Shows a paged, searchable list of _1Zp postings together with a form for submitting a new one.
 * On first load, an admin request with Action=Del first deletes the posting given by id and then
 * lists. On postback the list is rebuilt only when a key field is posted, while the submit handler
 * rebuilds it itself after adding. BindCtrls takes the page number from the URL and a search key
 * from _1Zp.AutoFillPostSearchKey, then drives the repeater, the pager and the result and
 * no-result panels.
 */
using System;
using System.Collections.Generic;
using System.Web;
using BrivaNor.Model._1ZP;
using BrivaNor.BLL._1zp;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor._1ZP
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav.CurrentNavItem = BrivaNor.UC.Common.NavItem.OneZp;

            if (!Page.IsPostBack)
            {
                //默认显示页面
                if (Request.QueryString["Action"] == "Del" && BrivaNor.BLL.Admin.Account.IsAdmin() && !new BrivaNor.Code.Admin().Exists_Purview(null, "Manage_Look1zp"))
                {
                    // Convert.ToInt32 turns a missing id into 0 and throws on non-numeric text;
                    // deletion runs only for an admin when Exists_Purview, called with a null
                    // name, returns false.
                    _1Zp.Delete(Convert.ToInt32(Request.QueryString["id"]));
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "已经删除！");
                }
                BindCtrls();
            }
            else 
            {
                //搜索
                if (!String.IsNullOrEmpty(Request["key"]))
                {
                    //当用户提交查询请求时
                    BindCtrls(); 
                }
            }
        }

        /// <summary>
        /// Called on first load, on a keyed search postback and after a submission, reading the
        /// page and the search state afresh each time.
        /// </summary>
        private void BindCtrls()
        {
            int total_count = 0;
            int total_page = 0;
            int? pageCurrent = UrlParam.GetCanNullParam_Int("page", Request, Server);
            // A null or below-1 page falls back to page 1.
            if (!pageCurrent.HasValue || pageCurrent.Value < 1) pageCurrent = 1;
            const int pagesize = 10;

            PostSearchKey searchKey = _1Zp.AutoFillPostSearchKey();
            List<PostListItem> list = _1Zp.List(searchKey, pageCurrent.Value, pagesize, ref total_count, ref total_page);

            //当前页码超出数据范围时的处理
            {
                // A page past the end returns no rows while total_count is still positive, so the
                // last page is recomputed; for example 25 rows at 10 per page gives 25/10=2,
                // 2*10<25 raises it to 3, and the list is read again.
                if (list.Count == 0 && total_count > 0)
                {
                    //计算取得最末尾的当前页码
                    pageCurrent = total_count / pagesize;

                    //末页还有剩余数据时 调整为最末页
                    if (pageCurrent * pagesize < total_count)
                    { pageCurrent = pageCurrent + 1; }

                    //重新读取一次
                    list = _1Zp.List(searchKey, pageCurrent.Value, pagesize, ref total_count, ref total_page);
                }
            }

            //数据绑定
            Companyzp.DataSource = list;
            Companyzp.DataBind();

            //页码绑定
            if (total_page > 0)
            {
                // The pager is set up only when the query reports at least one page, and hidden
                // otherwise.
                Pager1.NumTotal = total_count;
                Pager1.CurrentPage = (pageCurrent.Value < 1) ? 1 : pageCurrent.Value;
                Pager1.MaxPage = total_page;
            }
            else {
                Pager1.Visible = false;
            }


            //显示隐藏“查询结果”校验
            if (list.Count > 0)
            {
                // Exactly one of p_have and p_no is visible, chosen by whether this page has rows.
                p_have.Visible = true;
                p_no.Visible = false;
            }
            else
            {
                p_have.Visible = false;
                p_no.Visible = true;
            }

        }

        protected void btn_submit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            //1.检查验证码
            if (Request.Cookies["yzmCookiestr"] == null || yzm_text.Text.ToLower() != Request.Cookies["yzmCookiestr"]["ImgCode"].ToString().ToLower())
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "验证码不正确！");
            }
            else
            {
                //2.插入数据库
                int iPeopleCount = 0;
                try
                {
                    // Convert.ToInt32 throws on empty, non-numeric or out-of-range text; that is
                    // reported and stops the submission before any insert.
                    iPeopleCount = Convert.ToInt32(pCount_text.Text.Trim());
                }
                catch (Exception)
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "招聘人数请输入数字！");
                    return;
                }
                string sJobName = zw_text.Text.Trim();
                string sCompany = company.Text.Trim();
                string sJobRequirement = yaoqiu_text.Text.Trim();
                string sContact = lxr_text.Text.Trim();
                string sTel = mobile_text.Text.Trim();
                string sAddress = dizhi_text.Text.Trim();
                _1Zp.Add(sJobName, sCompany, iPeopleCount, sJobRequirement, sContact, sTel, sAddress);
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "职位已经发布！");
                // Page_Load ran before the insert and rebinds on postback only when key is
                // present, so this call makes the new posting show.
                BindCtrls();

                //清空当前文本框

                this.zw_text.Text = "";
                // Inputs are cleared only after a successful add, so a wrong image code or a bad
                // count keeps what the user typed.
                this.company.Text = "";
                this.yaoqiu_text.Text = "";
                this.lxr_text.Text = "";
                this.mobile_text.Text = "";
                this.dizhi_text.Text = "";
                this.pCount_text.Text = "";
            }
        }

    }
}
