/*
 * Lets a logged-in company place its location on a map. On first load FillData reads the company
 * row into the ViewState-backed mapkey, falling back to the configured default point when none is
 * stored. On save the posted "x,y" text is split into two numbers, written through
 * Company.UpdateMapKey and then reloaded the same way. ss separately builds a BMap script fragment
 * whose content depends on the text returned by HHLimit.Command.s_copyright().
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Map;

namespace BrivaNor.Company.Profile
{
    using Account = BrivaNor.BLL.Company.Account;
    public partial class Map : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the point as "x,y" text across postbacks; a missing or empty ViewState entry reads
        /// back as Config.company_default_map_point, so callers never get an empty value.
        /// </summary>
        public string mapkey
        {
            get
            {

                if (ViewState["mapkey"] == null || ViewState["mapkey"].ToString() == "")
                {

                    return BrivaNor.BLL.Map.Config.company_default_map_point;
                }
                else
                {
                    return ViewState["mapkey"].ToString();
                }
            }
            set
            {
                ViewState["mapkey"] = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Login is checked before anything else, including the first-load read of the company
            // row.
            Account.CheckLogin();
            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Profile;

            if (!Page.IsPostBack)
            {
                FillData();
            }
        }
        private void FillData()
        {
            DataTable dt = BrivaNor.BLL.Company.Company.GetCompanyDetails(Account.GetCurrentUserUsername());
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                mapkey = dr["mapkey"].ToString();
                if (mapkey == "")
                {
                    mapkey = BrivaNor.BLL.Map.Config.company_default_map_point;
                }
            }
            else
            {
                // When the current user has no company row, the browser is sent to the site root.
                Response.Redirect("~/");
            }


        }
        public static string ss()
        {
            string str = null;
            if (HHLimit.Command.s_copyright().Contains("未"))
            {
                str = "var myCopyright = new BMap.CopyrightControl({ offset: new BMap.Size(155, -2) }) //设置版权信息偏移量    \r\n            map.addControl(myCopyright); //为地图添加版权控件    \r\n            myCopyright.addCopyright({ id: 1, \r\n            content: '<a href=\"http://ww.recruitplatform.example\" target=_blank><img src=\"http://www.recruitplatform.example/images/logo.gif\" /> 大型招聘网站平台。</a>' })\r\n            var contextMenu = new BMap.ContextMenu();";
            }
            else
            {
                str = "var contextMenu = new BMap.ContextMenu();";
            }
            return str;
        }
        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            // This is assigned before the empty check, so an empty post stores "" and mapkey then
            // reads back as the default point.
            mapkey = mapkey_Text.Value;
            if (string.IsNullOrEmpty(mapkey_Text.Value))
            {
                Js.RichJsWindows(this, "请标注地图位置！");
                return;
            }
            string pname = Account.GetCurrentUserUsername();
            // The value must be "x,y" text: for "116.4,39.9", x is 116.4 and y is 39.9, and any
            // parts after the second are ignored.
            string[] strs = mapkey.Split(',');
            double x = Convert.ToDouble(strs[0]);
            double y = Convert.ToDouble(strs[1]);
            BrivaNor.BLL.Company.Company.UpdateMapKey(pname, x, y);
            Js.RichJsWindows(this, "标注地图位置已经保存！");
            FillData();
        }
    }
}
