/*
 * Loads a candidate's stored profile row into the form's text boxes and drop-down lists on the
 * first request. On save it checks the numeric, date and mobile fields, writes contact data and
 * profile data through two separate Profile calls, and then either redirects to a host-supplied
 * URL or tells the user which profile step is still unfinished. The host page must set UserPname,
 * and may set FinishedGoURL, before Page_Load runs; both are kept in ViewState so they survive
 * postbacks. SaveProfile runs only after CheckInput passes, and then repeats the same conversions
 * without guarding them.
 */
namespace BrivaNor.M.Person.Profile
{
    using BrivaNor.BLL.CommonFunction.Str;
    using BrivaNor.BLL.CommonFunction.WebPage;
    using BrivaNor.BLL.Ctrls;
    using BrivaNor.BLL.Person;
    using BrivaNor.M.UC.Ctrls;
    using BrivaNor.Model.Dictionary.Enums;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text.RegularExpressions;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using DropDownList = BrivaNor.M.UC.Ctrls.DropDownList;

    public partial class UC_EditProfile : UserControl
    {
        protected RequiredFieldValidator RequiredFieldValidator14;
        protected TextBox t_RealName;
        protected RadioButtonList DDL_Sex;
        protected DropDownList DDL_PersonNowStatus;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RangeValidator RangeValidator2;
        protected TextBox_Html5_Number t_ShenGao;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected TextBox_Html5_Date t_Birthday;
        protected TextBox t_HuJi;
        protected TextBox t_XianJuDi;
        public RegularExpressionValidator reg_IdCode;
        public TextBox t_IdCode;
        protected TextBox t_Race;
        protected DropDownList DDL_PoliticalLandscapeID;
        protected RequiredFieldValidator RequiredFieldValidator8;
        protected TextBox t_Professional;
        protected DropDownList DDL_EducationTypeID;
        protected DropDownList DDL_Langid;
        protected DropDownList DDL_Langlevel;
        protected RequiredFieldValidator RequiredFieldValidator9;
        protected TextBox t_School;
        protected DropDownList DDL_WorkYears;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox t_Nengli;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox t_Personintro;
        protected RequiredFieldValidator RequiredFieldValidator13;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox t_Mobile;
        protected CheckBox cb_yc_lxdh;
        protected TextBox t_Oicq;
        protected UpdateProgress UpdateProgress1;
        protected Button btn_save;

        /// <summary>
        /// Both click handlers call SaveProfile, so the markup can wire the save action to either a
        /// plain button or an image button.
        /// </summary>
        protected void btn_save_click(object sender, EventArgs e)
        {
            this.SaveProfile();
        }

        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            this.SaveProfile();
        }

