/*
 * Normalizes a comma-separated id string for the Resume page. Each piece is trimmed and parsed as
 * an integer, and only the pieces that parse are written back in integer form and rejoined with
 * commas.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using SQLDAL = BrivaNor.DAL;
using BrivaNor.Code;
using ClassLibrary1;
using static ClassLibrary1.strClass;

namespace BrivaNor.Admin.Person
{
    public partial class Resume
    {

        /// <summary>
        /// 只保留整数编号，以逗号连接
        /// </summary>
        private static string SafeIdList(string ids)
        {
            // A null input is returned as null rather than as an empty string.
            if (ids == null)
                return ids;
            List<string> list = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int value;
                // For example, "4,+9,abc" becomes "4,9".
                if (int.TryParse(part.Trim(), out value))
                    list.Add(value.ToString());
            }
            return string.Join(",", list.ToArray());
        }

        #region 修改个人简历表信息方法
        #endregion
        #region 审核简历状态，删除简历等
        #endregion
    }
}
