/*
 * Edits the main company profile on the mobile site: name, founding date, registered capital,
 * introduction, four dictionary-backed drop-downs and a benefits checklist. FillData first fills
 * each drop-down from its dictionary type, then reads the company row for the current username and
 * selects the stored values; with no row it redirects to the mobile home. btn_save_Click runs
 * CheckInput, which stops at the first invalid field with a message, and only then converts the
 * inputs, saves them through UpdateDetails and reloads the form. The conversions in the save path
 * depend on CheckInput having already parsed each one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.M.Company.Profile
{
    public partial class Default : BLL.WebPage.Mobile.MasterPage.Company.LogedIn
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                FillData();
            }
        }
        private void FillData()
        {
            string username = BLL.Company.Account.GetCurrentUserUsername();


            //公司信息
            DDL_CompanySizeTypeID.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.企业人数);
            DDL_TradeID.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.求职期望行业);
            DDL_CompanyTypeID.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.企业类型);
            DDL_CityID.IntItems(BrivaNor.Model.Dictionary.Enums.DictionaryType.工作地区);
            System.Data.DataTable dt = BLL.Company.Company.GetCompanyDetails(username);
            if (dt.Rows.Count > 0)
            {
                System.Data.DataRow drow = dt.Rows[0];
                t_CompanyName.Text = drow["qyname"].ToString();
                // A null founding date shows as an empty box; otherwise the date is written as
                // yyyy-MM-dd, e.g. 2010-03-05.
                t_CompanyStartDate.Text = drow["qycltime"] is System.DBNull ? "" : Convert.ToDateTime(drow["qycltime"]).ToString("yyyy-MM-dd");
                t_RegisterMoney.Text = drow["qymoney"].ToString();
                t_Introduce.Text = drow["qyjj"].ToString();
                //-------------------------
                DDL_CityID.SelectItem = new ListItem() { Text = "", Value = drow["qyfromid"].ToString() };
                // Each stored id is passed as a ListItem with empty text; only its Value carries
                // the id to select.
                DDL_CompanySizeTypeID.SelectItem = new ListItem() { Text = "", Value = drow["CompanySizeTypeID"].ToString() };
                DDL_TradeID.SelectItem = new ListItem() { Text = "", Value = drow["TradeID"].ToString() };
                DDL_CompanyTypeID.SelectItem = new ListItem() { Text = "", Value = drow["CompanyTypeID"].ToString() };
                // Benefits are stored as one comma-joined string such as ",3,7" (see
                // btn_save_Click). Each checkbox whose value occurs anywhere in that string as a
                // substring is ticked.
                string bz = drow["bztx"].ToString();
                for (int i = 0; i < cb_Fuli.Items.Count; i++)
                {


                    if (bz.Contains(cb_Fuli.Items[i].Value))
                    {
                        cb_Fuli.Items[i].Selected = true;
                    }
                }
            }
            else
            {
                Response.Redirect("~/m");
            }
        }
        protected void btn_save_Click(object sender, EventArgs e)
        {
            //检测
            if (CheckInput())
            {
                string username = BLL.Company.Account.GetCurrentUserUsername();
                // These conversions are not guarded here because CheckInput has already parsed
                // every one of them.
                int CompanySizeTypeID = Convert.ToInt32(DDL_CompanySizeTypeID.SelectItem.Value);
                int TradeID = Convert.ToInt32(DDL_TradeID.SelectItem.Value);
                int CompanyTypeID = Convert.ToInt32(DDL_CompanyTypeID.SelectItem.Value);
                int qyfromid = Convert.ToInt32(DDL_CityID.SelectItem.Value);
                int qymoney = Convert.ToInt32(t_RegisterMoney.Text.Trim());
                DateTime qycltime = Convert.ToDateTime(t_CompanyStartDate.Text.Trim());
                // Only the name and introduction go through FormatStr before saving.
                string qyname = BLL.CommonFunction.Str.StrEncode.FormatStr(t_CompanyName.Text.Trim());
                string qyjj = BLL.CommonFunction.Str.StrEncode.FormatStr(t_Introduce.Text.Trim());
                // Every ticked benefit adds a leading comma, so ticking values 3 and 7 gives
                // ",3,7" and ticking none gives an empty string.
                string bztx = "";
                for (int i = 0; i < cb_Fuli.Items.Count; i++)
                    if (cb_Fuli.Items[i].Selected)
                        bztx += "," + cb_Fuli.Items[i].Value;

                BLL.Company.Company.UpdateDetails(username, CompanySizeTypeID, TradeID, CompanyTypeID, qyfromid, qycltime, qyname, qymoney, qyjj, bztx);
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "企业信息已经保存！");
                // Reloading refills the drop-downs and checklist from the saved row so the form
                // shows what was stored.
                FillData();
            }
        }

        /// <summary>
        /// Checks the fields in a fixed order: name, type, trade, city, capital, size, date. The
        /// first failure shows its message and returns false. For each drop-down, a value of 0 or
        /// below, or one Convert.ToInt32 cannot parse (an empty value throws), counts as not
        /// chosen.
        /// </summary>
        private bool CheckInput()
        {
            if (t_CompanyName.Text.Trim() == "")
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请填写企业名称！");
                return false;
            }
            try
            {
                if (Convert.ToInt32(DDL_CompanyTypeID.SelectItem.Value) <= 0)
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择企业类型！");
                    return false;
                }
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择企业类型！");
                return false;
            }
            try
            {
                if (Convert.ToInt32(DDL_TradeID.SelectItem.Value) <= 0)
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择企业行业！");
                    return false;
                }
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择企业行业！");
                return false;
            }
            try
            {
                if (Convert.ToInt32(DDL_CityID.SelectItem.Value) <= 0)
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择所在城市！");
                    return false;
                }
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择所在城市！");
                return false;
            }
            try
            {
                // The result is discarded; the call only proves the capital text parses as an
                // Int32, so "abc" or a value beyond Int32 range is rejected.
                Convert.ToInt32(t_RegisterMoney.Text);
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "企业注册资金格式必须是数字！");
                return false;
            }
            try
            {
                if (Convert.ToInt32(DDL_CompanySizeTypeID.SelectItem.Value) <= 0)
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择企业人数！");
                    return false;
                }
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "请选择企业人数！");
                return false;
            }
            try
            {
                // Also a parse-only check; the text must be a date that Convert.ToDateTime accepts
                // under the current culture.
                Convert.ToDateTime(t_CompanyStartDate.Text.Trim());
            }
            catch (Exception)
            {
                BLL.CommonFunction.WebPage.Js.JsWindows4Mobile(this, "成立时间格式不正确！");
                return false;
            }
            return true;
        }
    }
}
