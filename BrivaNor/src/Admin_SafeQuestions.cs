/*
 * Lets an admin edit the security-question text kept for each of the three user types: person,
 * company and school. The first load fills the three text boxes from SafeQuestions.Get. Saving
 * trims and stores each box, then loads all three again so they show the stored values.
 */
using System;
using BrivaNor.BLL.User;
using BrivaNor.Model.User.Enums;

namespace BrivaNor
{
    public partial class Admin_SafeQuestions : Class1
    {

        private string session;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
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

            // Reloading after the saves shows exactly what Get now returns, not what was typed. A
            // confirmation popup follows.
            BindCtrls();
            JsWindows("已经保存");
        }
        private BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();

    }
}
