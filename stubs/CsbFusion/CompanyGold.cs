// Stand-in for CsbFusion.CompanyGold of the CsbFusion library (the maker's statistics), which can't be had.
// Company figures: point records per day (qygoldmanage), last visits per day (Company_Basemeans.up_time,
// stamped when a company enters its centre), postings' views (invite_info.lookcount), postings by salary.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace CsbFusion
{
    public class CompanyGold
    {
        static List<KeyValuePair<string, int>> Gold(int times)
        {
            DateTime[] days = Stat.Days(times);
            return Stat.Pairs(days, Stat.PerDay("qygoldmanage", "addgoldtime", days));
        }

        /// <summary>
        /// 最近 times 天每天的企业点卡记录数表格
        /// </summary>
        public static string GoldTable(int times)
        {
            return Stat.Table("日期", "点卡记录数", Gold(times));
        }

        /// <summary>
        /// 最近 times 天每天的企业点卡记录数图表
        /// </summary>
        public static string GoldFusion(int times)
        {
            return Stat.Chart("企业点卡统计", "日期", "记录数", Gold(times), Model.array);
        }

        static List<KeyValuePair<string, int>> Logintime(int times)
        {
            DateTime[] days = Stat.Days(times);
            return Stat.Pairs(days, Stat.PerDay("Company_Basemeans", "up_time", days));
        }

        /// <summary>
        /// 最近 times 天每天最后登录的企业数表格
        /// </summary>
        public static string LogintimeTable(int times)
        {
            return Stat.Table("日期", "登录企业数", Logintime(times));
        }

        /// <summary>
        /// 最近 times 天每天最后登录的企业数图表
        /// </summary>
        public static string LogintimeFusion(int times)
        {
            return Stat.Chart("企业登录统计", "日期", "企业数", Logintime(times), Model.array);
        }

        static List<KeyValuePair<string, int>> LookCount(DataTable dt)
        {
            List<KeyValuePair<string, int>> list = new List<KeyValuePair<string, int>>();
            foreach (DataRow row in dt.Rows)
            {
                int count;
                int.TryParse(row["lookcount"].ToString(), out count);
                list.Add(new KeyValuePair<string, int>(row["zpzw"].ToString(), count));
            }
            return list;
        }

        /// <summary>
        /// 浏览次数最多的 10 个招聘职位图表
        /// </summary>
        public static string invite_info_Fusion()
        {
            List<KeyValuePair<string, int>> list = LookCount(Stat.Query("select zpzw, lookcount from invite_info"));
            list.Sort(delegate (KeyValuePair<string, int> x, KeyValuePair<string, int> y) { return y.Value.CompareTo(x.Value); });
            if (list.Count > 10) list.RemoveRange(10, list.Count - 10);
            return Stat.Chart("招聘职位浏览统计", "职位", "浏览次数", list, Model.array);
        }

        /// <summary>
        /// 企业（qyname）各招聘职位的浏览次数图表
        /// </summary>
        public static string invite_info_Table(string qyname)
        {
            return Stat.Chart("招聘职位浏览统计", "职位", "浏览次数", LookCount(Stat.Query("select zpzw, lookcount from invite_info where qyname=@qyname order by id", new SqlParameter("@qyname", qyname ?? ""))), Model.array);
        }

        /// <summary>
        /// 岗位（JobTree id）在 work 中、工作地点（FromTree id）在 adds 中的招聘职位按薪资的个数图表（ids 以逗号分隔，如薪酬报告所送）
        /// </summary>
        public static string showMoney(string work, string adds)
        {
            string sql = "select s.name, count(*) from invite_info i inner join SalaryType s on i.SalaryTypeID=s.id where i.zpzwid in (" + Ids(work) + ")";
            if (!string.IsNullOrEmpty(adds))
                sql += " and i.zpfromid in (" + Ids(adds) + ")";
            sql += " group by s.id, s.name order by s.id";
            return Stat.Chart("薪资统计", "薪资", "职位数", Stat.Pairs(Stat.Query(sql)), Model.array);
        }

        static string Ids(string list)
        {
            List<string> ids = new List<string>();
            foreach (string part in (list ?? "").Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id)) ids.Add(id.ToString());
            }
            return ids.Count == 0 ? "0" : string.Join(",", ids.ToArray());
        }
    }
}
