/*
 * Adds one instance field to the Invitation page class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.CommonFunction;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.PersonYPmanage.Models;
using BrivaNor.Model.PersonYPmanage.Enums;
using System.Collections.Generic;

namespace BrivaNor.Person.Job
{
    public partial class Invitation : System.Web.UI.Page
    {
        /// <summary>
        /// Created anew with each page object, and ASP.NET builds a page object for every request.
        /// </summary>
        Class1 c1 = new Class1();
    }
}
