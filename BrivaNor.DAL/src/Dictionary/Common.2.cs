/*
 * Reads the JobTree job categories flagged for one display spot (the home page, home page search
 * or the hunter home page) and returns them as a flattened list with parents first. Each method
 * filters on its own flag column, orders by orderID and can cap the row count with a TOP clause.
 * It then passes the table to DBDictionary.GetDicDataFromDatatable, which groups children under
 * their parents.
 */
using System.Collections.Generic;
using System.Data;
using BrivaNor.DAL.Basic;
using BrivaNor.Model.Dictionary.Model;

namespace BrivaNor.DAL.Dictionary
{
    public class Common
    {
        /// <summary>
        /// 理解首页显示的职位类别
        /// </summary>
        public static List<DicItem> JobTree_IndexShow(int? PopNum)
        {
            List<DicItem> Results = new List<DicItem>();
            string sql = "";
            // With no PopNum, all flagged rows are read; otherwise the number is put into a TOP
            // clause, so a PopNum of 8 gives "select top 8 id,pid,name ...".
            if (!PopNum.HasValue)
            {
                sql = "select id,pid,name from JobTree where indexShow=1 order by orderID";
            }
            else
            {
                sql = "select top " + PopNum.Value + " id,pid,name from JobTree where indexShow=1 order by orderID";
            }
            DataTable dt = DbHelper.ExecuteTable(sql);
            // The cap is applied before grouping, so a child whose parent falls outside the top
            // rows is left out, because the flattener only emits children under a root whose pid
            // is "0".
            return DBDictionary.GetDicDataFromDatatable(dt);
        }

        /// <summary>
        /// 理解首页搜索显示的职位类别
        /// </summary>
        public static List<DicItem> JobTree_IndexSearch(int? PopNum)
        {
            List<DicItem> Results = new List<DicItem>();
            string sql = "";
            if (!PopNum.HasValue)
            {
                sql = "select id,pid,name from JobTree where indexSearch=1 order by orderID";
            }
            else
            {
                sql = "select top " + PopNum.Value + " id,pid,name from JobTree where indexSearch=1 order by orderID";
            }
            DataTable dt = DbHelper.ExecuteTable(sql);
            return DBDictionary.GetDicDataFromDatatable(dt);
        }

        /// <summary>
        /// 理解在猎头首页显示的职位类别
        /// </summary>
        /// <param name="PopNum"></param>
        /// <returns></returns>
        public static List<DicItem> JobTree_ShowInHunterHomepage(int? PopNum)
        {
            List<DicItem> Results = new List<DicItem>();
            string sql = "";
            if (!PopNum.HasValue)
            {
                sql = "select id,pid,name from JobTree where ShowInHunterHomepage=1 order by orderID";
            }
            else
            {
                sql = "select top " + PopNum.Value + " id,pid,name from JobTree where ShowInHunterHomepage=1 order by orderID";
            }
            DataTable dt = DbHelper.ExecuteTable(sql);
            return DBDictionary.GetDicDataFromDatatable(dt);
        }
    }
}
