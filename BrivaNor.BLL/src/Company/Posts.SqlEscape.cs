/*
 * Helpers for Posts that clean text before it goes into SQL: one doubles single quotes, the other
 * keeps only digits and commas from an ID list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using BrivaNor.Model;
using BrivaNor.DAL;
using BrivaNor.BLL.Settings;
using BrivaNor.DAL.Basic;
using System.Web;
using BrivaNor.Model.Company;
using BrivaNor.Model.Company.Post;
using BrivaNor.Model.Company.Post.Model;
using BrivaNor.Model.Company.Post.Enums;

namespace BrivaNor.BLL.Company
{
    public partial class Posts
    {  
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // A null value becomes an empty string; otherwise each quote is doubled, so O'Brien
            // becomes O''Brien.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 只保留数字和逗号的ID列表
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string SqlIdList(string ids)
        {
            // A null list returns an empty string instead of throwing from Where.
            if (ids == null)
            {
                return "";
            }
            // Characters are kept in their original order and all others are dropped, so "12, x7"
            // gives "12,7".
            return new string(ids.Where(c => (c >= '0' && c <= '9') || c == ',').ToArray());
        }

    }
}
