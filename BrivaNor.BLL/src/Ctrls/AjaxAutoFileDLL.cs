/*
 * Returns autocomplete suggestions for a typed key. The key is normalized with
 * Str.StrEncode.FormatStr, and the view is then searched for keywords containing it. At most
 * ShowNum matches come back, sorted alphabetically, as a list of strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivaNor.DAL.Basic;
using System.Data;
using System.Data.SqlClient;
using Str = BrivaNor.BLL.CommonFunction.Str;

namespace BrivaNor.BLL.Ctrls
{
    public class AjaxAutoFileDLL
    {
        /// <summary>
        /// 获取自动匹配结果
        /// </summary>
        /// <param name="Key">匹配关键字</param>
        /// <returns></returns>
        public static List<string> GetDDLItems(string Key, int ShowNum)
        {
            List<string> ItemList = new List<string>();
            // Normalization runs before the emptiness check, so a key that FormatStr reduces to
            // empty gets no query and an empty list.
            Key = Str.StrEncode.FormatStr(Key);
            if (!string.IsNullOrEmpty(Key))
            {
                // Single quotes in the key are doubled so that they stay inside the SQL string
                // literal of the LIKE pattern.
                string sql = "select top " + ShowNum + " keyword from view_ajax_auto_fill_dropdownlist where keyword like '%" + Key.Replace("'", "''") + "%' order by keyword";
                DataTable dt = BrivaNor.DAL.Basic.DbHelper.ExecuteTable(sql);
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        ItemList.Add(row[0].ToString());
                    }
                }
            }
            return ItemList;
        }
    }
}
