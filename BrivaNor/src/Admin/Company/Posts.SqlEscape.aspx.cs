/*
 * Gives the Posts page the same two SQL text helpers, quote doubling for literals and
 * digit-and-comma filtering for id lists, written with LINQ extension syntax.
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
using System.Data.SqlClient;
using System.Linq;
using ClassLibrary1;
using static ClassLibrary1.strClass;
using BrivaNor.BLL.Company;
using BrivaNor.Code;
using BrivaNor.Model.Company;
using BrivaNor.Model.Company.Post.Enums;
namespace BrivaNor.Admin.Company
{
    public partial class Posts
    {

        private static string SqlText(string value)
        {
            // Doubling turns O'Hara into O''Hara, which SQL reads back as one quote inside a
            // quoted literal. Null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        private static string SqlIdList(string value)
        {
            if (value == null)
                return null;
            // Spaces and other separators are dropped rather than replaced, so "3 4" becomes "34".
            return new string(value.Where(ch => (ch >= '0' && ch <= '9') || ch == ',').ToArray());
        }
    }
}
