/*
 * Reads job categories from JobTree that carry one of three display flags, each method building
 * one select that returns id, pid and name in orderID order and handing the resulting table to
 * DBDictionary.GetDicDataFromDatatable for conversion to DicItem entries. A null PopNum returns
 * every flagged row, while a value adds a top clause that caps the count. The three methods differ
 * only in the flag column they test.
 */
using BrivaNor.DAL.Basic;
using BrivaNor.Model.Dictionary.Model;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace BrivaNor.DAL.Dictionary
{
    public class Common
    {
        public static List<DicItem> JobTree_IndexShow(int? PopNum)
        {
            //返回数据
            List<BrivaNor.Model.Dictionary.Model.DicItem> Data = new List<DicItem>();

            string sql = "";
            if (!PopNum.HasValue)
            {
                sql += "select id,pid,name from JobTree where indexShow=1 order by orderID";
            }
            else
            {
                // A PopNum of 5 yields "select top 5 id,pid,name ...", which keeps the first five
                // flagged rows in orderID order.
                sql += "select top " + PopNum.Value.ToString() + " id,pid,name from JobTree where indexShow=1 order by orderID";
            }
            return (DBDictionary.GetDicDataFromDatatable(DbHelper.ExecuteTable(sql)));
        }
        public static List<DicItem> JobTree_IndexSearch(int? PopNum)
        {
            //返回数据
            List<BrivaNor.Model.Dictionary.Model.DicItem> Data = new List<DicItem>();

            string sql = "";
            if (!PopNum.HasValue)
            {
                sql += "select id,pid,name from JobTree where indexSearch=1 order by orderID";
            }
            else
            {
                sql += "select top " + PopNum.Value.ToString() + " id,pid,name from JobTree where indexSearch=1 order by orderID";
            }
            return (DBDictionary.GetDicDataFromDatatable(DbHelper.ExecuteTable(sql)));
        }
        public static List<DicItem> JobTree_ShowInHunterHomepage(int? PopNum)
        {
            //返回数据
            List<BrivaNor.Model.Dictionary.Model.DicItem> Data = new List<DicItem>();

            string sql = "";
            if (!PopNum.HasValue)
            {
                // This filters on ShowInHunterHomepage and is otherwise the same as the two
                // methods above, so a change to the column list or ordering belongs in all three.
                sql += "select id,pid,name from JobTree where ShowInHunterHomepage=1 order by orderID";
            }
            else
            {
                sql += "select top " + PopNum.Value.ToString() + " id,pid,name from JobTree where ShowInHunterHomepage=1 order by orderID";
            }
            return (DBDictionary.GetDicDataFromDatatable(DbHelper.ExecuteTable(sql)));
        }

    }
}
