/*
 * Declares the form and eduRP repeater fields for the partial agent class.
 */
using System;
using System.Data;
using BrivaNor.Code;

namespace BrivaNor.Company
{
    public partial class agent
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater eduRP;
    }
}
