/*
 * Shows a company's remaining SMS count and which SMS options are switched on, with a support
 * phone number. BindCtrls turns the stored setting string into ticked checkboxes. Saving
 * concatenates the ticked values into a new string, stores it and rebinds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL;
using BrivaNor.Model;

namespace BrivaNor.Company.Settings
{
    public partial class SMS : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin();
            Nav2.CurrentNavItem = Company.UserControls.NavItem.Account;
            if (!IsPostBack)
            {
                BindCtrls();
                BLL.Config.UIConfig c = new BLL.Config.UIConfig();
                l_phone.Text = c.Phone;
            }
        }

        private void BindCtrls()
        {
            string username = BLL.Company.Account.GetCurrentUserUsername();
            l_SMSNum.Text = BLL.Company.SMS.GetRemain(username).ToString();

            string sms_settings = BLL.Company.SMS.GetSMSSettings(username);
            // Only "s", "f" and "sf" are recognised. Any other stored value ticks nothing, and
            // this method never unticks an item.
            switch (sms_settings)
            {
                case "s":
                    CheckBoxList1.Items[0].Selected = true;
                    break;
                case "f":
                    CheckBoxList1.Items[1].Selected = true;
                    break;
                case "sf":
                    CheckBoxList1.Items[0].Selected = true;
                    CheckBoxList1.Items[1].Selected = true;
                    break;
            }
        }

        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            // Ticked values are appended in list order with no separator. If nothing is ticked,
            // value stays null and null is passed to UpdateSMSSettings.
            string value = null;
            for (int i = 0; i < CheckBoxList1.Items.Count; i++)
            {
                if (CheckBoxList1.Items[i].Selected)
                {
                    value += CheckBoxList1.Items[i].Value;
                }
            }
            string username = BLL.Company.Account.GetCurrentUserUsername();
            BLL.Company.SMS.UpdateSMSSettings(username, value);

            CommonFunction.WebPage.Js.RichJsWindows(this, "已经保存！");
            // Rebinding after the save refreshes the remaining-SMS count along with the ticks.
            BindCtrls();
        }
    }
}
