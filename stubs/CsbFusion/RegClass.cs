// Stand-in for CsbFusion.RegClass of the CsbFusion library (the maker's statistics), which can't be had.
// Registrations per day (Company_Login / Person_Login.regtime) and persons by status (身份, Person_Basemeans.status).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace CsbFusion
{
    public class RegClass
    {
        /// <summary>
        /// 企业、个人每天的注册数（逗号分隔，从早到晚），由 RegMsgTable 得出，供 RegMsg 画图
        /// </summary>
        public static string a;
        public static string b;

        static string LoginTable(string type)
        {
            return type == "Person" ? "Person_Login" : "Company_Login";
        }

        /// <summary>
        /// 最近 times 天每天的注册数表格，type 为 "Company" 或 "Person"
        /// </summary>
        public static string RegTable(int times, string type)
        {
            DateTime[] days = Stat.Days(times);
            return Stat.Table("日期", "注册数", Stat.Pairs(days, Stat.PerDay(LoginTable(type), "regtime", days)));
        }

        /// <summary>
        /// 最近 times 天每天的企业注册数图表
        /// </summary>
        public static string RegFusion(int times, string[] color)
        {
            DateTime[] days = Stat.Days(times);
            return Stat.Chart("企业注册统计", "日期", "注册数", Stat.Pairs(days, Stat.PerDay("Company_Login", "regtime", days)), color);
        }

        /// <summary>
        /// 最近 times 天每天的企业、个人注册数表格；a、b 得到企业、个人每天的注册数
        /// </summary>
        public static string RegMsgTable(int times, out string a, out string b)
        {
            DateTime[] days = Stat.Days(times);
            int[] company = Stat.PerDay("Company_Login", "regtime", days);
            int[] person = Stat.PerDay("Person_Login", "regtime", days);
            List<string[]> rows = new List<string[]>();
            for (int i = 0; i < days.Length; i++)
                rows.Add(new string[] { days[i].ToString("yyyy-MM-dd"), company[i].ToString(), person[i].ToString() });
            a = string.Join(",", company);
            b = string.Join(",", person);
            return Stat.Table(new string[] { "日期", "企业注册", "个人注册" }, rows);
        }

        /// <summary>
        /// 最近 times 天每天的企业、个人注册数图表，a、b 为 RegMsgTable 得出的每天注册数
        /// </summary>
        public static string RegMsg(int times, string a, string b)
        {
            DateTime[] days = Stat.Days(times);
            return Stat.Chart("企业、个人注册统计", days, new string[] { "企业注册", "个人注册" }, new int[][] { Values(a, days.Length), Values(b, days.Length) }, Model.array);
        }

        // 逗号分隔的每天数值，按最近一天对齐取 count 个
        static int[] Values(string list, int count)
        {
            int[] values = new int[count];
            string[] items = (list ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < count; i++)
                if (items.Length - count + i >= 0)
                    values[i] = int.Parse(items[items.Length - count + i]);
            return values;
        }

        /// <summary>
        /// 全部个人按身份（status）的人数图表
        /// </summary>
        public static string RegPerson()
        {
            return Stat.Chart("个人身份统计", "身份", "人数", Stat.Pairs(Stat.Query("select status, count(*) from Person_Basemeans group by status")), Model.array);
        }

        static List<KeyValuePair<string, int>> Sf2(int times)
        {
            return Stat.Pairs(Stat.Query("select b.status, count(*) from Person_Basemeans b inner join Person_Login l on b.pname=l.username where datediff(day,l.regtime,getdate())<@days group by b.status", new SqlParameter("@days", Stat.Days(times).Length)));
        }

        /// <summary>
        /// 最近 times 天注册的个人按身份（status）的人数表格
        /// </summary>
        public static string sfTablt2(int times)
        {
            return Stat.Table("身份", "人数", Sf2(times));
        }

        /// <summary>
        /// 最近 times 天注册的个人按身份（status）的人数图表
        /// </summary>
        public static string sfFusion2(int times)
        {
            return Stat.Chart("个人身份统计", "身份", "人数", Sf2(times), Model.array);
        }
    }
}
