/*
 * Prepares text for SQL strings built by the Account page. One helper doubles single quotes for
 * string literals, and the other filters a comma-separated id list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using ClassLibrary1;
using static ClassLibrary1.strClass;
using BrivaNor.BLL;
using BrivaNor.Code;
namespace BrivaNor.Admin.Company
{
    public partial class Account
    {

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private static string SqlIdList(string value)
        {
            if (value == null)
                return null;
            // Only digits and commas are kept, so "12, 7;x" becomes "12,7". An input with none of
            // these characters yields an empty string.
            return new string(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(value, ch => (ch >= '0' && ch <= '9') || ch == ',')));
        }
    }
}
