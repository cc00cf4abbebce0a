/*
 * Part of the Details page class: a helper that runs a text SQL command through
 * DbHelper.ExecuteReader with the given parameters and loads the whole result into a DataTable.
 */
namespace BrivaNor.M.Post
{
    using BrivaNor.BLL;
    using BrivaNor.BLL.CommonFunction.Str;
    using BrivaNor.BLL.GuestBook;
    using BrivaNor.BLL.Soldaria;
    using BrivaNor.BLL.Person;
    using BrivaNor.BLL.CommonFunction.WebPage;
    using BrivaNor.Code;
    using BrivaNor.Model.Company.Account.Enums;
    using System.Data;
    using System.Data.SqlClient;
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public partial class Details
    {
        private static DataTable QueryTable(string sql, params SqlParameter[] parameters)
        {
            DataTable table = new DataTable();
            // The reader is disposed once Load has consumed it. An empty result gives a table with
            // zero rows rather than null, so callers must check Rows.Count.
            using (SqlDataReader reader = DbHelper.ExecuteReader(CommandType.Text, sql, parameters))
            {
                table.Load(reader);
            }
            return table;
        }
    }
}
