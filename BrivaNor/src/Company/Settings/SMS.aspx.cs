/*
 * Shows a logged-in company's remaining SMS count and its notification choices in CheckBoxList1,
 * and saves those choices. The choices are stored as one string built from the selected items'
 * values in list order. BindCtrls reads that string back, mapping "s" to the first item, "f" to
 * the second and "sf" to both.
 */
using System;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.Company.Settings
{
    public partial class SMS : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin();
            Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Account;

            if (!IsPostBack)
            {
                BindCtrls();

                BrivaNor.BLL.Config.UIConfig u = new BLL.Config.UIConfig();
                l_phone.Text = u.Phone;

            }
           
        }

        private void BindCtrls()
        {
            string username = BLL.Company.Account.GetCurrentUserUsername();

            l_SMSNum.Text = BLL.Company.SMS.GetRemain(username).ToString();

            var q = BLL.Company.SMS.GetSMSSettings(username);
            // A null setting, or any value other than these three, leaves every box as it was.
            if (q!=null)
            switch (q)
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

        protected void btn_save_Click1(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // item starts as null, so null is saved when nothing is selected; when both items are
            // selected it becomes Items[0].Value + Items[1].Value.
            string item= null;
             for (int i = 0; i < CheckBoxList1.Items.Count; i++)
                  if (CheckBoxList1.Items[i].Selected)
                  {
                      item += CheckBoxList1.Items[i].Value;
                  }

             BLL.Company.SMS.UpdateSMSSettings(BLL.Company.Account.GetCurrentUserUsername(), item);
                     
             Js.RichJsWindows(this, "已经保存！");
                 
                                    
 // Rebinding refreshes the remaining SMS count after the save.
 BindCtrls();
        }
    }
}
