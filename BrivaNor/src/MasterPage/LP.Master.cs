/*
 * Fills shared header values before content pages render. For non-"www" hosts it looks up a
 * sub-site display name, and it picks a login flag and back-office link from whichever login
 * cookies are present. It also trims the host name and binds the city list from the host table.
 * The markup reads the public fields, so it shows whatever values they hold when Page_Load ends.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BrivaNor.Code;

namespace BrivaNor.MasterPage
{
    public partial class LP : System.Web.UI.MasterPage
    {
        public BLL.Config.UIConfig ui = new BLL.Config.UIConfig();
        public string _host = null;
        /// <summary>
        /// 判断用户登录类型
        /// </summary>
        public string loginUrl;
        /// <summary>
        /// Stays "0" unless at least one of the four login cookies exists.
        /// </summary>
        public string loginSure = "0";
        public string fzName = "";
        public bool personCookie = false;
        protected void Page_Load(object sender, EventArgs e)
        {
            string _hostName = BrivaNor.BLL.SubSites.Host.GetCurrentHostDomain();
            if (_hostName != "www")
            {
                using (SqlDataReader dr = Host.host_TitleName(_hostName))
                {
                    if (dr.Read())
                    {
                        fzName = dr["Host_CnName"].ToString();
                    }

                }
            }
            /*求职者求职企业*/
            if (Request.Cookies["hunter_person"] != null || Request.Cookies["hunter_gs"] != null || Request.Cookies["PersonUser"] != null || Request.Cookies["CompanyUser"] != null)
            {
                loginSure = "1";
            }
            // The checks run in order and each one overwrites loginUrl, so with several cookies
            // the last match wins: CompanyUser beats PersonUser, which beats hunter_gs, which
            // beats hunter_person.
            if (Request.Cookies["hunter_person"] != null)
            {
                loginUrl = "<a class='link-text-menu' href='/lietou_Person/index.aspx' target='_blank'>进入猎头后台</a>";
            }
            if (Request.Cookies["hunter_gs"] != null)
            {
                loginUrl = "<a class='link-text-menu' href='/lietou_Company/default.aspx' target='_blank'>进入猎头公司后台</a>";
            }
            if (Request.Cookies["PersonUser"] != null)
            {
                personCookie = true;
                loginUrl = "<a class='link-text-menu' href='/Person/default.aspx' target='_blank'>进入求职者后台</a>";
            }
            if (Request.Cookies["CompanyUser"] != null)
            {
                loginUrl = "<a class='link-text-menu' href='/Company/' target='_blank'>进入企业后台</a>";
            }

            _host = this.Request.Url.Host;
            // Only hosts with three or more labels are trimmed, and only the first label is
            // removed. For example, "aa.bb.cc" has length 8 and its first dot at 2, so the start
            // is 3 and the length is 8-1-2=5, giving "bb.cc".
            if (_host.Split('.').Length > 2)
            {
                //按照第一个点分拆取二级域名，避免处理三级域名时，域名显示和逻辑处理时带上了三级分域的情况
                int indexStart = _host.IndexOf('.') + 1;
                int length = _host.Length - 1 - _host.IndexOf('.');
                _host = _host.Substring(indexStart, length);
            }

            cityList.DataSource = Host.HostTable();
            cityList.DataBind();
        }
    }
}
