/*
 * A user control that lists the first page of openings for one job class, with page size p_PopNum.
 * Both settings are kept in ViewState and default to 5 and -1 when unset. They are read only on
 * the first request, so the host page must set them before this control's Page_Load runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.Admin;
using BrivaNor.BLL.Config;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.BLL.Hunter;
using BrivaNor.Model.Dictionary;
using BrivaNor.Model.Hunter.Model;

namespace BrivaNor.Hunter.UC
{
    public partial class GroupItem : System.Web.UI.UserControl
    {
        /// <summary>
        /// 数量
        /// </summary>
        public int p_PopNum
        {
            get {
                // An unset value gives 5; a set value survives postbacks through ViewState.
                if (ViewState["p_PopNum"] == null)
                {
                    return 5;
                }
                return Convert.ToInt32(ViewState["p_PopNum"]);
            }
            set { ViewState["p_PopNum"] = value; }
        }

        /// <summary>
        /// 当前职位分类
        /// </summary>
        public int p_PostID
        {
            get { 
                // -1 marks an unset class and is passed to JobTreeID unchanged.
                if(ViewState["p_PostID"]==null)
                {
                    return -1;
                }
                return Convert.ToInt32(ViewState["p_PostID"]);
            }
            set { ViewState["p_PostID"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                PostSearchkey key = new PostSearchkey();
                key.IsPast = true;
                key.JobTreeID = p_PostID;
                int pagecount = 0;
                int count = 0;
                // Requests page 1 with p_PopNum rows per page. pagecount and count are filled by
                // ref but not used afterwards.
                var ls = BrivaNor.BLL.Hunter.Posts.List(key, 1, p_PopNum, ref pagecount, ref count);
                Repeater_posts.DataSource = ls;
                Repeater_posts.DataBind();
            }
        }
    }
}
