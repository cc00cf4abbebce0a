/*
 * Lets a logged-in school account view and save its basic profile. FillData sets up a
 * single-choice region selector and, if a profile row exists, copies its columns into the form.
 * The submit handler requires a region and a parseable start date, passes the trimmed values to
 * Basemeans.UpdateDetails, and then calls FillData again so the form shows the saved values.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.School;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.UC.Ctrls;

namespace BrivaNor.School.Account
{
    public partial class Profile : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.School.Account.CheckLogin();

            // Loading only on the first request keeps postback edits from being replaced before
            // the click handler runs.
            if (!this.IsPostBack)
            {
                FillData();
            }
        }
        private void FillData()
        {
            DDL_City.DictionaryType = BrivaNor.Model.Dictionary.Enums.DictionaryType.Region;
            DDL_City.ViewType = PopDivSelecterViewType.Group;
            DDL_City.MaxSelectedItemsNum = 1;
            DDL_City.DefaultText = "请选择";

            string name = BLL.School.Account.GetCurrentUserUsername();
            System.Data.DataTable dt = Basemeans.Details(name);
            if (dt.Rows.Count > 0)
            {
                System.Data.DataRow dr = dt.Rows[0];
                this.t_SchoolName.Text = dr["slname"].ToString();
                this.ddl_SchoolType.SelectedValue = dr["slclass"].ToString();
                this.ddl_SchoolSize.SelectedValue = dr["slnum"].ToString();
                // Convert.ToDateTime fails on a DBNull start date. A stored date is shown as
                // yyyy-MM-dd, for example 2001-09-01.
                this.t_StartDate.Text = Convert.ToDateTime(dr["slcltime"]).ToString("yyyy-MM-dd");
                this.t_desp.Text = dr["sljj"].ToString();
                this.t_contact_person.Text = dr["sllxr"].ToString();
                this.t_contact_tel.Text = dr["sldh"].ToString();
                this.t_address.Text = dr["slwhere"].ToString();
                DDL_City.SelectItem = new ListItem(dr["slfromName"].ToString(), dr["slfromID"].ToString());
            }
            // The username is shown even when no profile row exists yet, so a new account sees an
            // empty form with its email.
            l_email.Text = name;
        }

        protected void btn_submit_Click(object sender, EventArgs e)
        {
            if (DDL_City.SelectItem.Text.Trim() == "")
            {
                Js.RichJsWindows(this, "请选择所在地区");
                return;
            }
            DateTime startDate;
            // A parse failure alerts the user and returns before anything is saved. Empty text
            // fails too.
            try
            {
                startDate = Convert.ToDateTime(this.t_StartDate.Text.Trim());

            }
            catch (Exception)
            {

                Js.RichJsWindows(this, "成立日期格式不正确");
                return;
            }
            string username = BLL.School.Account.GetCurrentUserUsername();

            string schoolName = t_SchoolName.Text.Trim();
            string schoolType = this.ddl_SchoolType.SelectedValue.Trim();
            string schoolSize = this.ddl_SchoolSize.SelectedValue.Trim();
            DateTime startdate = Convert.ToDateTime(this.t_StartDate.Text.Trim());
            string desp = t_desp.Text.Trim();
            string contact_person = t_contact_person.Text.Trim();
            string contact_tel = t_contact_tel.Text.Trim();
            // An empty string is passed as the email argument to UpdateDetails.
            string email = "";
            string address = t_address.Text.Trim();

            // The region value is converted without a try block, so a non-numeric value throws
            // before the update.
            int slfromid = Convert.ToInt32(DDL_City.SelectItem.Value);
            string slfromname = DDL_City.SelectItem.Text;

            Basemeans.UpdateDetails(username, schoolName, schoolType, schoolSize, startdate, desp, contact_person, contact_tel, email, address, slfromid, slfromname);
            Js.RichJsWindows(this, "已经保存");
            // Reloading after the save fills the form from the stored row, not from what was
            // submitted.
            FillData();

        }
    }

}
