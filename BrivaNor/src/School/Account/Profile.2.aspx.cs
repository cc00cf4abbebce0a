/*
 * Edits the logged-in school account's basic profile. FillData sets up a single-choice grouped
 * city picker and, when Basemeans.Details returns a row, copies its columns into the form; l_email
 * always shows the username. btn_submit_Click requires a city choice and a founding date that
 * parses. It then collects the trimmed inputs, saves them with Basemeans.UpdateDetails, and calls
 * FillData again so the form reloads from Details.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.School;

using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Dictionary.Enums;

namespace BrivaNor.School.Account
{
    public class Profile : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav2;
        protected BrivaNor.UC.Common.HotPosts HotPosts1;
        protected LeftMenu LeftMenu1;
        protected System.Web.UI.WebControls.TextBox t_SchoolName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.DropDownList ddl_SchoolType;
        protected System.Web.UI.WebControls.DropDownList ddl_SchoolSize;
        protected System.Web.UI.WebControls.TextBox t_StartDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected BrivaNor.UC.Ctrls.PopDivSelecter DDL_City;
        protected System.Web.UI.WebControls.TextBox t_desp;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.TextBox t_contact_person;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.TextBox t_contact_tel;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.TextBox t_address;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected System.Web.UI.WebControls.Label l_email;
        protected System.Web.UI.WebControls.LinkButton btn_submit;

        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.School.Account.CheckLogin();

            if (!this.Page.IsPostBack)
            {
                FillData();
            }
        }
   
        //====================================实现方法 开始====================
    
        /// <summary>
        /// 页面数据初始化
        /// </summary>
        private void FillData()
        {
            // Single-choice city picker in grouped view, showing "请选择" until a city is picked.
            DDL_City.DictionaryType = BrivaNor.Model.Dictionary.Enums.DictionaryType.City;
            DDL_City.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Group;
            DDL_City.MaxSelectedItemsNum = 1;
            DDL_City.DefaultText = "请选择";

            string Username = BrivaNor.BLL.School.Account.GetCurrentUserUsername();
            DataTable Details = Basemeans.Details(Username);
            if (Details.Rows.Count > 0)
            {
                DataRow dr = Details.Rows[0];
                t_SchoolName.Text = dr["slname"].ToString();
                // Stored slclass and slnum values must match item values in their DropDownLists,
                // or the SelectedValue setter throws.
                ddl_SchoolType.SelectedValue = dr["slclass"].ToString();
                ddl_SchoolSize.SelectedValue = dr["slnum"].ToString();
                // Shown as yyyy-MM-dd, for example 2001-09-01. A DBNull slcltime makes
                // Convert.ToDateTime throw InvalidCastException.
                t_StartDate.Text = Convert.ToDateTime(dr["slcltime"]).ToString("yyyy-MM-dd");
                t_desp.Text = dr["sljj"].ToString();
                t_contact_person.Text = dr["sllxr"].ToString(); ;
                t_contact_tel.Text = dr["sldh"].ToString(); ;
                t_address.Text = dr["slwhere"].ToString();
                // The picker is restored from the stored city name and ID pair.
                DDL_City.SelectItem = new System.Web.UI.WebControls.ListItem(dr["slfromName"].ToString(), dr["slfromID"].ToString());

            }
            // Set whether or not a details row was found.
            l_email.Text = Username;
        }
        //====================================实现方法 结束====================

        protected void btn_submit_Click(object sender, EventArgs e)
        {
            // A blank picker text blocks the save before anything else is checked.
            if (DDL_City.SelectItem.Text.Trim()  == "")
            {
                Js.RichJsWindows(this, "请选择所在地区");
                return;
            }
            string slname;
            string slclass;
            string slnum;
            DateTime slcltime;
            string sljj;
            string sllxr;
            string sldh;
            string slcpurl;
            string slwhere;
            int slfrom;
            string slfromName;

            // This parse only validates the text; the value is parsed again further down once the
            // check has passed.
            try
            {
                DateTime temp = Convert.ToDateTime(t_StartDate.Text.Trim());
            }
            catch (Exception)
            {
                Js.RichJsWindows(this, "成立日期格式不正确");
                return;
            }
            slname = BrivaNor.BLL.School.Account.GetCurrentUserUsername();
            slclass = t_SchoolName.Text.Trim();
            slnum = ddl_SchoolType.SelectedValue.Trim();
            string CompanySize = ddl_SchoolSize.SelectedValue.Trim();
            slcltime = Convert.ToDateTime(t_StartDate.Text.Trim());
            sljj = t_desp.Text.Trim();
            sllxr = t_contact_person.Text.Trim();
            sldh = t_contact_tel.Text.Trim();
            // Always sent as an empty string.
            slcpurl = "";
            slwhere = t_address.Text.Trim();
            // Throws FormatException if the picker value is not numeric.
            slfrom = Convert.ToInt32(DDL_City.SelectItem.Value);
            slfromName = DDL_City.SelectItem.Text;

            // Arguments are positional, so their order must match UpdateDetails' parameter list.
            Basemeans.UpdateDetails(slname, slclass, slnum, CompanySize, slcltime, sljj, sllxr, sldh, slcpurl,  slwhere, slfrom,slfromName);

        
            Js.RichJsWindows(this, "已经保存");

            // Re-runs FillData after the save, which also re-applies the picker settings.
            FillData();
        }
    }
}
