/*
 * Keeps only the pieces of a comma-separated id string that parse as integers and rejoins them
 * with commas in their original order. The account regions in this part of the class hold no code.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.Code;
using SQLDAL = BrivaNor.DAL;
using ClassLibrary1;
using static ClassLibrary1.strClass;

namespace BrivaNor.Admin.Person
{
    public partial class Account : Class1
    {
        /// <summary>
        /// 只保留整数编号，以逗号连接
        /// </summary>
        private static string CityIdList(string ids)
        {
            // A null input is returned as null, but an empty string gives an empty result.
            if (ids == null)
                return ids;
            List<string> list = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int value;
                // Trim allows spaces around each piece. For example, " 3, x,-07" gives "3,-7": "x"
                // is dropped, and so is any value outside the int range.
                if (int.TryParse(part.Trim(), out value))
                    list.Add(value.ToString());
            }
            return string.Join(",", list.ToArray());
        }

        #region 修改密码
        #endregion

    }
}
