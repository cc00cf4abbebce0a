/*
 * Business operations on company departments. Add and Update pass names through
 * StrEncode.FormatStr before the data layer writes them. List4Show builds a filtered query on
 * table Bumen, reads every matching row, then counts and pages the rows in memory. The
 * one-argument List4Show calls the paged one with page 1 and an unlimited page size, so it returns
 * all departments of one company.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using BrivaNor.Model.Company.Department.Model;
using BrivaNor.BLL.CommonFunction.Str;

namespace BrivaNor.BLL.Company
{
    /// <summary>
    /// 企业部门（表 Bumen）
    /// </summary>
    public class Department
    {
        public static void Add(string pname, string DepartmentName)
        {
            // Both names get the same formatting that List4Show applies to its filters before the
            // data layer sees them.
            pname = StrEncode.FormatStr(pname);
            DepartmentName = StrEncode.FormatStr(DepartmentName);
            DAL.Company.Department.Add(pname, DepartmentName);
        }

        public static void Update(int ID, string DepartmentName)
        {
            DepartmentName = StrEncode.FormatStr(DepartmentName);
            DAL.Company.Department.Update(ID, DepartmentName);
        }

        public static void Delete(int ID)
        {
            DAL.Company.Department.Delete(ID);
        }

        /// <summary>
        /// 企业的全部部门
        /// </summary>
        public static List<ListItem> List4Show(string CompanyPName)
        {
            int RecordCount = 0, PageCount = 0;
            // Page 1 with page size int.MaxValue returns every department; the counts are filled
            // in and then thrown away.
            return List4Show(new SearchKey { CompanyPName = CompanyPName }, 1, int.MaxValue, ref RecordCount, ref PageCount);
        }

        /// <summary>
        /// 部门列表（分页）
        /// </summary>
        public static List<ListItem> List4Show(SearchKey Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            // The constant 1=1 lets each optional filter just append " and ..."; with no filter
            // set, every row of Bumen is read.
            string sql = "select id,qyname,bumen_name,addtime from Bumen where 1=1";
            List<SqlParameter> parms = new List<SqlParameter>();
            if (Key.ID != null)
            {
                sql += " and id=@id";
                parms.Add(new SqlParameter("@id", Key.ID.Value));
            }
            if (!string.IsNullOrEmpty(Key.CompanyPName))
            {
                sql += " and qyname=@pname";
                parms.Add(new SqlParameter("@pname", StrEncode.FormatStr(Key.CompanyPName)));
            }
            if (!string.IsNullOrEmpty(Key.DepartmentName))
            {
                sql += " and bumen_name=@name";
                parms.Add(new SqlParameter("@name", StrEncode.FormatStr(Key.DepartmentName)));
            }
            sql += " order by id desc";
            // All matching rows are loaded here; paging is done afterwards in memory, so
            // RecordCount is the exact number of matches.
            DataTable dt = DAL.Basic.DbHelper.ExecuteTable(CommandType.Text, sql, parms.ToArray());

            if (Page < 1)
                Page = 1;
            if (PageSize < 1)
                PageSize = 1;
            RecordCount = dt.Rows.Count;
            // Ceiling division is done in long so that a PageSize of int.MaxValue cannot overflow;
            // for example 21 rows with PageSize 10 give (21+9)/10 = 3 pages, and 0 rows give 0
            // pages.
            PageCount = (int)((RecordCount + (long)PageSize - 1) / PageSize);
            // The rows to skip are (Page-1)*PageSize, computed in long and capped at int.MaxValue;
            // page 3 of size 10 skips 20 rows and takes rows 21 to 30, and a page past the end
            // gives an empty list.
            return dt.Rows.Cast<DataRow>().Skip((int)Math.Min((long)(Page - 1) * PageSize, int.MaxValue)).Take(PageSize).Select(dr => new ListItem
            {
                ID = Convert.ToInt32(dr["id"]),
                CompanyPName = dr["qyname"].ToString(),
                DepartmentName = dr["bumen_name"].ToString(),
                AddTime = Convert.ToDateTime(dr["addtime"])
            }).ToList();
        }
    }
}
