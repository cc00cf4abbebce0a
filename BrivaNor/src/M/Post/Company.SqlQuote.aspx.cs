/*
 * Escapes a value so it can sit inside a single-quoted SQL string literal for the Company page
 * class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using BrivaNor.Code;
using BrivaNor.ascx;
using BrivaNor.M.PersonDH.UC;


namespace BrivaNor.M.Post
{
    public partial class Company
    {

        private static string SqlQuote(string value)
        {
            // Each single quote is doubled, so it's becomes it''s, and a null value becomes an
            // empty string instead of throwing.
            return value == null ? "" : value.Replace("'", "''");
        }
    }


}
