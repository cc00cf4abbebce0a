// Stand-in for CsbFusion.Person of the CsbFusion library (the maker's statistics), which can't be had.
// Persons by year (Person_Basemeans.[Year]).
using System.Collections.Generic;

namespace CsbFusion
{
    public class Person
    {
        static List<KeyValuePair<string, int>> Year()
        {
            return Stat.Pairs(Stat.Query("select [Year], count(*) from Person_Basemeans group by [Year] order by [Year]"));
        }

        /// <summary>
        /// 个人按年份的人数表格
        /// </summary>
        public static string YearTb()
        {
            return Stat.Table("年份", "人数", Year());
        }

        /// <summary>
        /// 个人按年份的人数图表
        /// </summary>
        public static string YearFusion()
        {
            return Stat.Chart("个人年份统计", "年份", "人数", Year(), Model.array);
        }
    }
}
