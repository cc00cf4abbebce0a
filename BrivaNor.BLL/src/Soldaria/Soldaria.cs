/*
 * Stores and lists person-company pairs in the soldaria table, keyed by the two login names. Add
 * formats both names before handing them to the data layer. List4Show formats the search names,
 * runs a paged query through GetData, and maps each row to a ListItem with the person's real name
 * and the company name.
 */
using System;
using System.Collections.Generic;
using BrivaNor.DAL.Soldaria;
using System.Data;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.Model.Soldaria.Models;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.DAL.Basic;

namespace BrivaNor.BLL.Soldaria
{
    public class Soldaria
    {
        #region Add
        public static void Add(string PersonPName, string CompanyPName)
        {
            PersonPName = StrEncode.FormatStr(PersonPName);
            CompanyPName = StrEncode.FormatStr(CompanyPName);
            BrivaNor.DAL.Soldaria.Soldaria.Add(PersonPName, CompanyPName);
        }


        public static void Delete(int ID)
        {
            BrivaNor.DAL.Soldaria.Soldaria.Delete(ID);
        }

        public static List<ListItem> List4Show(SearchKey Key, int Page, int PageSize, out int RecordCount, out int PageCount)
        {
            // Both names are formatted even when empty, which changes the caller's SearchKey.
            Key.PersonPName = StrEncode.FormatStr(Key.PersonPName);
            Key.CompanyPName = StrEncode.FormatStr(Key.CompanyPName);
            DataTable dt = GetData(Key, Page, PageSize, out RecordCount, out PageCount);
            var list = new List<ListItem>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new ListItem
                {
                    ID = Convert.ToInt32(dr["ID"]),
                    AddTime = Convert.ToDateTime(dr["AddTime"]),
                    PersonPName = dr["PersonPName"].ToString(),
                    PersonName = dr["PersonName"].ToString(),
                    CompanyPName = dr["CompanyPName"].ToString(),
                    CompanyName = dr["CompanyName"].ToString()
                });
            }
            return list;
        }

        private static DataTable GetData(SearchKey Key, int PopNum)
        {
            int RecordCount = 0;
            int PageCount = 0;
            return GetData(Key, 1, PopNum, out RecordCount, out PageCount);
        }

        private static DataTable GetData(SearchKey Key, int Page, int PageSize, out int RecordCount, out int PageCount)
        {
            string strGetFields = @"a.id,a.LoginName_gr as PersonPName,
p.RealName as PersonName,a.AddTime,
a.LoginName_qy as CompanyPName,
c.qyname as CompanyName ";
            // A plain join is an inner join, so pairs whose person or company lacks a base record
            // are left out.
            string strChkTables = @" soldaria a 
join Person_Basemeans p on p.pname=a.LoginName_gr
 join Company_Basemeans c on c.pname=a.LoginName_qy ";
            // Each clause starts with " and "; an empty string leaves the query unfiltered.
            string strWhere = "";

            //Key
            if (!string.IsNullOrEmpty(Key.PersonPName))
                strWhere += @" and a.LoginName_gr=N'" + EscapeSqlString(Key.PersonPName) + "' ";
            if (!string.IsNullOrEmpty(Key.CompanyPName))
                strWhere += @" and a.LoginName_qy=N'" + EscapeSqlString(Key.CompanyPName) + "' ";

            // This overload takes no order-by argument, unlike the call in PersonYPmanage.
            return BrivaNor.DAL.Basic.DB.MyExecutePage(strGetFields,
                strChkTables, strWhere, "a.id", Page, PageSize, out RecordCount, out PageCount);
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the SQL string literal; for example,
        /// a'b becomes a''b.
        /// </summary>
        private static string EscapeSqlString(string value)
        {
            return value.Replace("'", "''");
        }
        #endregion
    }
}
