/*
 * Lets a logged-in employer view and edit its company profile. On the first request, FillData
 * fills the dictionary-backed drop-downs and the city selector. It then copies the saved company
 * row into the controls, or sends the user to the site root when no row exists. On postback,
 * btn_save_Click1 goes on only when CheckInput passes: it converts the control values to typed
 * fields, joins the ticked benefits into one string, updates the record and moves to the contact
 * step. The login check runs on every request before any of this.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BrivaNor.UC.Common;

using BrivaNor.Model.Company;
using BrivaNor.Model.Dictionary.Enums;

using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.Company;
using BrivaNor.UC.Ctrls;

namespace BrivaNor.Company.Register
{
    using Account = BrivaNor.BLL.Company.Account;
    public class Profile : System.Web.UI.Page
    {
        protected Nav Nav2;
        protected HotPosts HotPosts1;
        protected TextBox t_CompanyName;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_CompanyTypeID;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_TradeID;
        protected PopDivSelecter DDL_CityID;
        protected TextBox t_RegisterMoney;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_CompanySizeTypeID;
        protected TextBox t_CompanyStartDate;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected CheckBoxList cb_Fuli;
        protected TextBox t_Introduce;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected ImageButton btn_next_step;

        #region Page_Load 和 FillData 方法
        protected void Page_Load(object sender, EventArgs e)
        {
            Account.CheckLogin();
            // The load runs only on the first request, so the values the user posts back are not
            // overwritten by the saved ones before the save handler reads them.
            if (!Page.IsPostBack)
            {
                FillData();
            }
        }

        private void FillData()
        {
            string username = Account.GetCurrentUserUsername();            
            // The lists are filled before any saved value is assigned, so the SelectItem
            // assignments below have items to match against.
            DDL_CompanySizeTypeID.IntItems(DictionaryType.Single_Company_CompanySizeType);
            DDL_TradeID.IntItems(DictionaryType.Single_Company_Trade);
            DDL_CompanyTypeID.IntItems(DictionaryType.Single_Company_CompanyType);
            
            DDL_CityID.DictionaryType = DictionaryType.Single_Company_Area;
            DDL_CityID.ViewType = PopDivSelecterViewType.Group;
            // One item at most fits the single city id that is stored and later parsed as one
            // integer.
            DDL_CityID.MaxSelectedItemsNum = 1;

            //初始化控件值
            DataTable dt_details = BrivaNor.BLL.Company.Company.GetCompanyDetails(username);
            if (dt_details.Rows.Count > 0)
            {
                DataRow row = dt_details.Rows[0];

                t_CompanyName.Text = row["qyname"].ToString();

                // A null founding date leaves the box empty; otherwise the date is shown as
                // yyyy-MM-dd, a form Convert.ToDateTime reads back on save.
                t_CompanyStartDate.Text = row["qycltime"] is DBNull ? "" : Convert.ToDateTime(row["qycltime"]).ToString("yyyy-MM-dd");

                t_RegisterMoney.Text = row["qymoney"].ToString();
                t_Introduce.Text = row["qyjj"].ToString();

                // Only Value is set; Text stays empty, so the saved id alone decides the
                // selection.
                DDL_CityID.SelectItem = new ListItem { Text = "", Value = row["qyfromid"].ToString() };

                DDL_CompanySizeTypeID.SelectItem = new ListItem { Text = "", Value = row["CompanySizeTypeID"].ToString() };
                DDL_TradeID.SelectItem = new ListItem { Text = "", Value = row["TradeID"].ToString() };
                DDL_CompanyTypeID.SelectItem = new ListItem { Text = "", Value = row["CompanyTypeID"].ToString() };

                // The benefits column holds the chosen values joined by commas, and each checkbox
                // is ticked when its value occurs in that string.
                string bztxStr = row["bztx"].ToString();
                for (int i = 0; i < cb_Fuli.Items.Count; i++)
                {
                    if (bztxStr.Contains(cb_Fuli.Items[i].Value))
                    {
                        cb_Fuli.Items[i].Selected = true;
                    }
                }
            }
            else
            {
                // Response.Redirect ends the response by default, so without a company row the
                // form is never shown.
                Response.Redirect("~/");
            } 
        }
        #endregion

        #region btn_btn_save_Click1 和 CheckInput
        /// <summary>
        /// On a failed check the user sees one alert and stays on the page with their input kept.
        /// </summary>
        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            if (CheckInput())
            {
                // These conversions repeat the ones CheckInput has just tried on the same
                // controls.
                int CompanySizeTypeID = Convert.ToInt32(DDL_CompanySizeTypeID.SelectItem.Value);
                int TradeID = Convert.ToInt32(DDL_TradeID.SelectItem.Value);
                int CompanyTypeID = Convert.ToInt32(DDL_CompanyTypeID.SelectItem.Value);
                int qyfromshow = Convert.ToInt32(DDL_CityID.SelectItem.Value);
                int qymoney = Convert.ToInt32(t_RegisterMoney.Text.Trim());
                DateTime qycltime = Convert.ToDateTime(t_CompanyStartDate.Text.Trim());
                string qyname = StrEncode.FormatStr(t_CompanyName.Text.Trim()); // 用于防止注入攻击
                string qyjj = StrEncode.FormatStr(t_Introduce.Text.Trim()); // 用于防止注入攻击

                // Each ticked value gets a leading comma, so ticking values 2 and 5 gives ",2,5",
                // and ticking none gives an empty string.
                string bztx = "";
                for (int i = 0; i < cb_Fuli.Items.Count; i++)
                {
                    if (cb_Fuli.Items[i].Selected)
                    {
                        bztx += "," + cb_Fuli.Items[i].Value;
                    }
                }
                BrivaNor.BLL.Company.Company.UpdateDetails(Account.GetCurrentUserUsername()
                    , CompanySizeTypeID
                    , TradeID
                    , CompanyTypeID
                    , qyfromshow
                    , qycltime
                    , qyname
                    , qymoney
                    , qyjj
                    , bztx);
                // Reached only after the update, taking the user to the contact details step.
                Response.Redirect("Contact.aspx");
            }
        }

        /// <summary>
        /// Checks the fields in form order and stops at the first failure, showing one alert
        /// through Js.JsWindows and returning false; true lets the save go on.
        /// </summary>
        private bool CheckInput()
        {

            if (t_CompanyName.Text.Trim() == "")
            {
                Js.JsWindows("请填写企业名称！"); return false;
            }
            try
            {
                // A value that is not above zero counts as no choice, and so does any value whose
                // conversion throws; the catch shows the same message as the check.
                if (Convert.ToInt32(DDL_CompanyTypeID.SelectItem.Value) <= 0)
                {
                    Js.JsWindows("请选择企业类型！"); return false;
                }
            }
            catch (Exception)
            {
                Js.JsWindows("请选择企业类型！"); return false;
            }
            try
            {
                if (Convert.ToInt32(DDL_TradeID.SelectItem.Value) <= 0)
                {
                    Js.JsWindows("请选择企业行业！"); return false;
                }
            }
            catch (Exception)
            {
                Js.JsWindows("请选择企业行业！"); return false;
            }
            try
            {
                if (Convert.ToInt32(DDL_CityID.SelectItem.Value) <= 0)
                {
                    Js.JsWindows("请选择所在城市！"); return false;
                }
            }
            catch (Exception)
            {
                Js.JsWindows("请选择所在城市！"); return false;
            }
            try
            {
                // Only the parse is tested and its result is dropped, so any whole number in the
                // Int32 range passes, while text such as 12.5 or an empty box fails.
                Convert.ToInt32(t_RegisterMoney.Text);
            }
            catch (Exception)
            {
                Js.JsWindows("企业注册资金格式必须是数字！"); return false;
            }
            try
            {
                if (Convert.ToInt32(DDL_CompanySizeTypeID.SelectItem.Value) <= 0)
                {
                    Js.JsWindows("请选择企业人数！"); return false;
                }
            }
            catch (Exception)
            {
                Js.JsWindows("请选择企业人数！"); return false;
            }
            try
            {
                // Empty or unparsable text throws here and fails the check; this is the same
                // trimmed text the save handler converts.
                Convert.ToDateTime(t_CompanyStartDate.Text.Trim());
            }
            catch (Exception)
            {
                Js.JsWindows("成立时间格式不正确！"); return false;
            }
            return true;
        }

        #endregion
    }
}
