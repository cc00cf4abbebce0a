/*
 * Quote-escaping helpers for JobFair_Company: SqlStr doubles single quotes, and SqlList also turns
 * "3,7" into '3','7' for an SQL IN list.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BrivaNor.Code;
using BrivaNor.BLL;
using BrivaNor.Model;
namespace BrivaNor.Admin
{
    public partial class JobFair_Company
    {

        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private static string SqlList(string value)
        {
            return "'" + (value ?? "").Replace("'", "''").Replace(",", "','") + "'";
        }
    }
}
