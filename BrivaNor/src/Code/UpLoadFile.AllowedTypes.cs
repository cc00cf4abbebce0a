/*
 * Holds two static string fields and a helper that checks, ignoring case, whether a value matches
 * any entry of a string array.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor.Code
{
    /// <summary>
    /// UpLoadFile 的摘要说明
    /// </summary>
    public partial class UpLoadFile
    {
        private static string arrayFileContentTypy = null;
        private static string arrayFilehzm = null;

        private static bool IsInList(string[] items, string value)
        {
            // A null or empty value never matches, even when the array holds an empty entry.
            if (string.IsNullOrEmpty(value)) return false;
            foreach (string item in items)
            {
                // Entries lose surrounding spaces and leading dots but the value only loses
                // spaces, so entry " .JPG" matches "jpg" but not ".jpg".
                if (string.Equals(item.Trim().TrimStart('.'), value.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