        /// <summary>
        /// Each try block only tests whether a value converts, and the result is thrown away
        /// because SaveProfile converts again. The first failure shows a mobile alert and returns
        /// false, so the user sees one message at a time. The checks run in this order: height,
        /// birthday, the five drop-down lists, then mobile.
        /// </summary>
        private bool CheckInput()
        {
            try
            {
                // Convert.ToInt32 throws on empty or non-numeric text, so "175" passes while ""
                // and "175cm" show the height alert.
                Convert.ToInt32(this.t_ShenGao.Text);
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "请填写身高！");
                return false;
            }
            try
            {
                Convert.ToDateTime(this.t_Birthday.Text.Trim());
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "生日格式不正确！");
                return false;
            }
            try
            {
                // A selected value that is empty or not an integer throws here and is treated as
                // no selection.
                Convert.ToInt32(this.DDL_PersonNowStatus.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "请选择工作状态！");
                return false;
            }
            try
            {
                Convert.ToInt32(this.DDL_PoliticalLandscapeID.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "请选择政治面貌！");
                return false;
            }
            try
            {
                Convert.ToInt32(this.DDL_EducationTypeID.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "请选择最高学历！");
                return false;
            }
            try
            {
                Convert.ToInt32(this.DDL_Langid.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "请选择擅长语言！");
                return false;
            }
            try
            {
                Convert.ToInt32(this.DDL_WorkYears.SelectItem.Value);
            }
            catch (Exception)
            {
                Js.JsWindows4Mobile(this, "工作经验填写不正确！");
                return false;
            }
            // For example, 13812345678 matches as 1, then 3, then the nine digits 812345678, while
            // 12345678901 fails because its second character is 2.
            if (!Regex.IsMatch(this.t_Mobile.Text.Trim(), @"^1[3587]\d{9}$"))
            {
                Js.JsWindows4Mobile(this, "手机号码格式不正确！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Every drop-down is filled from its dictionary before any stored value is selected, so
        /// the items exist when a value is chosen. The language-level list gets three fixed items
        /// whose text equals their value, so the stored Langlevel string maps straight back to an
        /// item.
        /// </summary>
        private void IntCtrls()
        {
            this.DDL_PersonNowStatus.IntItems(DictionaryType.Ddlist_PersonNowStatus);
            this.DDL_PoliticalLandscapeID.IntItems(DictionaryType.Ddlist_PoliticalLandscape);
            this.DDL_EducationTypeID.IntItems(DictionaryType.Ddlist_Education);
            this.DDL_Langid.IntItems(DictionaryType.Ddlist_Language);
            this.DDL_WorkYears.IntItems(DictionaryType.Ddlist_WorkYear);
            ListItem item = new ListItem {
                Text = "一般",
                Value = "一般"
            };
            ListItem detail2 = new ListItem {
                Text = "良好",
                Value = "良好"
            };
            ListItem detail3 = new ListItem {
                Text = "优秀",
                Value = "优秀"
            };
            List<ListItem> items = new List<ListItem>();
            items.Add(item);
            items.Add(detail2);
            items.Add(detail3);
            this.DDL_Langlevel.IntItems(items);
            // Only the first row is used; with no row the form stays blank and Email falls back to
            // the user name.
            DataTable personDetails = Profile.GetPersonDetails(this.UserPname);
            if (personDetails.Rows.Count > 0)
            {
                DataRow row = personDetails.Rows[0];
                this.DDL_Sex.SelectedValue = row["Sex"].ToString();
                // Each stored value is selected by passing a ListItem whose Value holds the stored
                // key; its empty Text carries nothing.
                ListItem detail4 = new ListItem {
                    Text = "",
                    Value = row["Langlevel"].ToString()
                };
                this.DDL_Langlevel.SelectItem = detail4;
                ListItem detail5 = new ListItem {
                    Text = "",
                    Value = row["PersonNowStatus"].ToString()
                };
                this.DDL_PersonNowStatus.SelectItem = detail5;
                ListItem detail6 = new ListItem {
                    Text = "",
                    Value = row["PoliticalLandscapeID"].ToString()
                };
                this.DDL_PoliticalLandscapeID.SelectItem = detail6;
                ListItem detail7 = new ListItem {
                    Text = "",
                    Value = row["EducationTypeID"].ToString()
                };
                this.DDL_EducationTypeID.SelectItem = detail7;
                ListItem detail8 = new ListItem {
                    Text = "",
                    Value = row["Langid"].ToString()
                };
                this.DDL_Langid.SelectItem = detail8;
                ListItem detail9 = new ListItem {
                    Text = "",
                    Value = row["WorkYears"].ToString()
                };
                this.DDL_WorkYears.SelectItem = detail9;
                // A stored height of zero or less leaves the box empty, so CheckInput asks for the
                // height again on save instead of accepting 0.
                if (Convert.ToInt32(row["ShenGao"]) > 0)
                {
                    this.t_ShenGao.Text = row["ShenGao"].ToString();
                }
                // A null birthday gives an empty box; otherwise the date is shown as, for example,
                // 1990-05-17, which CheckInput and SaveProfile later parse.
                this.t_Birthday.Text = (row["Birthday"] is DBNull) ? "" : Convert.ToDateTime(row["Birthday"]).ToString("yyyy-MM-dd").Replace("/", "-");
                this.Email = (row["Email"].ToString() == "") ? this.UserPname : row["Email"].ToString();
                this.t_HuJi.Text = row["HuJi"].ToString();
                this.t_IdCode.Text = row["IdCode"].ToString();
                this.t_Mobile.Text = row["Mobile"].ToString();
                this.t_Nengli.Text = row["Nengli"].ToString();
                this.t_Oicq.Text = row["Oicq"].ToString();
                this.t_Personintro.Text = row["Personintro"].ToString();
                this.t_Professional.Text = row["Professional"].ToString();
                this.t_Race.Text = row["Race"].ToString();
                this.t_RealName.Text = row["RealName"].ToString();
                this.t_School.Text = row["School"].ToString();
                this.t_XianJuDi.Text = row["XianJuDi"].ToString();
                // Only the first comma-separated token of ShowOrDisable is read. The check box is
                // cleared when that token is s_lxdh and set otherwise, so "s_lxdh,x" clears it and
                // "x" sets it. An empty value leaves the box as the markup sets it.
                string str = row["ShowOrDisable"].ToString();
                if (!string.IsNullOrEmpty(str))
                {
                    this.cb_yc_lxdh.Checked = str.Split(new char[] { ',' })[0] != "s_lxdh";
                }
            }
            else
            {
                this.Email = this.UserPname;
            }
        }

        /// <summary>
        /// Stored values are loaded only on the first request. On a postback, ViewState already
        /// holds what the user typed, and reloading here would overwrite those edits before the
        /// click handler reads them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.Page.IsPostBack)
            {
                this.IntCtrls();
            }
        }

        /// <summary>
        /// Nothing is saved when CheckInput fails, which is why the conversions below are not
        /// wrapped in try blocks.
        /// </summary>
        private void SaveProfile()
        {
            if (this.CheckInput())
            {
                // Text inputs are trimmed and passed through StrEncode.FormatStr before storage.
                string sex = StrEncode.FormatStr(this.DDL_Sex.SelectedValue);
                string langLevel = StrEncode.FormatStr(this.DDL_Langlevel.SelectItem.Value);
                int nowStatus = Convert.ToInt32(this.DDL_PersonNowStatus.SelectItem.Value);
                int politicalLandscapeId = Convert.ToInt32(this.DDL_PoliticalLandscapeID.SelectItem.Value);
                int educationTypeId = Convert.ToInt32(this.DDL_EducationTypeID.SelectItem.Value);
                int langId = Convert.ToInt32(this.DDL_Langid.SelectItem.Value);
                int workYears = Convert.ToInt32(this.DDL_WorkYears.SelectedItemValue);
                int height = Convert.ToInt32(this.t_ShenGao.Text);
                DateTime birthday = Convert.ToDateTime(this.t_Birthday.Text.Trim());
                string huJi = StrEncode.FormatStr(this.t_HuJi.Text.Trim());
                // The IdCode text is upper-cased after formatting, so lower-case letters typed by
                // the user are stored in upper case.
                string idCode = StrEncode.FormatStr(this.t_IdCode.Text.Trim()).ToUpper();
                string nengli = StrEncode.FormatStr(this.t_Nengli.Text.Trim());
                string personIntro = StrEncode.FormatStr(this.t_Personintro.Text.Trim());
                string professional = StrEncode.FormatStr(this.t_Professional.Text.Trim());
                string race = StrEncode.FormatStr(this.t_Race.Text.Trim());
                string realName = StrEncode.FormatStr(this.t_RealName.Text.Trim());
                string school = StrEncode.FormatStr(this.t_School.Text.Trim());
                string xianJuDi = StrEncode.FormatStr(this.t_XianJuDi.Text.Trim());
                string mobile = StrEncode.FormatStr(this.t_Mobile.Text.Trim());
                // The third contact argument is always an empty string; only the mobile, the Oicq
                // text and the check-box state come from the form.
                string address = "";
                string oicq = StrEncode.FormatStr(this.t_Oicq.Text.Trim());
                Profile.UpdateContactDetails(this.UserPname, mobile, address, oicq, this.cb_yc_lxdh.Checked);
                Profile.UpdateProfileDetails2(this.UserPname, sex, langLevel, nowStatus, politicalLandscapeId, educationTypeId, langId, workYears, birthday, huJi, idCode, nengli, personIntro, professional, race, realName, school, height, xianJuDi);
                // With no FinishedGoURL, the user stays on the page. CheckPersonDetailsStep4Mobile
                // returns false while a profile step is unfinished and fills a message and a
                // target path through its ref arguments, which are passed to the alert. When it
                // returns true, only the saved notice is shown.
                if (string.IsNullOrEmpty(this.FinishedGoURL))
                {
                    string msg = "";
                    string goUrl = "";
                    if (!Profile.CheckPersonDetailsStep4Mobile(this.UserPname, ref msg, ref goUrl))
                    {
                        Js.JsWindows4Mobile(this, "个人信息已经保存！<br>" + msg, goUrl);
                    }
                    else
                    {
                        Js.JsWindows4Mobile(this, "个人信息已经保存！");
                    }
                }
                else
                {
                    // Response.Redirect with one argument ends the current request, so nothing
                    // after it runs.
                    base.Response.Redirect(this.FinishedGoURL);
                }
            }
        }

        /// <summary>
        /// Kept in ViewState across postbacks; returns an empty string when never set.
        /// </summary>
        public string Email
        {
            get
            {
                if (this.ViewState["Email"] != null)
                {
                    return this.ViewState["Email"].ToString();
                }
                return "";
            }
            set
            {
                this.ViewState["Email"] = value;
            }
        }

        /// <summary>
        /// Empty by default, which keeps the user on the page after saving.
        /// </summary>
        public string FinishedGoURL
        {
            get
            {
                if (this.ViewState["FinishedGoURL"] == null)
                {
                    return "";
                }
                return this.ViewState["FinishedGoURL"].ToString();
            }
            set
            {
                this.ViewState["FinishedGoURL"] = value;
            }
        }

        /// <summary>
        /// This getter has no null check, so the host must assign UserPname before Page_Load on the
        /// first request, or reading it throws NullReferenceException.
        /// </summary>
        public string UserPname
        {
            get
            {
                return this.ViewState["UserPname"].ToString();
            }
            set
            {
                this.ViewState["UserPname"] = value;
            }
        }
    }
}
