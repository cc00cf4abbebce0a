/*
 * Renders paging navigation as anchors and spans, or as li items inside a ul. At Init it reads the
 * current page from the query parameter named by PageargName. It also copies every other query
 * parameter into OtherQueryString, so that links keep them, and registers a script that jumps to a
 * typed page number. Render computes a window of PagerNum page numbers that contains CurrentPage.
 * It then writes the total, first, previous, numbered, next and last items. Each link is built as
 * URL?PageargName=N followed by OtherQueryString. PageargName must be set before Init for the page
 * number to be read under that name, and MaxPage before Render.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing;

namespace BrivaNor.BLL.Ctrls
{
    /// <summary>
    /// The CSS classes written here (pager_go_*, current, last_num, total) are the hooks for
    /// styling, and they differ between the LiModel and inline modes.
    /// </summary>
    [DefaultProperty("Text"), ToolboxData("<{0}:Pager runat=server></{0}:Pager>")]
    public class Pager : WebControl
    {
        /// <summary>
        /// When true, every item is wrapped in li and the whole output in a ul; otherwise spans and
        /// anchors are separated by &amp;nbsp;.
        /// </summary>
        public bool LiModel = false;//是否用li实现
        /// <summary>
        /// Enables the Go button and the text box whose id is PagerID, which the registered
        /// eaddpageindexgoto script reads.
        /// </summary>
        public bool _showJumperBtn = false;//显示页跳转按钮  默认不显示

        private bool _showNumPager = true;
        private bool _showPreBtn = true;
        private bool _showNextBtn = true;
        private bool _showFirstBtn = true;
        private bool _showLastBtn = true;
        private bool _showTotal = false;
        public bool ShowTotal { get { return _showTotal; } set { _showTotal = value; } }
        /// <summary>
        /// Printed only when ShowTotal is true; the pager does not derive it from MaxPage.
        /// </summary>
        private int _num_Total;
        public int NumTotal
        {
            get { return _num_Total; }
            set { _num_Total = value; }
        }
        public bool ShowNumPager
        {
            get { return _showNumPager; }
            set { _showNumPager = value; }
        }
        public bool ShowPreBtn
        {
            get { return _showPreBtn; }
            set { _showPreBtn = value; }
        }
        public bool ShowNextBtn
        {
            get { return _showNextBtn; }
            set { _showNextBtn = value; }
        }
        public bool ShowFirstBtn
        {
            get { return _showFirstBtn; }
            set { _showFirstBtn = value; }
        }
        public bool ShowLastBtn
        {
            get { return _showLastBtn; }
            set { _showLastBtn = value; }
        }
        private int _current_page;
        private int _num_page;
        /// <summary>
        /// Number of page links per window; an unset or zero value falls back to 5.
        /// </summary>
        public int PagerNum
        {
            get
            {
                if (_num_page == 0)
                    return 5;
                else
                    return _num_page;
            }
            set { _num_page = value; }
        }
        private int _max_page;
        private string _url;
        private string _page_arg_name;
        private string _other_query_string;
        private Color _forecolor2;


        /// <summary>
        /// Holds only the file name of the request path, so generated links are relative to the
        /// current directory.
        /// </summary>
        private string URL
        {
            get { return _url; }
            set { _url = value; }
        }
        public string OtherQueryString
        {
            get { return _other_query_string; }
            set { _other_query_string = value; }
        }
        public int CurrentPage
        {
            get { return _current_page; }
            set { _current_page = value; }
        }
        public int MaxPage
        {
            get { return _max_page; }
            set { _max_page = value; }
        }
        public string PageargName
        {
            get { return _page_arg_name; }
            set { _page_arg_name = value; }
        }
        public Color ForeColor2
        {
            get { return _forecolor2; }
            set { _forecolor2 = value; }
        }

        /// <summary>
        /// These defaults hold until Init, which resets CurrentPage to 1 and then overwrites it
        /// from the query string.
        /// </summary>
        public Pager()
        {
            CurrentPage = 1;
            MaxPage = 1;
            PageargName = "page";
            ForeColor = System.Drawing.Color.White;
            ForeColor2 = System.Drawing.Color.Gray;
            URL = "";
            OtherQueryString = "";
            this.Init += new EventHandler(Pager_Init);
        }

        /// <summary>
        /// The id of the jump text box, derived from the control ID so that the script and the
        /// input agree.
        /// </summary>
        private string PagerID
        {
            get { return this.ID + "_pager"; }
        }

        void Pager_Init(object sender, EventArgs e)
        {
            // Reset before parsing, so a request without the page parameter shows page 1.
            CurrentPage = 1;
            System.Web.HttpRequest Request = this.Page.Request;
            URL = System.IO.Path.GetFileName(Request.Path);
            foreach (string key in Request.QueryString.AllKeys)
            {
                if (key == PageargName)
                {
                    int parsedPage;
                    // A non-numeric value such as page=abc falls back to 1 instead of throwing.
                    CurrentPage = int.TryParse(Request[key], out parsedPage) ? parsedPage : 1;
                }
                else
                {
                    // Each preserved parameter is URL-encoded and prefixed with '&'. For example,
                    // ?page=3&kw=a b gives CurrentPage 3 and OtherQueryString "&kw=a+b".
                    OtherQueryString = OtherQueryString + "&" + System.Web.HttpUtility.UrlEncode(key) + "=" + System.Web.HttpUtility.UrlEncode(Request[key]);
                }
            }
            string Script;
            Script = "";
            Script += "<script language='JavaScript'>\r\n";
            Script += "function eaddpageindexgoto()\r\n";
            Script += "{\r\n";
            Script += "var p = document.getElementById('" + PagerID + "')\r\n";
            Script += "if(p.value != '')\r\n";
            Script += "{\r\n";
            // The static parts are JavaScript-string-encoded, and the typed page number is
            // URI-encoded in the browser before being placed between them.
            Script += "self.location.href='" + System.Web.HttpUtility.JavaScriptStringEncode(URL + "?" + PageargName + "=") + "' + encodeURIComponent(p.value) + '" + System.Web.HttpUtility.JavaScriptStringEncode(OtherQueryString) + "'\r\n";
            Script += "}\r\n";
            Script += "}\r\n";
            Script += "</script>\r\n";

            // The block is registered once per page under a fixed key. With several pagers, only
            // the first pager's script, bound to its PagerID, is emitted.
            if (!Page.IsClientScriptBlockRegistered("PageIndexScript"))
            {
                Page.RegisterClientScriptBlock("PageIndexScript", Script);
            }
        }

        protected override void Render(HtmlTextWriter output)
        {
            string RenderText = "";
            // A MaxPage of 0 is treated as a single page, so next and last are disabled when
            // CurrentPage is 1.
            if (MaxPage == 0)
            {
                MaxPage = 1;
            }
            WebColorConverter converter = new WebColorConverter();
            converter.ConvertToString(ForeColor);
            converter.ConvertToString(ForeColor2);
            // Guarantees a leading '&' so that a caller-supplied "a=1" can be appended after
            // page=N.
            if (OtherQueryString != "" && OtherQueryString.Substring(0, 1) != "&")
            {
                OtherQueryString = "&" + OtherQueryString;
            }

            if( _showJumperBtn)
            {
                RenderText += "<input class=\"go_pager_btn\" type=\"button\" value=\"确定\" onclick=\"eaddpageindexgoto()\">";
                RenderText += "<input class=\"go_pager_num\" type=\"text\" id=\"" + PagerID + "\">&nbsp;";
            }

            int i;
            // Window start, counted from 0. For CurrentPage 7 and PagerNum 5: 7/5=1 with remainder
            // 2, so the start is 5 and pages 6 to 10 are shown. For CurrentPage 10, the remainder
            // is 0, so the start is (2-1)*5=5, which keeps page 10 in the same window instead of
            // starting a new one.
            int start_page = this.CurrentPage / this.PagerNum;
            if (this.CurrentPage % this.PagerNum == 0)
            {
                start_page = (start_page - 1) * this.PagerNum;
            }
            else
            {
                start_page = start_page * this.PagerNum;
            }

            
            if (_showTotal)
            {
                if (LiModel)
                {
                    RenderText += "<li><span class=\"total\">总数：" + _num_Total + "</span></li>";
                }
                else
                {
                    RenderText += "<span class=\"total\">总数：" + _num_Total + "</span>";
                }
            }

            // On page 1, first and previous are rendered as plain text without links.
            if (this.CurrentPage == 1)
            {
                if (LiModel)
                {
                    if (_showFirstBtn)
                    {
                        RenderText += "<li class=pager_go_first_page><span>首页</span></li>";
                    }

                    if (_showPreBtn)
                    {
                        RenderText += "<li class=pager_go_pre_page><span>上一页</span></li>";
                    }
                }
                else
                {
                    if (_showFirstBtn)
                    {
                        RenderText += "<span class=pager_go_first_page>首页</span>" + "&nbsp;";
                    }

                    if (_showPreBtn)
                    {
                        RenderText += "<span class=pager_go_pre_page>上一页</span>" + "&nbsp;";
                    }

                }
            }
            else
            {
                if (LiModel)
                {
                    if(_showFirstBtn)
                    {
                        RenderText += "<li class=pager_go_first_page><a href=\"" + URL + "?" + PageargName + "=1" + OtherQueryString + "\">首页</a></li>";
                    }

                    if(_showPreBtn)
                    {
                        RenderText += "<li class=pager_go_pre_page><a href=\"" + URL + "?" + PageargName + "=" + System.Convert.ToString(CurrentPage - 1) + OtherQueryString + "\">上一页</a></li>";
                    }
                }
                else
                {
                    if(_showFirstBtn)
                    {
                        RenderText += "<a class=pager_go_first_page href=\"" + URL + "?" + PageargName + "=1" + OtherQueryString + "\">首页</a>&nbsp;";
                    }

                    if(_showPreBtn)
                    {
                        RenderText += "<a class=pager_go_pre_page href=\"" + URL + "?" + PageargName + "=" + System.Convert.ToString(CurrentPage - 1) + OtherQueryString + "\">上一页</a>&nbsp;";
                    }
                }
            }

            if (_showNumPager == true)
            {
                // CurrentPage 0 would give a start of -5; clamping keeps the numbers starting at
                // 1.
                if (start_page < 0)
                {
                    start_page = 0;
                }
                int num;
                string numpager = "";
                for (i = 1; i <= this.PagerNum; i++)
                {
                    num = start_page + i;
                    // The window stops at MaxPage, so the last window may be shorter than
                    // PagerNum. In that case no item gets the last_num class.
                    if (num > Convert.ToInt32(this.MaxPage))
                    {
                        break;
                    }

                    // The current page is rendered as text with the current class, not as a link.
                    if (num == this.CurrentPage)
                    {
                        if (LiModel)
                        {
                            numpager += "<li class=\"current" + (i == this.PagerNum ? " last_num" : "") + "\">" + num.ToString() + "</li>";
                        }
                        else
                        {
                            numpager += "<span class=\"current" + (i == this.PagerNum ? " last_num" : "") + "\">" + num.ToString() + "</span>&nbsp;";
                        }
                    }
                    else
                    {
                        if (LiModel)
                        {
                            numpager += "<li><a " + (i == this.PagerNum ? "class=\"last_num\"" : "") + " href=\"" + URL + "?" + PageargName + "=" + num.ToString() + OtherQueryString + "\">" + num.ToString() + "</a></li>";
                        }
                        else
                        {
                            numpager += "<a " + (i == this.PagerNum ? "class=\"last_num\"" : "") + " href=\"" + URL + "?" + PageargName + "=" + num.ToString() + OtherQueryString + "\">" + num.ToString() + "</a>&nbsp;";
                        }
                    }
                }

                RenderText += numpager;
            }

            // Only an exact match with MaxPage disables next and last. Any other value, including
            // one above MaxPage, renders them as links to CurrentPage+1 and MaxPage.
            if (this.CurrentPage == Convert.ToInt32(this.MaxPage))
            {
                if (LiModel)
                {
                    if (_showNextBtn)
                    {
                        RenderText += "<li class=pager_go_next_page_no><span>下一页</span></li>";
                    }

                    if (_showLastBtn)
                    {
                        RenderText += "<li class=pager_go_last_page_no><span>尾页</span></li>";
                    }
                }
                else
                {
                    if (_showNextBtn)
                    {
                        RenderText += "<span class=pager_go_next_page>下一页</span>" + "&nbsp;";
                    }

                    if (_showLastBtn)
                    {
                        RenderText += "<span class=pager_go_last_page>尾页</span>" + "&nbsp;";
                    }
                }
            }
            else
            {
                if (LiModel)
                {
                    if (_showNextBtn)
                    {
                        RenderText += "<li class=pager_go_next_page><a href=\"" + URL + "?" + PageargName + "=" + System.Convert.ToString(CurrentPage + 1) + OtherQueryString + "\">下一页</a></li>";
                    }

                    if (_showLastBtn)
                    {
                        RenderText += "<li class=pager_go_last_page><a href=\"" + URL + "?" + PageargName + "=" + System.Convert.ToString(this.MaxPage) + OtherQueryString + "\">尾页</a></li>";
                    }
                }
                else
                {
                    if (_showNextBtn)
                    {
                        RenderText += "<a class=pager_go_next_page href=\"" + URL + "?" + PageargName + "=" + System.Convert.ToString(CurrentPage + 1) + OtherQueryString + "\">下一页</a>&nbsp;";
                    }

                    if (_showLastBtn)
                    {
                        RenderText += "<a class=pager_go_last_page href=\"" + URL + "?" + PageargName + "=" + this.MaxPage + OtherQueryString + "\">尾页</a>&nbsp;";
                    }
                }
            }
            // RenderText is written in one call, wrapped in ul only in LiModel.
            if (LiModel)
            {
                output.Write("<ul>" + RenderText + "</ul>");
            }
            else
            {
                output.Write(RenderText);
            }

        }
    }
}
