/*
 * Gives Person_Class a public parameterless constructor whose body is empty, so construction sets
 * nothing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;

namespace BrivaNor.Code
{
    /// <summary>
    /// Person_Class 的摘要说明
    /// </summary>
    public partial class Person_Class
    {
        public Person_Class()
        {

        }

    }
}
