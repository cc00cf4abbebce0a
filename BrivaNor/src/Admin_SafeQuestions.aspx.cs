/*
 * Lets an administrator view and edit the safety-question text for the three user types (person,
 * company and school) through the SafeQuestions business layer. Page_Load checks the admin login,
 * then fills the three text boxes from storage on the first request. btn_save writes the trimmed
 * box contents back and reloads them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using BrivaNor.Model.User.Enums;

namespace BrivaNor
{
    public class Admin_SafeQuestions : Class1
    {
        Code.Admin CA = new Code.Admin();
        private string session;
        protected HtmlForm form1;
        protected TextBox t_person;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox t_company;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox t_school;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected Button Button2;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            // Binding only on the first request keeps the administrator's edits in the boxes on
            // postback, so btn_save reads what was typed rather than the stored text.
            if (!IsPostBack)
            {
                BindCtrls();
            }
        }
        private void BindCtrls()
        {
            t_person.Text = BrivaNor.BLL.User.SafeQuestions.Get(UserType.Person);
            t_company.Text = BrivaNor.BLL.User.SafeQuestions.Get(UserType.Company);
            t_school.Text = BrivaNor.BLL.User.SafeQuestions.Get(UserType.School);
        }
        protected void btn_save(object sender, EventArgs e)
        {
            BrivaNor.BLL.User.SafeQuestions.Save(t_company.Text.Trim(), UserType.Company);
            BrivaNor.BLL.User.SafeQuestions.Save(t_person.Text.Trim(), UserType.Person);
            BrivaNor.BLL.User.SafeQuestions.Save(t_school.Text.Trim(), UserType.School);
            BindCtrls();
            JsWindows("已经保存");
        }
    }
}
