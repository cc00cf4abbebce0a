/*
 * Declares part of the UC_EditProfile user control: the zhicheng radio list, the email textbox
 * with its regular-expression validator, and a public Mobile string that starts as null.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.Person;
using BrivaNor.UC.Ctrls;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.CommonFunction.Str;
namespace BrivaNor.Person.Profile
{
    public partial class UC_EditProfile : System.Web.UI.UserControl
    {
        protected RadioButtonList zhicheng;
        protected System.Web.UI.WebControls.TextBox t_Email;
        protected RegularExpressionValidator RegularExpressionValidator2;
        public string Mobile = null;
    }
}
