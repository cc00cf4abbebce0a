// Stand-in for CsbFusion.address of the CsbFusion library (the maker's statistics), which can't be had.
// Companies by region (Company_Basemeans.qyfromid → FromTree).
using System.Collections.Generic;

namespace CsbFusion
{
    public class address
    {
        static List<KeyValuePair<string, int>> Company()
        {
            return Stat.Pairs(Stat.Query("select f.name, count(*) from Company_Basemeans c left join FromTree f on c.qyfromid=f.id group by f.name order by count(*) desc"));
        }

        /// <summary>
        /// 企业按地区的个数表格
        /// </summary>
        public static string FromCompanyTable()
        {
            return Stat.Table("地区", "企业数", Company());
        }

        /// <summary>
        /// 企业按地区的个数图表
        /// </summary>
        public static string FromCompany()
        {
            return Stat.Chart("企业地区统计", "地区", "企业数", Company(), Model.array);
        }
    }
}
