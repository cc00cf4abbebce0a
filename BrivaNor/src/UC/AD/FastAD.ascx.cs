/*
 * Shows a list of ads for one ad type. Its settings live in ViewState, so values set before the
 * first render survive postbacks. The repeater is bound only on the first request, using the type
 * id and an optional count.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.Model.AD;

namespace BrivaNor.UC.AD
{
    public partial class FastAD : System.Web.UI.UserControl
    {
        public int AdTypeID
        {
            // An unset AdTypeID reads as 0, because Convert.ToInt32 turns null into 0.
            get { return Convert.ToInt32(ViewState["AdTypeID"]); }
            set { ViewState["AdTypeID"] = value; }
        }

        public int? ShowNum
        {
            get
            {
                // Null means no count was set, and it is passed on as is to GetAds4Show.
                if (ViewState["ShowNum"] == null)
                {
                    return null;
                }
                else
                {
                    return Convert.ToInt32(ViewState["ShowNum"]);
                }
            }
            set { ViewState["ShowNum"] = value; }
        }

        public string ClassName
        {
            // ClassName must be set before it is read; an unset entry is null in ViewState, and
            // calling ToString on it throws.
            get { return ViewState["ClassName"].ToString(); }
            set { ViewState["ClassName"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                rp_ads.DataSource = BrivaNor.BLL.AD.FastAD.GetAds4Show(
                    new FastAdSearchKey{ 
                        AdTypeID=AdTypeID,ShowNum=ShowNum});
                rp_ads.DataBind();
            }
        }
    }
}
