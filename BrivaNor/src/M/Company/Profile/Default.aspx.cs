/*
 * Edits a company's main profile on the mobile site: name, founding date, registered capital,
 * introduction, city, size, trade, type and benefits. FillData fills the four dictionary
 * drop-downs before it selects the stored ids in them, so that order must stay. The save handler
 * runs CheckInput, converts the form into typed values and joins the checked benefits into one
 * string. It then calls UpdateDetails and runs FillData again to redisplay what was stored.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.Model.Dictionary.Enums;
using System.Data;

namespace BrivaNor.M.Company.Profile
{
    public partial class Default : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                FillData();
            }
        }

        private void FillData()
        {
            string username = BLL.Company.Account.GetCurrentUserUsername();

            // The lists are refilled on every FillData call, including the reload that follows a
            // save.
            DDL_CompanySizeTypeID.IntItems(DictionaryType.CompanySize);
            DDL_TradeID.IntItems(DictionaryType.Trade);
            DDL_CompanyTypeID.IntItems(DictionaryType.CompanyType);
            DDL_CityID.IntItems(DictionaryType.City);

            DataTable dt_company = BLL.Company.Company.GetCompanyDetails(username);
            if (dt_company.Rows.Count > 0)
            {
                // Only the first row is used. A DBNull founding date becomes an empty box; any
                // other date is written as four-digit year, month and day joined by hyphens. Each
                // drop-down is selected by handing SelectItem a ListItem that carries only the
                // stored id as its value.
                DataRow dr = dt_company.Rows[0];
                t_CompanyName.Text = dr["qyname"].ToString();
                //成立时间
                t_CompanyStartDate.Text = dr["qycltime"] is System.DBNull ? "" : Convert.ToDateTime(dr["qycltime"]).ToString("yyyy-MM-dd");
                //注册资金
                t_RegisterMoney.Text = dr["qymoney"].ToString();
                //公司简介
                t_Introduce.Text = dr["qyjj"].ToString();
                //城市
                DDL_CityID.SelectItem = new System.Web.UI.WebControls.ListItem("", dr["qyfromid"].ToString());

                //企业人数
                DDL_CompanySizeTypeID.SelectItem = new System.Web.UI.WebControls.ListItem("", dr["CompanySizeTypeID"].ToString());
                //企业行业
                DDL_TradeID.SelectItem = new System.Web.UI.WebControls.ListItem("", dr["TradeID"].ToString());
                //企业类型
                DDL_CompanyTypeID.SelectItem = new System.Web.UI.WebControls.ListItem("", dr["CompanyTypeID"].ToString());
                
                //福利
                string qyfuli = dr["bztx"].ToString();
                // Benefits are stored as one string, and an item is checked when its value occurs
                // anywhere in that text. A stored ",2,5" checks the items valued 2 and 5.
                for (int i = 0; i < cb_Fuli.Items.Count; i++)
                {
                    if (qyfuli.Contains(cb_Fuli.Items[i].Value))
                    {
                        cb_Fuli.Items[i].Selected = true;
                    }
                }
               
            }
            else
            {
                // When there is no company row, the user is sent to the mobile root and no form
                // values are set.
                Response.Redirect("~/m");
            }
        }

        #region
        protected void btn_save_Click(object sender, EventArgs e)
        {
            if (CheckInput())
            {
                string username = BLL.Company.Account.GetCurrentUserUsername();
                // CheckInput has already converted each of these values successfully, so these
                // conversions are expected to succeed as well.
                int qyoietype = Convert.ToInt32(DDL_CompanySizeTypeID.SelectItem.Value);
                int hy = Convert.ToInt32(DDL_TradeID.SelectItem.Value);
                int qytype = Convert.ToInt32(DDL_CompanyTypeID.SelectItem.Value);
                int qyfromid = Convert.ToInt32(DDL_CityID.SelectItem.Value);
                int qymoney = Convert.ToInt32(t_RegisterMoney.Text.Trim());
                DateTime qycltime = Convert.ToDateTime(t_CompanyStartDate.Text.Trim());
                string qyname = StrEncode.FormatStr(t_CompanyName.Text.Trim());
                string qyjj = StrEncode.FormatStr(t_Introduce.Text.Trim());
                // Each checked benefit is appended with a leading comma. Checking items 2 and 5
                // gives ",2,5"; checking none gives an empty string. FillData later searches this
                // text.
                string qyfuli = "";
                for (int i = 0; i < cb_Fuli.Items.Count; i++)
                {
                    if (cb_Fuli.Items[i].Selected)
                    {
                        qyfuli += "," + cb_Fuli.Items[i].Value;
                    }
                }

                BLL.Company.Company.UpdateDetails(username, qyoietype,hy, qytype, qyfromid, qycltime, qyname, qymoney, qyjj,qyfuli);
                Js.JsWindows4Mobile(this, "企业信息已经保存！");
                FillData();
            }
        }

        /// <summary>
        /// 验证输入
        /// </summary>
        /// <returns></returns>
        private bool CheckInput()
        {
            // Fields are checked in a fixed order: name, type, trade, city, capital, size, then
            // founding date. The first failure shows that field's alert and returns false, so at
            // most one alert appears.
            if (t_CompanyName.Text.Trim() == "")
            {
                Js.JsWindows4Mobile(this, "请填写企业名称！");
                return false;
            }

            // Any exception while reading or converting the selection, and any value of zero or
            // below, both produce the same "choose a type" alert. The same pattern repeats for
            // trade, city and size.
            try
            {
                int check = Convert.ToInt32(DDL_CompanyTypeID.SelectItem.Value);
                if (check <= 0)
                {
                    Js.JsWindows4Mobile(this, "请选择企业类型！");
                    return false;
                }
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "请选择企业类型！");
                return false;
            }

            try
            {
                int check = Convert.ToInt32(DDL_TradeID.SelectItem.Value);
                if (check <= 0)
                {
                    Js.JsWindows4Mobile(this, "请选择企业行业！");
                    return false;
                }
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "请选择企业行业！");
                return false;
            }

            try
            {
                int check = Convert.ToInt32(DDL_CityID.SelectItem.Value);
                if (check <= 0)
                {
                    Js.JsWindows4Mobile(this, "请选择所在城市！");
                    return false;
                }
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "请选择所在城市！");
                return false;
            }

            try
            {
                // Only the number format is checked. Zero or a negative amount passes, while an
                // empty box or text such as 10k fails.
                int check = Convert.ToInt32(t_RegisterMoney.Text);
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "企业注册资金格式必须是数字！");
                return false;
            }

            try
            {
                int check = Convert.ToInt32(DDL_CompanySizeTypeID.SelectItem.Value);
                if (check <= 0)
                {
                    Js.JsWindows4Mobile(this, "请选择企业人数！");
                    return false;
                }
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "请选择企业人数！");
                return false;
            }

            try
            {
                // Any text that DateTime conversion accepts under the server's current culture
                // passes.
                DateTime check = Convert.ToDateTime(t_CompanyStartDate.Text.Trim());
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "成立时间格式不正确！");
                return false;
            }

            return true;
        }
        #endregion
    }
}
