/*
 * Adds two public strings, jobTreeID and jobTreeTxt, to the UC_WorkHistory user control. Both
 * start empty and, being public, can be read from the control's markup or by its host page.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL.Person;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.UC.Ctrls;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.Code;
namespace BrivaNor.Person.Profile
{
    public partial class UC_WorkHistory : System.Web.UI.UserControl
    {
        public String jobTreeID = "";
        public String jobTreeTxt = "";
    }
}
