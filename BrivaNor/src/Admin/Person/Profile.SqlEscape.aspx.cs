/*
 * Holds two SQL text helpers of the Profile page class. SqlEscape doubles single quotes so text
 * can sit inside a quoted literal. SqlIdList returns the input only when it is a comma-separated
 * list of integers, and otherwise returns the text NULL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data;
using System.Web.Security;
using System.Text.RegularExpressions;
using BrivaNor.Code;
using System.Data.Common;

using BrivaNor.BLL.Person;
using ClassLibrary1;

namespace BrivaNor.Admin.Person
{
    public partial class Profile : Class1
    {

        //转义SQL字符串中的单引号
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        //只允许以逗号分隔的数字
        private static string SqlIdList(string value)
        {
            // Example: "4, 7" passes; "4x" gives NULL.
            if (value == null || !Regex.IsMatch(value, @"^\s*-?\d+\s*(,\s*-?\d+\s*)*$")) return "NULL";
            return value;
        }
    }
}
