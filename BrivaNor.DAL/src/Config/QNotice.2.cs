/*
 * Picks one random row from marqueeFont by ordering on newid() and returns its content with
 * paragraph and line-break tags stripped, or a fixed greeting when the table is empty.
 */
using System.Data;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.Config
{
    public class QNotice
    {
        /// <summary>
        /// 随机获取一条庆祝语
        /// </summary>
        /// <returns></returns>
        public static string GetRandomQNotice()
        {
            DataTable dt = DbHelper.ExecuteTable("select * from marqueeFont order by newid()");
            if (dt.Rows.Count > 0)
            {
                // Only these exact tag spellings are removed, so variants such as "<br >" or tags
                // with attributes stay in the text.
                return dt.Rows[0]["content"].ToString().Replace("<p>", "").Replace("</p>", "").Replace("<br />", "").Replace("<br/>", "").Replace("<br>", "");
            }
            else
            {
                return "今天您招聘/求职了吗？^_^";
            }
        }
    }
}
