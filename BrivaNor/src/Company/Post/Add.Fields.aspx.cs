/*
 * Extends the Add page class with one field, c1, of type Class1, created afresh with every page
 * instance; the page's controls are declared in its designer part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Model.Company.Department.Model;
using BrivaNor.UC.Ctrls;
using BrivaNor.Company.UserControls;
using CommonFunction = BrivaNor.BLL.CommonFunction;


namespace BrivaNor.Company.Post
{
    public partial class Add : System.Web.UI.Page
    {
        Class1 c1 = new Class1();
    }
}
