/*
 * Edits a company's profile as a registration step. On first load it fills the dictionary-backed
 * dropdowns and the city selector, copies the company's stored row into the form and ticks the
 * benefit checkboxes found in the bztx text. On save, CheckInput must pass first. The handler then
 * converts each field, joins the ticked benefits into a comma string, calls UpdateDetails and
 * moves on to Contact.aspx. CheckInput stops at the first bad field with an alert, so the save
 * handler converts only values already shown to parse.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL;
using BrivaNor.Model;
using BrivaNor.UC.Ctrls;
using BrivaNor.Model.Dictionary.Enums;

namespace BrivaNor.Company.Register
{
    public partial class Profile : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin();
            if (!this.Page.IsPostBack)
            {
                FillData();
            }
        }

        private void FillData()
        {
            string username = BLL.Company.Account.GetCurrentUserUsername();

            // Item lists and selector settings are set up before the stored row is read, so the
            // SelectItem assignments further down pick from populated controls.
            DDL_CompanySizeTypeID.IntItems(DictionaryType.qygm);
            DDL_TradeID.IntItems(DictionaryType.zwtype);
            DDL_CompanyTypeID.IntItems(DictionaryType.qylx);
            DDL_CityID.DictionaryType = DictionaryType.city;
            DDL_CityID.ViewType = PopDivSelecterViewType.Group;
            // The city selector allows one selected item, matching the single city_id converted on
            // save.
            DDL_CityID.MaxSelectedItemsNum = 1;
            DataTable dt = BLL.Company.Company.GetCompanyDetails(username);
            if (dt.Rows.Count > 0)
            {                
                DataRow r = dt.Rows[0];
                t_CompanyName.Text = r["qyname"].ToString();
                // A null founding date shows as an empty box; any other value is shown as
                // year-month-day with no time part.
                t_CompanyStartDate.Text = r["qycltime"] is DBNull ? "" : Convert.ToDateTime(r["qycltime"]).ToString("yyyy-MM-dd");
                t_RegisterMoney.Text = r["qymoney"].ToString();
                t_Introduce.Text = r["qyjj"].ToString();


                // Each selection is given as a ListItem whose value is the stored id; its text is
                // left empty.
                DDL_CityID.SelectItem = new ListItem("", r["qyfromid"].ToString()) ;
                DDL_CompanySizeTypeID.SelectItem = new ListItem("", r["CompanySizeTypeID"].ToString()); 
                DDL_TradeID.SelectItem = new ListItem("", r["TradeID"].ToString()); ;
                DDL_CompanyTypeID.SelectItem = new ListItem("", r["CompanyTypeID"].ToString());

                // A checkbox is ticked when its value occurs anywhere in the bztx string. For
                // example, ",2,5" ticks the items valued "2" and "5".
                string fuli = r["bztx"].ToString();
                for (int i = 0; i < cb_Fuli.Items.Count; i++)
                {
                    if (fuli.Contains(cb_Fuli.Items[i].Value))
                    {
                        cb_Fuli.Items[i].Selected = true;
                    }
                }
               
            }
            else
            {
                Response.Redirect("~/");
            }
        }

        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            // Nothing is saved when CheckInput fails, because it has already shown its own alert.
            if (CheckInput())
            {
                //获取各项参数数据

                 int company_size_type_id = Convert.ToInt32(DDL_CompanySizeTypeID.SelectItem.Value);
                 int trade_id = Convert.ToInt32(DDL_TradeID.SelectItem.Value);
                 int company_type_id = Convert.ToInt32(DDL_CompanyTypeID.SelectItem.Value);
                 int city_id = Convert.ToInt32(DDL_CityID.SelectItem.Value);
                 // Amounts outside the int range cannot reach this line, because CheckInput
                 // applies the same conversion and rejects them.
                 int register_money = Convert.ToInt32(t_RegisterMoney.Text.Trim());
                 DateTime StartDate = Convert.ToDateTime(t_CompanyStartDate.Text.Trim());
                 string CompanyName = CommonFunction.Str.StrEncode.FormatStr(t_CompanyName.Text.Trim());
                 string Introduce = CommonFunction.Str.StrEncode.FormatStr(t_Introduce.Text.Trim());

                 
                 // Each ticked value is appended with a leading comma, so ticking "2" and "5"
                 // gives ",2,5", and ticking nothing gives an empty string. FillData reads this
                 // format back with Contains.
                 string fuli = "";
                 for (int i = 0; i < cb_Fuli.Items.Count; i++)
                 {
                     if (cb_Fuli.Items[i].Selected)
                     {
                         fuli = fuli + "," + cb_Fuli.Items[i].Value;
                     }
                 }

                 string username = BLL.Company.Account.GetCurrentUserUsername();

                BLL.Company.Company.UpdateDetails(username, company_size_type_id, trade_id, company_type_id,
                    city_id, StartDate, CompanyName, register_money, Introduce, fuli);
                // This is a relative redirect to the contact step in the same folder.
                Response.Redirect("Contact.aspx");
            }
           
        }

        /// <summary>
        /// Checks run in a fixed order: name, company type, trade, city, registered capital, size,
        /// then start date. The first failure shows its alert and returns false. Each dropdown
        /// value must convert to an int greater than 0, and a value that fails to convert gets the
        /// same alert as 0 or a negative id.
        /// </summary>
        private bool CheckInput()
        {
            if (t_CompanyName.Text.Trim() == "")
            {
                CommonFunction.WebPage.Js.JsWindows("请填写企业名称！");
                return false;
            }
            try
            {
                int companytype = Convert.ToInt32(DDL_CompanyTypeID.SelectItem.Value);
                if (companytype <= 0)
                {
                    CommonFunction.WebPage.Js.JsWindows("请选择企业类型！");
                    return false;
                }
            }
            catch (Exception exp)
            {
                CommonFunction.WebPage.Js.JsWindows("请选择企业类型！");
                return false;
            }

            try
            {
                int tradeid = Convert.ToInt32(DDL_TradeID.SelectItem.Value);
                if (tradeid <= 0)
                {
                    CommonFunction.WebPage.Js.JsWindows("请选择企业行业！");
                    return false;
                }
            }
            catch (Exception exp)
            {
                CommonFunction.WebPage.Js.JsWindows("请选择企业行业！");
                return false;
            }

            try
            {
                int cityid = Convert.ToInt32(DDL_CityID.SelectItem.Value);
                if (cityid <= 0)
                {
                    CommonFunction.WebPage.Js.JsWindows("请选择所在城市！");
                    return false;
                }
            }
            catch (Exception exp)
            {
                CommonFunction.WebPage.Js.JsWindows("请选择所在城市！");
                return false;
            }


            try
            {
                // Only whether the text converts to an int is checked. Zero and negative amounts
                // pass, while non-numeric or out-of-range text shows the number-format alert.
                int tmp = Convert.ToInt32(t_RegisterMoney.Text);
            }
            catch (Exception exp)
            {
                CommonFunction.WebPage.Js.JsWindows("企业注册资金格式必须是数字！");
                return false;
            }

            try
            {
                int sizetypeid = Convert.ToInt32(DDL_CompanySizeTypeID.SelectItem.Value);
                if (sizetypeid <= 0)
                {
                    CommonFunction.WebPage.Js.JsWindows("请选择企业人数！");
                    return false;
                }
            }
            catch (Exception exp)
            {
                CommonFunction.WebPage.Js.JsWindows("请选择企业人数！");
                return false;
            }

            try
            {
                // The date must convert with Convert.ToDateTime under the current culture;
                // otherwise the date-format alert is shown.
                DateTime tmp = Convert.ToDateTime(t_CompanyStartDate.Text.Trim());
            }
            catch (Exception ex)
            {
                CommonFunction.WebPage.Js.JsWindows("成立时间格式不正确！");
                return false;
            }

            return true;
        }
    }
}
