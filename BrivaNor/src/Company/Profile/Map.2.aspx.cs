/*
 * Lets a company save its map location. On first load, FillData reads the company row and keeps
 * its map key in ViewState, with a configured default point used when the key is missing. If the
 * row is absent, the user is sent to the site root. Saving reads the marked point from the page's
 * text field, parses it as "x,y", stores both numbers and reloads the data. The static ss() builds
 * the map script that the page needs.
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

using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.Map;

namespace BrivaNor.Company.Profile
{
    /// <summary>
    /// 地图
    /// </summary>
    public class Map : System.Web.UI.Page
    {
        protected UserControls.Nav Nav2;
        protected Menu Menu1;
        protected HtmlInputText mapkey_Text;
        protected ImageButton btn_save;
        
        /// <summary>
        /// 地图标记
        /// </summary>
        public String mapkey
        {
            set { ViewState["mapkey"] = value; }
            // Falls back to the configured default point when ViewState has no value or an empty
            // one, so readers of this property get the default instead of an empty string.
            get
            {
                if (ViewState["mapkey"]==null || ViewState["mapkey"].ToString()=="")
                {
                    return BrivaNor.BLL.Map.Config.company_default_map_point;
                }
                return ViewState["mapkey"].ToString();
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();

            Nav2.CurrentNavItem = UserControls.NavItem.Profile;

            if (!this.Page.IsPostBack)
            {
                FillData();
            }
        }

        /// <summary>
        /// Returns the user to the site root when no details row exists for the username; otherwise
        /// only the first row's mapkey is used.
        /// </summary>
        private void FillData()
        {
            String pname = Account.GetCurrentUserUsername();

            System.Data.DataTable dtTemp = BrivaNor.BLL.Company.Company.GetCompanyDetails(pname);
            if (dtTemp.Rows.Count > 0)
            {
                System.Data.DataRow dr = dtTemp.Rows[0];

                mapkey = dr["mapkey"].ToString();
                if (mapkey == "")
                {
                    mapkey = BrivaNor.BLL.Map.Config.company_default_map_point;
                }

            }
            else
            {
                Response.Redirect("~/");
            }

        }

        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {

            mapkey = mapkey_Text.Value;
            if (string.IsNullOrEmpty(mapkey))
            {
                Js.RichJsWindows(this, "请标注地图位置！");
                return;
            }

            String pname = Account.GetCurrentUserUsername();
            String[] strs = mapkey.Split(',');
            double map_point_x = Convert.ToDouble(strs[0]);
            double map_point_y = Convert.ToDouble(strs[1]);
            BrivaNor.BLL.Company.Company.UpdateMapKey(pname, map_point_x, map_point_y);
            Js.RichJsWindows(this, "标注地图位置已经保存！");

            // Reloads the key from the database so ViewState holds the saved value, not only what
            // was typed.
            FillData();

        }

        public static string ss()
        {
            string ss = null;
            if (HHLimit.Command.s_copyright().Contains("未"))
            {
                ss = "var myCopyright = new BMap.CopyrightControl({ offset: new BMap.Size(155, -2) }) //设置版权信息偏移量    \r\n            map.addControl(myCopyright); //为地图添加版权控件    \r\n            myCopyright.addCopyright({ id: 1, \r\n            content: '<a href=\"http://www.recruit-platform.example\" target=_blank><img src=\"http://www.recruit-platform.example/images/logo.gif\" /> 大型招聘网站平台。</a>' })\r\n            var contextMenu = new BMap.ContextMenu();";
            }
            else
            {
                ss = "var contextMenu = new BMap.ContextMenu();";
            }
          
            return ss;
        }   
    }
}
