/*
 * Declares two server controls for the edit-profile user control: a radio button list and an
 * e-mail text box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;

namespace BrivaNor.M.Person.Profile
{
    public partial class UC_EditProfile : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.RadioButtonList zhicheng;
        protected System.Web.UI.WebControls.TextBox t_Email;
    }
}
