/*
 * Searches invite_info with filters read from query parameters s1 to s7 and shows the matches
 * twenty per page. Each chosen filter becomes a SQL fragment ending in 'and ', and the choice 不限
 * gives an empty fragment. The fragments are joined in front of a date condition that always
 * closes the clause. Region (s2) and job (s6) ids are looked up in FromTree and JobTree, so a
 * top-level node widens to its children. A count query sets the page total, a top-N query with a
 * NOT IN subquery loads the current page, and the pager links carry all seven parameters forward.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace BrivaNor
{
    public partial class Person_search_Companyzl : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            MyUserLogin();
            string gztypeinvite;
            string companyfrom;
            string companyzd;
            string sex;
            string money;
            string Job;
            string time;
            string textdq = q("s1");
            string s2 = q("s2");
            string s3 = q("s3");
            string s4 = q("s4");
            string s5 = q("s5");
            int fromId;
            // A missing or non-numeric s2 leaves fromId at 0.
            int.TryParse(s2, out fromId);
            if (textdq == "不限") { gztypeinvite = ""; }
            else gztypeinvite = "gztype='" + SqlText(textdq) + "' and ";

            DataTable dqnew;
            // A pid of 0 marks a top-level region. Any other pid, or no row at all, filters on
            // this id alone.
            dqnew = MyDataSet("select pid from FromTree where id=" + fromId, "dqtb").Tables[0];
            string strfrom1 = "";
            if (dqnew.Rows.Count == 0 || dqnew.Rows[0][0].ToString() != "0")
            {
                companyfrom = "zpfromid='" + fromId + "' and ";
            }
            else
            {
                DataTable dtfrom;
                // The children's ids are joined into an IN list. For example, children 11, 12 and
                // 13 give zpfromid in(11,12,13); unlike the job filter below, the parent id itself
                // is left out.
                dtfrom = MyDataSet("select id from FromTree where pid='" + fromId + "'", "dqCtb").Tables[0];
                if (dtfrom.Rows.Count > 0)
                {
                    for (int k = 0; k < dtfrom.Rows.Count; k++)
                    {
                        if (dtfrom.Rows.Count > 0)
                        {
                            strfrom1 += dtfrom.Rows[k][0].ToString();
                            // A comma follows every id except the last.
                            if (dtfrom.Rows.Count != k + 1) { strfrom1 += ","; }
                        }
                    }
                    companyfrom = "zpfromid in(" + strfrom1 + ") and ";
                }
                else
                {
                    // A top-level region with no children falls back to matching its own id.
                    companyfrom = "zpfromid='" + fromId + "' and ";
                }
            }
            if (s3 == "不限") { companyzd = ""; }
            else
            {
                companyzd = "zpxl='" + SqlText(s3) + "' and ";
            }
            if (q("s4") == "不限") { sex = ""; } else { sex = "zpsex='" + SqlText(s4) + "' and "; }
            if (s5 == "不限") { money = ""; } else { money = "zpmoney='" + SqlText(s5) + "' and "; }
            DataRow ind;
            string JobPz = q("s6");
            int jobId;
            // A missing or non-numeric s6 leaves jobId at 0.
            int.TryParse(JobPz, out jobId);
            // This expects a JobTree row for jobId; with none, Rows[0] throws
            // IndexOutOfRangeException.
            ind = MyDataSet("select pid from JobTree where id=" + jobId, "Jobtb").Tables[0].Rows[0];
            string str1 = "";
            // The same tree rule as for regions applies: a non-zero pid means the job is matched
            // by its own id alone.
            if (ind[0].ToString() != "0")
            {
                Job = "zpzwid='" + jobId + "' and ";
            }
            else
            {
                DataTable dt;
                dt = MyDataSet("select id from JobTree where pid='" + jobId + "'", "JobCtb").Tables[0];
                if (dt.Rows.Count > 0)
                {
                    for (int k = 0; k < dt.Rows.Count; k++)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            str1 += dt.Rows[k][0].ToString();
                            if (dt.Rows.Count != k + 1) { str1 += ","; }
                        }
                    }
                    // Here the parent id is appended after its children. For example, children 21
                    // and 22 under 20 give zpzwid in(21,22,20).
                    Job = "zpzwid in(" + str1 + "," + jobId + ") and ";
                }
                else
                {
                    Job = "zpzwid='" + jobId + "' and ";
                }
            }
            string cpsqlman = q("s7");
            // s7 picks how many days back addtime may be, and an unknown or missing value falls
            // back to three days. This condition is always set and always comes last, so the WHERE
            // clause never ends with a dangling 'and'.
            switch (cpsqlman)
            {
                case "近三天":
                    time = "datediff(day,addtime,getdate())<3";
                    break;
                case "近一周":
                    time = "datediff(day,addtime,getdate())<7";
                    break;
                case "近两周":
                    time = "datediff(day,addtime,getdate())<14";
                    break;
                case "近一月":
                    time = "datediff(day,addtime,getdate())<30";
                    break;
                case "近三周":
                    time = "datediff(day,addtime,getdate())<21";
                    break;
                case "近三月":
                    time = "datediff(day,addtime,getdate())<90";
                    break;
                case "近半年":
                    time = "datediff(day,addtime,getdate())<180";
                    break;
                case "近一年":
                    time = "datediff(day,addtime,getdate())<360";
                    break;
                case "近三年":
                    time = "datediff(day,addtime,getdate())<1080";
                    break;
                default:
                    time = "datediff(day,addtime,getdate())<3";
                    break;
            }
            DataSet ds = new DataSet();
            int OnePageCount = 20;
            int TotalPageCount, TotalRecordCount;
            // A missing ToPage converts to 0, while non-numeric text throws FormatException.
            int CurPage = Convert.ToInt32(Request.QueryString["ToPage"]);

            // The count uses the same WHERE text as the page query, so the page total matches the
            // rows that can be shown.
            string strSql = "select count(id) from invite_info where " + gztypeinvite + companyfrom + companyzd + sex + money + Job + time;
            string mcon = System.Configuration.ConfigurationManager.ConnectionStrings["jaldeRex"].ToString();
            SqlConnection conn = new SqlConnection(mcon);
            SqlCommand cmd = new SqlCommand(strSql, conn);

            // The finally block closes the connection even when the count fails, leaving it closed
            // for the adapter below.
            try
            {
                conn.Open();
                TotalRecordCount = Convert.ToInt32(cmd.ExecuteScalar());
            }
            finally
            {
                conn.Close();
            }
            // Rounds up. For example, 45 records at 20 per page give 2 pages plus a remainder of
            // 5, so 3 pages; 40 records give exactly 2.
            if (TotalRecordCount % OnePageCount != 0)
                TotalPageCount = TotalRecordCount / OnePageCount + 1;
            else
                TotalPageCount = TotalRecordCount / OnePageCount;

            // Convert.ToInt32(null) is 0, so this turns a missing ToPage into page 1.
            if (CurPage == Convert.ToInt32(null)) { CurPage = 1; }
            // With no matches, TotalPageCount is 0 and CurPage becomes 0. The first-page query and
            // the first-page link state then apply.
            if (CurPage > TotalPageCount) { CurPage = TotalPageCount; }

            string CmdText;
            // Page n drops the newest 20*(n-1) ids through NOT IN and takes the next 20 by id
            // descending. For example, page 3 excludes the top 40 ids.
            if (CurPage <= 1) { CmdText = "select top " + OnePageCount + " * from invite_info where " + gztypeinvite + companyfrom + companyzd + sex + money + Job + time + " order by id desc"; }
            else { CmdText = "select top " + OnePageCount + " * from invite_info where " + gztypeinvite + companyfrom + companyzd + sex + money + Job + time + " and id not in (select top " + OnePageCount * (CurPage - 1) + " id from invite_info where " + gztypeinvite + companyfrom + companyzd + sex + money + Job + time + " order by id desc) order by id desc"; }

            // On the first page, the previous and first links are off. Otherwise they rebuild the
            // query string with the original s1 to s7 values, so the same search repeats.
            if (CurPage <= 1)
            {
                LinkPrev.Enabled = false;
                Linkhead.Enabled = false;
                CurrentPage.Text = "1";
            }
            else
            {
                LinkPrev.Enabled = true;
                LinkPrev.NavigateUrl = "?ToPage=" + (CurPage - 1) + "&s1=" + textdq + "&s2=" + s2 + "&s3=" + s3 + "&s4=" + s4 + "&s5=" + s5 + "&s6=" + JobPz + "&s7=" + cpsqlman;
                Linkhead.Enabled = true;
                Linkhead.NavigateUrl = "?ToPage=1&s1=" + textdq + "&s2=" + s2 + "&s3=" + s3 + "&s4=" + s4 + "&s5=" + s5 + "&s6=" + JobPz + "&s7=" + cpsqlman;
            }
            // On the last page, or when there are no results, the next and last links are off.
            if (CurPage >= TotalPageCount)
            {
                LinkFoot.Enabled = false;
                LinkNext.Enabled = false;
                CurrentPage.Text = TotalPageCount.ToString();
            }
            else
            {
                LinkFoot.Enabled = true;
                LinkFoot.NavigateUrl = "?ToPage=" + TotalPageCount + "&s1=" + textdq + "&s2=" + s2 + "&s3=" + s3 + "&s4=" + s4 + "&s5=" + s5 + "&s6=" + JobPz + "&s7=" + cpsqlman;
                LinkNext.Enabled = true;
                LinkNext.NavigateUrl = "?ToPage=" + (CurPage + 1) + "&s1=" + textdq + "&s2=" + s2 + "&s3=" + s3 + "&s4=" + s4 + "&s5=" + s5 + "&s6=" + JobPz + "&s7=" + cpsqlman;
            }
            TotalPage.Text = Convert.ToString(TotalPageCount);
            // This final assignment overrides the page label set in the branches above, so the
            // label shows the clamped CurPage.
            CurrentPage.Text = Convert.ToString(CurPage);
            LbRecord.Text = TotalRecordCount.ToString();
            LbPageRecord.Text = OnePageCount.ToString();

            // Fill opens the closed connection itself and closes it again afterwards.
            SqlDataAdapter dataSP = new SqlDataAdapter(CmdText, conn);
            dataSP.Fill(ds, "ShowPage");
            RP1.DataSource = ds.Tables["ShowPage"].DefaultView;
            RP1.DataBind();
        }

        /// <summary>
        /// 控制长度，再显示切除字符
        /// </summary>
        /// <param name="str">某字段信息</param>
        /// <returns></returns>
        public string FormatLeft1(string str)
        {
            // Strings longer than 13 characters are cut to their first 12, while a string of
            // exactly 13 passes whole. For example, a 14-character value returns 12 characters.
            if (str.Length > 13)
            {
                return (str.Substring(0, 12));
            }
            else
            {
                return str;
            }
        }

        /// <summary>
        /// Doubles each single quote for use inside a quoted SQL literal; null becomes an empty
        /// string.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

    }
}
