/*
 * Part of the company-details user control, holding a helper that escapes text for a SQL string
 * literal by doubling each single quote.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Code;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.Str;


namespace BrivaNor.Company.Profile
{
    /// <summary>
    /// 企业基本资料
    /// </summary>
    public partial class UC_CompanyDetails : System.Web.UI.UserControl
    {

        #region 设置属性
        #endregion
        #region 初始化

        /// <summary>
        /// Null becomes an empty string; "it's" becomes "it''s", which is safe between single
        /// quotes in SQL text.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        #endregion


    }

}
