/*
 * Lets a company account choose a page skin. Page_Load first applies any skin change requested
 * through the setskin parameter. Then, on first load only, it joins the account's row to its
 * current skin to decide which panel to show. Only eligible accounts get the skin list bound into
 * RP1, whose items call TemplatePic to render a cover image. All three database steps key on the
 * name value from the qyUser cookie.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BrivaNor.Code;
using System.Data;

namespace BrivaNor.Company
{
    public class Skin : Class1
    {
        public bool _show = true;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected LeftDH LeftPage;
        protected Label Label_Current_Skin_Name;
        protected Panel Panel_CanSetSkin;
        protected Repeater RP1;
        protected Panel Panel_CanNotSetSkin;
        protected ascx_PageFooter PageFooter;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyqyLogin();

            // ChangeSkin runs on every request, postbacks included, and before the permission
            // query, so a skin just set through setskin is already reflected in the Title read
            // below.
            ChangeSkin();

            if (!this.Page.IsPostBack)
            {
                //检查权限

                string qyUser = MyFormatstr(Request.Cookies["qyUser"]["name"]);

                string selpowersql = "select a.id,a.pname,a.famous,a.piczp,a.overtime,b.Company_Skin_ID,b.Title,b.TemplateFloder from Company_Basemeans a left join Company_Skin b on a.Company_Skin_ID=b.Company_Skin_ID where pname='" + qyUser + "'";
                DataTable dt_power = MyDataSet(selpowersql, "BrivaNor_Company_Skin_Power").Tables[0];

                // An account gets the default-skin view when it has no row, when famous and piczp
                // hold both listed values at once, or when overtime has passed; for example, an
                // overtime of yesterday blocks skin selection even for an account that otherwise
                // qualifies.
                if (dt_power.Rows.Count == 0 || (dt_power.Rows[0]["famous"].ToString() == "普通" && dt_power.Rows[0]["piczp"].ToString() == "未通过图招") || (Convert.ToDateTime(dt_power.Rows[0]["overtime"])) < DateTime.Now)
                {
                    Label_Current_Skin_Name.Text = "默认皮肤";
                    Panel_CanNotSetSkin.Visible = true;
                    Panel_CanSetSkin.Visible = false;

                }
                else
                {
                    // Title comes from the left join, so it is empty when the account's
                    // Company_Skin_ID matches no skin row.
                    Label_Current_Skin_Name.Text = dt_power.Rows[0]["Title"].ToString();
                    BindSkins();
                    Panel_CanNotSetSkin.Visible = false;
                    Panel_CanSetSkin.Visible = true;
                }
            
            }
        }

        /// <summary>
        /// Called from the repeater item template. Returns an img tag for cover.jpg inside the
        /// item's TemplateFloder only when that path contains /CompanyHome/Template; otherwise it
        /// returns an empty string and no image is rendered.
        /// </summary>
        public string TemplatePic()
        {
            string z = Eval("TemplateFloder").ToString();
            if (!z.Contains("/CompanyHome/Template"))
            {
                z = "";
            }
            else
            {
                z = "<img src='" + z + "/cover.jpg' />";
            }
            return z;
        }
 
        //换肤处理
        private void ChangeSkin()
        {
            try
            {
                if (!string.IsNullOrEmpty(Request["setskin"]))
                {
                    string qyUser = MyFormatstr(Request.Cookies["qyUser"]["name"]);
                    // Convert.ToInt32 throws on a non-numeric setskin, and the catch below shows
                    // that exception's message in the alert.
                    int skinid = Convert.ToInt32(Request["setskin"]);

                    string sql = "update Company_Basemeans set Company_Skin_ID ="+skinid+" where pname='"+qyUser+"'";
                    MysqlExecute(sql);

                    JsWindows("模板修改成功");

                }
            }
            catch (Exception ex)
            {
                JsWindows(ex.Message);
            }
        }

        //绑定
        private void BindSkins()
        {
            string qyUser = MyFormatstr(Request.Cookies["qyUser"]["name"]);
            // Lists every skin with an ID below 100, plus any skin whose Title contains the
            // account name; a user named abc would also see a skin titled "abc custom".
            string sql = "select Company_Skin_ID as SkinID,Title, TemplateFloder from Company_Skin where Company_Skin_ID<100 or Title like '%"+qyUser+"%'";

            DataTable dt = MyDataSet(sql, "BrivaNor_Company_Skin_Power").Tables[0];
            RP1.DataSource = dt;
            RP1.DataBind();
        }
    }
}
