/*
 * Edits a company's basic profile inside a host page. The host sets CompanyPname, and optionally
 * AlertType and FinishedGoURL, in ViewState before the control loads. On first load FillData fills
 * the dictionary-backed dropdowns and then copies the company row into the inputs. On save
 * CheckInput validates each field in turn, the values are converted and passed to
 * Company.UpdateDetails, and the control then either shows a confirmation or redirects to
 * FinishedGoURL. Both validation errors and confirmations take their popup style from AlertType.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.UC.Ctrls;

namespace BrivaNor.Company.Profile
{
    /// <summary>
    /// 企业详细信息编辑控件
    /// </summary>
    public partial class UC_CompanyDetails : System.Web.UI.UserControl
    {
        /// <summary>
        /// "1", which is also returned when nothing was set, shows messages through
        /// Js.RichJsWindows bound to this control; any other value uses Js.JsWindows.
        /// </summary>
        public string AlertType
        {
            get
            {
                if (ViewState["AlertType"] == null)
                {
                    return "1";
                }
                else
                {
                    return ViewState["AlertType"].ToString();
                }
            }
            set { ViewState["AlertType"] = value; }
        }
        /// <summary>
        /// Identifies the company whose row is read and written. The getter has no null check, so
        /// the host must set this before FillData or a save runs.
        /// </summary>
        public string CompanyPname
        {
            get
            {
                return ViewState["CompanyPname"].ToString();
            }
            set
            {
                ViewState["CompanyPname"] = value;
            }
        }
        /// <summary>
        /// An empty value means the control stays put and shows a confirmation after saving; any
        /// other value is the redirect target.
        /// </summary>
        public string FinishedGoURL
        {
            get
            {
                if (ViewState["FinishedGoURL"] == null)
                {
                    return "";
                }
                return ViewState["FinishedGoURL"].ToString();
            }
            set { ViewState["FinishedGoURL"] = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first load fills the controls, so on a postback the user's edits survive
            // for btn_save_Click1 to read.
            if (!Page.IsPostBack)
            {
                FillData();
            }
        }
        private void FillData()
        {
         

            // The item lists are filled before the company row is read, so they are populated even
            // when the redirect below follows.
            DDL_CompanySizeTypeID.IntItems(DictionaryType.企业员工人数);

            DDL_TradeID.IntItems(DictionaryType.期望职位);

            DDL_CompanyTypeID.IntItems(DictionaryType.期望月薪);

            // The city picker is limited to one grouped selection, so its SelectItem holds the
            // single value that the save converts to one int.
            DDL_CityID.DictionaryType = DictionaryType.工作地区;
            DDL_CityID.ViewType = PopDivSelecterViewType.Group;
            DDL_CityID.MaxSelectedItemsNum = 1;

            DataTable dt = BrivaNor.BLL.Company.Company.GetCompanyDetails(CompanyPname);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                t_CompanyName.Text = dr["qyname"].ToString();
                // A null founding date shows as an empty box; otherwise the date is shown as
                // yyyy-MM-dd, e.g. 2010-03-05.
                t_CompanyStartDate.Text = dr["qycltime"] is DBNull ? "" : Convert.ToDateTime(dr["qycltime"]).ToString("yyyy-MM-dd");
                t_RegisterMoney.Text = dr["qymoney"].ToString();
                t_Introduce.Text = dr["qyjj"].ToString();


                // Each selection supplies only a Value, taken from the stored id column, and
                // leaves Text empty.
                DDL_CityID.SelectItem = new ListItem { Text = "", Value = dr["qyfromid"].ToString() };
                DDL_CompanySizeTypeID.SelectItem = new ListItem { Text = "", Value = dr["CompanySizeTypeID"].ToString() };
                DDL_TradeID.SelectItem = new ListItem { Text = "", Value = dr["TradeID"].ToString() };
                DDL_CompanyTypeID.SelectItem = new ListItem { Text = "", Value = dr["CompanyTypeID"].ToString() };

                // The benefits column holds the comma-joined text built on save. An item is
                // checked when its value occurs anywhere in that text, so ",2,5" checks the items
                // with values "2" and "5".
                string fuli = dr["bztx"].ToString();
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
                // When there is no row for CompanyPname, the browser is sent to the site root.
                Response.Redirect("~/");
            }
        }


        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            // Nothing is converted or written unless every check passes; by the time this returns
            // false, CheckInput has already shown the message for the first failure.
            if (CheckInput())
            {
                // These conversions repeat ones CheckInput has just made successfully on the same
                // values, so they hold here for the dropdowns, the registered capital and the
                // date.
                int companySizeTypeID = Convert.ToInt32(DDL_CompanySizeTypeID.SelectItem.Value);

                int tradeid = Convert.ToInt32(DDL_TradeID.SelectItem.Value);

                int companyTypeID = Convert.ToInt32(DDL_CompanyTypeID.SelectItem.Value);

                int cityid = Convert.ToInt32(DDL_CityID.SelectItem.Value);

                int registerMoney = Convert.ToInt32(t_RegisterMoney.Text.Trim());
                DateTime startDate = Convert.ToDateTime(t_CompanyStartDate.Text.Trim());
                string companyName = StrEncode.FormatStr(t_CompanyName.Text.Trim());
                string companyAbstract = StrEncode.FormatStr(t_Introduce.Text.Trim());
                // Each checked item adds a comma and then its value, so checking "2" and "5" gives
                // ",2,5", and checking none gives an empty string.
                string fuli = "";
                for (int i = 0; i < cb_Fuli.Items.Count; i++)
                {
                    if (cb_Fuli.Items[i].Selected)
                    {
                        fuli = fuli + "," + cb_Fuli.Items[i].Value;
                    }
                }
                BrivaNor.BLL.Company.Company.UpdateDetails(CompanyPname, companySizeTypeID, tradeid, companyTypeID, cityid, startDate, companyName, registerMoney, companyAbstract,fuli);
                // With no FinishedGoURL the control only shows a confirmation; the inputs are not
                // reloaded from the database.
                if (string.IsNullOrEmpty(FinishedGoURL))
                {
                    if (AlertType == "1")
                    {
                        BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "企业信息已经保存！");
                    }
                    else
                    {
                        BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("企业信息已经保存！");
                    }
                }
                else
                {
                    Response.Redirect(FinishedGoURL);
                }
            }

        }
        /// <summary>
        /// Switches the control to registration use by showing the next-step button and hiding the
        /// ordinary save button.
        /// </summary>
        public void Set_Register_model()
        {
            btn_next_step.Visible = true;
            btn_save.Visible = false;
        }
        /// <summary>
        /// Checks run in a fixed order: name, company type, trade, city, registered capital, staff
        /// size and founding date. Each check stops at the first failure, after showing its message
        /// in the AlertType style. A true result means each conversion btn_save_Click1 then makes
        /// will succeed.
        /// </summary>
        private bool CheckInput()
        {
            if (t_CompanyName.Text.Trim() == "")
            {
                if (AlertType == "1")
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请填写企业名称！");
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("请填写企业名称！");
                }
                return false;
            }

            // A dropdown fails when its value is not a positive int and also when the value cannot
            // be converted at all, such as an empty value; both cases show the same message.
            try
            {
                int typeid = Convert.ToInt32(DDL_CompanyTypeID.SelectItem.Value);
                if (typeid <= 0)
                {
                    if (AlertType == "1")
                    {
                        BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择企业类型！");
                    }
                    else
                    {
                        BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("请选择企业类型！");
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (AlertType == "1")
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择企业类型！");
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("请选择企业类型！");
                }
                return false;
            }



            try
            {
                int tradeid = Convert.ToInt32(DDL_TradeID.SelectItem.Value);
                if (tradeid <= 0)
                {
                    if (AlertType == "1")
                    {
                        BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择企业行业！");
                    }
                    else
                    {
                        BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("请选择企业行业！");
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (AlertType == "1")
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择企业行业！");
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("请选择企业行业！");
                }
                return false;
            }
            try
            {
                int cityid = Convert.ToInt32(DDL_CityID.SelectItem.Value);
                if (cityid <= 0)
                {
                    if (AlertType == "1")
                    {
                        BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择所在城市！");
                    }
                    else
                    {
                        BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("请选择所在城市！");
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (AlertType == "1")
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择所在城市！");
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("请选择所在城市！");
                }
                return false;
            }

            try
            {
                // This only checks that the text parses as an int: "500" passes, while "5.5" and
                // "" fail. Zero and negative amounts are accepted.
                int money = Convert.ToInt32(t_RegisterMoney.Text);
            }
            catch (Exception ex)
            {
                if (AlertType == "1")
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "企业注册资金格式必须是数字！");
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("企业注册资金格式必须是数字！");
                }
                return false;
            }

            try
            {
                int sizetypeid = Convert.ToInt32(DDL_CompanySizeTypeID.SelectItem.Value);
                if (sizetypeid <= 0)
                {
                    if (AlertType == "1")
                    {
                        BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择企业人数！");
                    }
                    else
                    {
                        BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("请选择企业人数！");
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (AlertType == "1")
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择企业人数！");
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("请选择企业人数！");
                }
                return false;
            }



            try
            {
                // Only parseability is checked, so any date that converts passes, including one in
                // the future.
                DateTime startdate = Convert.ToDateTime(t_CompanyStartDate.Text.Trim());
            }
            catch (Exception ex)
            {
                if (AlertType == "1")
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "成立时间格式不正确！");
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("成立时间格式不正确！");
                }
                return false;
            }
            return true;
        }
    }
}
