/*
 * Code-behind for the company video page; this part holds the SQL quote-escaping helper.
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

using BrivaNor.DAL.Basic;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.Config;

namespace BrivaNor.Company.Profile
{
    /// <summary>
    /// 企业视频
    /// </summary>
    public partial class VCR : System.Web.UI.Page
    {

        /// <summary>
        /// Doubles each single quote for use inside a SQL literal, and maps null to an empty
        /// string.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
       
    }
}
