/*
 * Searches job posts in invite_info by up to seven query filters, s1 to s7, and shows 30 per page
 * in RP1 with first, previous, next and last links. Each chosen filter becomes a WHERE fragment
 * ending in "and ". The posting-age condition is always appended last, so the clause is complete
 * even when every other filter is 不限. Text filters bind as @s1, @s3, @s4 and @s5, while region and
 * job category ids are parsed to integers and expanded through FromTree and JobTree. A count query
 * fixes the page total before the page query runs.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using HHLimit;
using BrivaNor.BLL.Config;
namespace BrivaNor
{
    public partial class search_Companyzl : Class1
    {
        private UIConfig UI = new UIConfig();
        public string s_style;
        protected void Page_Load(object sender, EventArgs e)
        {
            Model_Time.StartTime = DateTime.Now;   //显示 时间
            this.s_style = this.UI.default_style;
            string xingzhibm = "";
            string gongzuodqbm = "";
            string gongzuoxzbm = "";
            string zpsex = "";
            string zpMoney = "";
            string zpzwbm = "";
            string UpdTime = "";
            string giCC = "";
            string giDD = "";

           
            // A value of 不限 leaves its filter out; any other value adds a clause.
            string xingzhi = this.q("s1");
            string gongzuodq = this.q("s2");
            string gongzuoxz = this.q("s3");
            string sex = this.q("s4");
            string salary = this.q("s5");
            string zwlb = this.q("s6");
            string UpdateTime = this.q("s7");
            if (xingzhi == "不限")
            {
                xingzhibm = "";
            }
            else
            {
                xingzhibm = "gztype=@s1 and ";
            }
            if (gongzuodq == "不限")
            {
                gongzuodqbm = "";
            }
            else
            {
                int dqid = Convert.ToInt32(gongzuodq);
                DataTable dtDqP = MyDataSet("select pid from FromTree where id=" + dqid, "dqtb").Tables[0];
                // An unknown id, or a child region (pid not 0), matches exactly. A non-numeric s2
                // throws FormatException in the conversion above. A top-level region (pid 0) is
                // widened to its children; for example, children 12 and 13 give zpfromid
                // in(12,13).
                if (dtDqP.Rows.Count == 0 || dtDqP.Rows[0][0].ToString() != "0")
                {
                    gongzuodqbm = "zpfromid='" + dqid + "' and ";
                }
                else
                {
                    DataTable dtDq = MyDataSet("select id from FromTree where pid='" + dqid + "'", "dqCtb").Tables[0];
                    for (int i = 0; i < dtDq.Rows.Count; i++)
                    {
                        giDD += dtDq.Rows[i][0].ToString();
                        if (dtDq.Rows.Count != i + 1)
                        {
                            giDD += ",";
                        }
                    }
                    // A top-level region with no children falls back to matching its own id.
                    gongzuodqbm = giDD == "" ? "zpfromid='" + dqid + "' and " : "zpfromid in(" + giDD + ") and ";
                }
            }
            if (gongzuoxz == "不限")
            {
                gongzuoxzbm = "";
            }
            else
            {
                gongzuoxzbm = "zpxl=@s3 and ";
            }
            if (sex == "不限")
            {
                zpsex = "";
            }
            else
            {
                zpsex = "zpsex=@s4 and ";
            }
            if (salary == "不限")
            {
                zpMoney = "";
            }
            else
            {
                zpMoney = "zpmoney=@s5 and ";
            }
            if (zwlb == "不限")
            {
                zpzwbm = "";
            }
            else
            {
                int zwid = Convert.ToInt32(zwlb);
                // Rows[0] is read without a count check, so a zwid missing from JobTree throws
                // here, unlike the region lookup.
                DataRow drZw = MyDataSet("select pid from JobTree where id=" + zwid, "Jobtb").Tables[0].Rows[0];
                if (drZw[0].ToString() != "0")
                {
                    zpzwbm = "zpzwid='" + zwid + "' and ";
                }
                else
                {
                    DataTable dtZw = MyDataSet("select id from JobTree where pid='" + zwid + "'", "JobCtb").Tables[0];
                    for (int i = 0; i < dtZw.Rows.Count; i++)
                    {
                        giCC += dtZw.Rows[i][0].ToString();
                        if (dtZw.Rows.Count != i + 1)
                        {
                            giCC += ",";
                        }
                    }
                    // Uses the same widening as for regions: a top-level category becomes an IN
                    // list of its children, or matches its own id when it has none.
                    zpzwbm = giCC == "" ? "zpzwid='" + zwid + "' and " : "zpzwid in(" + giCC + ") and ";
                }
            }
            // datediff(day, ...) counts calendar-day boundaries, so < 3 keeps posts added today,
            // yesterday or the day before.
            switch (UpdateTime)
            {
                case "近三天":
                    UpdTime = "datediff(day,addtime,getdate())<3";
                    break;
                case "近一周":
                    UpdTime = "datediff(day,addtime,getdate())<7";
                    break;
                case "近两周":
                    UpdTime = "datediff(day,addtime,getdate())<14";
                    break;
                case "近一月":
                    UpdTime = "datediff(day,addtime,getdate())<30";
                    break;
                case "近三周":
                    UpdTime = "datediff(day,addtime,getdate())<21";
                    break;
                case "近半年":
                    UpdTime = "datediff(day,addtime,getdate())<180";
                    break;
                case "近一年":
                    UpdTime = "datediff(day,addtime,getdate())<360";
                    break;
                case "近三年":
                    UpdTime = "datediff(day,addtime,getdate())<1080";
                    break;
                // Any unrecognised s7 falls back to the three-day window, which keeps the WHERE
                // clause from ending in "and".
                default:
                    UpdTime = "datediff(day,addtime,getdate())<3";
                    break;
            }

            DataSet ds = new DataSet();
            int number = 30;
            int totalPage;
            // A missing ToPage converts to 0 instead of throwing; a non-numeric one throws
            // FormatException.
            int currentPage = Convert.ToInt32(Request.QueryString["ToPage"]);
            string strc = "select count(id) from invite_info where " + xingzhibm + gongzuodqbm + gongzuoxzbm + zpsex + zpMoney + zpzwbm + UpdTime + "";
            string constr = System.Configuration.ConfigurationManager.ConnectionStrings["jaldeRex"].ToString();
            SqlConnection con = new SqlConnection(constr);
            SqlCommand com = new SqlCommand(strc, con);
            // All four parameters are always added, even when their clauses are absent, so the
            // count command and the page command bind the same set.
            AddFilterParameters(com, xingzhi, gongzuoxz, sex, salary);
            int sums;
            try
            {
                con.Open();
                sums = Convert.ToInt32(com.ExecuteScalar());
            }
            finally
            {
                con.Close();
            }
            // This is ceiling division: 61 results give 61/30 + 1 = 3 pages, 60 give 2, and 0 give
            // 0.
            if ((sums % number) != 0)
            {
                totalPage = sums / number + 1;
            }
            else
            {
                totalPage = sums / number;
            }

            // Convert.ToInt32(null) is 0, so a missing or zero ToPage becomes page 1. With no
            // results, the clamp below then lowers it to 0.
            if (currentPage == Convert.ToInt32(null))
                currentPage = 1;
            if (currentPage > totalPage)
                currentPage = totalPage;

            string strCmd;


            if (currentPage <= 1)
            {
                strCmd = "select top " + number + " * from invite_info where " + xingzhibm + gongzuodqbm + gongzuoxzbm + zpsex + zpMoney + zpzwbm + UpdTime + " order by id desc";
            }
            else
            {
                // Later pages skip the ids of the first 30 × (page − 1) newest matches; for
                // example, page 3 excludes the top 60 ids. Both queries use the same filter and
                // order, so the pages line up.
                strCmd = "select top " + number + " * from invite_info where " + xingzhibm + gongzuodqbm + gongzuoxzbm + zpsex + zpMoney + zpzwbm + UpdTime + " and id not in (select top " + number * (currentPage - 1) + " id from invite_info where " + xingzhibm + gongzuodqbm + gongzuoxzbm + zpsex + zpMoney + zpzwbm + UpdTime + " order by id desc) order by id desc";
            }

            #region  {以下代码用来判断出分页中要用的上一页、下一页、首页、尾页其中的按钮变灰}

            // Page 1 or below, including 0 when nothing matched, disables the first and previous
            // links. Other pages link back with every filter copied into the query string.
            if (currentPage <= 1)
            {
                LinkPrev.Enabled = false;
                Linkhead.Enabled = false;
                CurrentPage.Text = "1";
            }
            else
            {
                LinkPrev.Enabled = true;
                LinkPrev.NavigateUrl = "?ToPage=" + (currentPage - 1) + "&s1=" + xingzhi + "&s2=" + gongzuodq + "&s3=" + gongzuoxz + "&s4=" + sex + "&s5=" + salary + "&s6=" + zwlb + "&s7=" + UpdateTime + "";

                Linkhead.Enabled = true;
                Linkhead.NavigateUrl = "?ToPage=" + "1" + "&s1=" + xingzhi + "&s2=" + gongzuodq + "&s3=" + gongzuoxz + "&s4=" + sex + "&s5=" + salary + "&s6=" + zwlb + "&s7=" + UpdateTime + "";

            }
            // With zero results, currentPage 0 still equals totalPage 0, so the next and last
            // links are disabled.
            if (currentPage >= totalPage)
            {
                LinkFoot.Enabled = false;
                LinkNext.Enabled = false;
                CurrentPage.Text = totalPage.ToString();
            }
            else
            {
                LinkFoot.Enabled = true;
                LinkFoot.NavigateUrl = "?ToPage=" + totalPage + "&s1=" + xingzhi + "&s2=" + gongzuodq + "&s3=" + gongzuoxz + "&s4=" + sex + "&s5=" + salary + "&s6=" + zwlb + "&s7=" + UpdateTime + "";

                LinkNext.Enabled = true;
                LinkNext.NavigateUrl = "?ToPage=" + (currentPage + 1) + "&s1=" + xingzhi + "&s2=" + gongzuodq + "&s3=" + gongzuoxz + "&s4=" + sex + "&s5=" + salary + "&s6=" + zwlb + "&s7=" + UpdateTime + "";

            }


            #endregion
            TotalPage.Text = System.Convert.ToString(totalPage);
            // Overwrites the CurrentPage text set in the branches above.
            CurrentPage.Text = System.Convert.ToString(currentPage);
            LbRecord.Text = sums.ToString();
            LbPageRecord.Text = number.ToString();
            // Reuses the connection closed after the count. Fill opens and closes it again, and
            // this command gets its own filter parameters.
            SqlDataAdapter command = new SqlDataAdapter(strCmd, con);
            AddFilterParameters(command.SelectCommand, xingzhi, gongzuoxz, sex, salary);
            command.Fill(ds, "ShowPage");
            RP1.DataSource = ds.Tables["ShowPage"].DefaultView;
            RP1.DataBind();

        }

        private static void AddFilterParameters(SqlCommand cmd, string s1, string s3, string s4, string s5)
        {
            cmd.Parameters.AddWithValue("@s1", s1 ?? "");
            cmd.Parameters.AddWithValue("@s3", s3 ?? "");
            cmd.Parameters.AddWithValue("@s4", s4 ?? "");
            cmd.Parameters.AddWithValue("@s5", s5 ?? "");
        }

        /// <summary>
        /// 字符串长度超过13时，截取左边的12个字符。
        /// </summary>
        /// <param name="str">要处理的字符串</param>
        /// <returns></returns>
        public string FormatLeft1(string str)
        {
            // A 13-character string is returned whole, while a 14-character one is cut to 12
            // characters. A null string throws.
            if (str.Length > 13)
            {
                return str.Substring(0, 12);
            }
            else
            {
                return str;
            }
        }
    }
}
