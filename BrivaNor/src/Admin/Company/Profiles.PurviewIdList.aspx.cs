/*
 * Part of the Profiles page class, holding a public selection-option string and a helper that
 * turns comma-separated text into a comma-joined list of integers, or the literal NULL when
 * nothing parses.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Sql;
using System.Data.SqlClient;
using BrivaNor.Code;
using ClassLibrary1;
using static ClassLibrary1.strClass;
using System.Collections.Generic;
using BrivaNor.BLL.Company;
using System.Data.Common;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.Model.Company.Account;


namespace BrivaNor.Admin.Company
{
    /// <summary>
    /// Profiles 的摘要说明。
    /// </summary>
    public partial class Profiles
    {

        #region 属性定义
        public string _selectOption;

        #endregion
Class1 c1 = new Class1();
        private static string PurviewIdList(string value)
        {
            List<string> ids = new List<string>();
            foreach (string part in (value ?? "").Split(','))
            {
                int id;
                // Entries that fail to parse, such as blanks or "x", are dropped and spaces are
                // trimmed, so "3, x,7" yields "3,7".
                if (int.TryParse(part.Trim(), out id)) ids.Add(id.ToString());
            }
            // Null or empty input returns the literal NULL rather than an empty string.
            return ids.Count > 0 ? string.Join(",", ids.ToArray()) : "NULL";
        }

        #region
        #endregion
    }
}
