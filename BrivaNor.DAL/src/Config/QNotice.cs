/*
 * Picks one random marqueeFont row by ordering on newid(), strips paragraph and line-break tags
 * from its content, and falls back to a fixed greeting when the table is empty.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.Config
{
    public class QNotice
    {
        public static string GetRandomQNotice()
        {
            DataTable dt = DbHelper.ExecuteTable("select * from marqueeFont order by newid()");
            if (dt.Rows.Count > 0)
                return dt.Rows[0]["content"].ToString().Replace("<p>","").Replace("</p>","").Replace("<br />","").Replace("<br/>","").Replace("<br>", "");
            else
                return "今天您招聘/求职了吗？^_^";
        }
    }
}
