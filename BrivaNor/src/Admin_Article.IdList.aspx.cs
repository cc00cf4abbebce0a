/*
 * Turns a comma-separated list of integer ids into a normalized string, parsing each entry as a
 * number before joining the entries again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using BrivaNor.Code;

namespace BrivaNor
{
    public partial class Admin_Admin_Article
    {

        private static string ToIdList(string value)
        {
            // Null becomes empty, blank entries are dropped, and each remaining part is trimmed
            // and parsed. For example, " 3, 07,,12" yields "3,7,12". A part that is not numeric or
            // does not fit in an int throws.
            return string.Join(",", (value ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(part => int.Parse(part.Trim()).ToString()));
        }

        #region CrHTML-生成静态页面
        #endregion
        #region CRHTML_Button-批量生成..
        #endregion
        #region DelNews_Button-批量删除
        #endregion
        #region 搜索文章..
        #endregion

    }
}
