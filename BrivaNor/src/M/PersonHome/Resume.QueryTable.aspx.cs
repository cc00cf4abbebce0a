/*
 * Part of the Resume page class: a helper that runs a text SQL command through
 * DbHelper.ExecuteReader with the given parameters and loads the whole result into a DataTable.
 */
namespace BrivaNor.M.PersonHome
{
    using BrivaNor.BLL.Person;
    using BrivaNor.DAL.Basic;
    using BrivaNor.M.UC.Ctrls;
    using BrivaNor.Model.Person.Resume.Model;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using BrivaNor.BLL.CommonFunction.WebPage;
    using BrivaNor.BLL.Soldaria;
    using BrivaNor.BLL.CommonFunction.Str;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    public partial class Resume : Class1
    {


        private static DataTable QueryTable(string sql, params SqlParameter[] parameters)
        {
            DataTable table = new DataTable();
            // The using block disposes the reader as soon as Load has read it to the end. A query
            // that matches nothing returns a table with no rows, not null.
            using (SqlDataReader reader = DbHelper.ExecuteReader(CommandType.Text, sql, parameters))
            {
                table.Load(reader);
            }
            return table;
        }


    }
}
