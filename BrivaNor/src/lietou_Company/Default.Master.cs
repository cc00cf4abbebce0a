/*
 * Master page for the hunter company area. Each load first calls Hunter_gs_Login. When a hunter_gs
 * cookie is present, it loads that company's record into model and queries system messages for the
 * company with look=1. If any rows come back, newMsg becomes "show" and Update_hunterID_look is
 * called for the same company id.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using ClassLibrary1;
using BrivaNor.Code;

namespace BrivaNor.lietou_Company
{
    public class Default : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Stays -1 when no hunter_gs cookie arrives. Otherwise it holds the cookie's integer, and
        /// int.Parse throws on non-numeric text.
        /// </summary>
        public int _cookie = -1;
        public Model.Hunter_gs_Basemeans model = new Model.Hunter_gs_Basemeans();
        private BLL.Hunter_gs_Basemeans bll = new BLL.Hunter_gs_Basemeans();
        private Class1 c1 = new Class1();
        /// <summary>
        /// Starts as "hide" and changes to "show" only when the message query returns rows.
        /// </summary>
        public string newMsg = "hide";
        protected ContentPlaceHolder TitleContent;
        protected ContentPlaceHolder head;
        protected ContentPlaceHolder ContentPlaceHolder1;
        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_gs_Login();
            if (this.Request.Cookies["hunter_gs"] != null)
            {
                _cookie = int.Parse(this.Request.Cookies["hunter_gs"].Value);
                model = bll.GetModel(_cookie);
                // 系统消息显示
                Code.systemMsg msg = new Code.systemMsg();
                DataTable dt = msg.GetList("hunter_gs_id=" + _cookie + " and look=1").Tables[0];
                if (dt.Rows.Count > 0)
                {
                    newMsg = "show";
                    msg.Hunter_gs_id = _cookie;
                    msg.Update_hunterID_look();
                }
            }
        }
    }
}
