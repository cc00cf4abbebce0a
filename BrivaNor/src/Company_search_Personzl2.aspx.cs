/*
 * On first load, runs a resume search over WillJob built from seven values, nor1 to nor7: a
 * JobTree post, jobtype, pstudylevel, an addtime window, psex and a pyear range. Each filter adds
 * a WHERE fragment ending in " and ", except the upper pyear bound, which always closes the clause
 * and so must stay last. The joined clause feeds a count query and then a page query, and
 * AddFilterParameters gives both the same parameters. Paging follows the count, clamp and NOT IN
 * scheme, and the links carry all seven values.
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
using ClassLibrary1;

namespace BrivaNor
{
    public partial class Company_search_Personzl2 : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                MyqyLogin();
                string no1 = q("nor1");
                string no2 = q("nor2");
                string no3 = q("nor3");
                string no4 = q("nor4");
                string no5 = q("nor5");
                string no6 = q("nor6");
                string no7 = q("nor7");
                string nwhere, nwhere1, nwhere2, WhereTime, nWhere3, n4, n5;
                string where = "";
                DataSet dtss = new DataSet();
                int pageRecord = 30; //每页30条记录
                int pageCount;
                int iCount;
                int ToPage = Convert.ToInt32(Request.QueryString["ToPage"]); //获取页码
                int jobPostId;
                // A null or non-numeric nor1 leaves jobPostId at 0. Being an int, it can be
                // embedded in the SQL text directly.
                int.TryParse(no1, out jobPostId);
                DataTable jobposts = MyDataSet("select pid from JobTree where id=" + jobPostId, "dqtb")
                    .Tables[0];
                // A node whose pid is "0" expands to itself plus its direct children. A child
                // node, or an id missing from JobTree, filters on that exact JobPost.
                if (jobposts.Rows.Count == 0 || jobposts.Rows[0][0].ToString() != "0")
                { nwhere = "JobPost='" + jobPostId + "' and "; }
                else
                {
                    DataTable onlyid = MyDataSet("select id from JobTree where pid='" + jobPostId + "'", "dqCtb")
                        .Tables[0];
                    for (int j = 0; j < onlyid.Rows.Count; j++)
                    {
                        if (onlyid.Rows.Count > 0)
                        {
                            where += onlyid.Rows[j][0].ToString();
                            if (onlyid.Rows.Count != j + 1)
                            { where += ","; }
                        }
                    }
                    // For id 5 with children 12 and 13 this gives "JobPost in(12,13,5)"; with no
                    // children it gives "JobPost in(5)".
                    nwhere = "JobPost in(" + (where == "" ? "" : where + ",") + jobPostId + ") and ";
                }

                // The value 不限 drops the condition. Any other value, empty included, keeps the
                // parameterised test.
                if (no2 == "不限")
                { nwhere1 = ""; }
                else { nwhere1 = "jobtype=@jobtype and "; }

                if (no3 == "不限")
                { nwhere2 = ""; }
                else { nwhere2 = "pstudylevel=@pstudylevel and "; }

                // Each period maps to a day limit on datediff from addtime: 3, 7, 14, 30, 90, 180,
                // 360 or 1080. An unknown or empty value falls back to 3 days, so the search
                // always has a time window.
                switch (no4)
                {
                    case "近三天":
                        WhereTime = "datediff(day,addtime,getdate())<3 and ";
                        break;
                    case "近一周":
                        WhereTime = "datediff(day,addtime,getdate())<7 and ";
                        break;
                    case "近两周":
                        WhereTime = "datediff(day,addtime,getdate())<14 and ";
                        break;
                    case "近一月":
                        WhereTime = "datediff(day,addtime,getdate())<30 and ";
                        break;
                    case "近三月":
                        WhereTime = "datediff(day,addtime,getdate())<90 and ";
                        break;
                    case "近半年":
                        WhereTime = "datediff(day,addtime,getdate())<180 and ";
                        break;
                    case "近一年":
                        WhereTime = "datediff(day,addtime,getdate())<360 and ";
                        break;
                    case "近三年":
                        WhereTime = "datediff(day,addtime,getdate())<1080 and ";
                        break;
                    default:
                        WhereTime = "datediff(day,addtime,getdate())<3 and ";
                        break;
                }
                // Unlike jobtype and pstudylevel, psex also drops its condition on an empty value.
                if (no5 == "不限" || no5 == "")
                { nWhere3 = ""; }
                else { nWhere3 = "psex=@psex and "; }

                // When empty, the bounds fall back to the string literals '18' and '30', which
                // match the string values bound to @pyear1 and @pyear2.
                if (no6 == "")
                { n4 = "pyear>='18' and "; }
                else
                {
                    n4 = "pyear>=@pyear1 and ";
                }

                if (no7 == "")
                { n5 = "pyear<='30'"; }
                else
                {
                    n5 = "pyear<=@pyear2";
                }

                string CountSql = "select count(id) " +
                                  "from WillJob where "
                                  + nwhere
                                  + nwhere1
                                  + nwhere2
                                  + WhereTime
                                  + nWhere3 + n4 + n5;
                string connection = ConfigurationManager.ConnectionStrings["0745Job"].ToString();
                SqlConnection con = new SqlConnection(connection);
                SqlCommand cmd = new SqlCommand(CountSql, con);
                // Parameters belong to a single command, so the page command below needs its own
                // call.
                AddFilterParameters(cmd, no2, no3, no5, no6, no7);
                // The finally block closes the connection even when ExecuteScalar throws.
                try
                {
                    con.Open();
                    iCount = Convert.ToInt32(cmd.ExecuteScalar());
                }
                finally
                {
                    con.Close();
                }
                if (iCount % pageRecord != 0)
                {
                    pageCount = iCount / pageRecord + 1;
                }
                else { pageCount = iCount / pageRecord; }
                // This is the same ToPage == 0 check, because the underlying type of int is null
                // and converts to 0.
                if (ToPage == Convert.ToInt32(Nullable.GetUnderlyingType(typeof(int))))
                {
                    ToPage = 1;
                }
                // Zero matches make pageCount 0 and clamp ToPage to 0, which still takes the
                // first-page query below.
                if (ToPage > pageCount)
                {
                    ToPage = pageCount;
                }
                string sqlText;
                if (ToPage <= 1)
                {
                    sqlText = "select top " + pageRecord + " * from WillJob where " + nwhere + nwhere1 + nwhere2 + WhereTime + nWhere3 + n4 + n5 + " order by id desc";
                }
                else
                {
                    // Every fragment appears twice here, in the outer query and in the NOT IN
                    // subquery. Each @-parameter is therefore referenced twice but bound once.
                    sqlText = "select top " + pageRecord + " * from WillJob where " + nwhere + nwhere1 + nwhere2 + WhereTime + nWhere3 + n4 + n5 + " and id not in (select top " + pageRecord * (ToPage - 1) + " id from WillJob where " + nwhere + nwhere1 + nwhere2 + WhereTime + nWhere3 + n4 + n5 + " order by id desc) order by id desc";

                }
                if (ToPage <= 1)
                {
                    LinkPrev.Enabled = false;
                    Linkhead.Enabled = false;
                    CurrentPage.Text = "1";
                }
                else
                {
                    LinkPrev.Enabled = true;
                    // The link URLs rebuild the query string from the raw filter values, so each
                    // page reruns the same search.
                    LinkPrev.NavigateUrl = "?ToPage=" + (ToPage - 1) 
                        +"&nor1="+no1
                         +"&nor2="+no2
                         +"&nor3=" + no3
                         + "&nor4=" + no4
                         + "&nor5=" + no5
                         + "&nor6=" + no6
                         + "&nor7=" + no7;
                    Linkhead.Enabled = true;
                    Linkhead.NavigateUrl = "?ToPage=1"
                        + "&nor1=" + no1
                         + "&nor2=" + no2
                         + "&nor3=" + no3
                         + "&nor4=" + no4
                         + "&nor5=" + no5
                         + "&nor6=" + no6
                         + "&nor7=" + no7;

                }
                if (ToPage >= pageCount)
                {
                    LinkFoot.Enabled = false;
                    LinkNext.Enabled = false;
                    CurrentPage.Text = (pageCount).ToString();
                }
                else
                {
                    LinkFoot.Enabled = true;
                    LinkFoot.NavigateUrl = "?ToPage=" + (pageCount)
                        + "&nor1=" + no1
                                    + "&nor2=" + no2
                                    + "&nor3=" + no3
                                     + "&nor4=" + no4
                                     + "&nor5=" + no5
                                     + "&nor6=" + no6
                                     + "&nor7=" + no7;
                    LinkNext.Enabled = true;
                    LinkNext.NavigateUrl = "?ToPage=" + (ToPage + 1)
                        + "&nor1=" + no1
                                     + "&nor2=" + no2
                                     + "&nor3=" + no3
                                     + "&nor4=" + no4
                                     + "&nor5=" + no5
                                     + "&nor6=" + no6
                                     + "&nor7=" + no7;
                }

                // This is assigned last, so the label always shows the clamped ToPage and
                // overrides the CurrentPage text set in the branches above.
                TotalPage.Text = Convert.ToString(pageCount);
                CurrentPage.Text = Convert.ToString(ToPage);
                LbRecord.Text = iCount.ToString();
                LbPageRecord.Text = pageRecord.ToString();
                SqlDataAdapter sda = new SqlDataAdapter(sqlText, con);
                AddFilterParameters(sda.SelectCommand, no2, no3, no5, no6, no7);
                sda.Fill(dtss, "ShowPage");
                RP1.DataSource = dtss.Tables["ShowPage"].DefaultView;
                RP1.DataBind();
            }
        }

        /// <summary>
        /// All five parameters are bound whether or not their fragment was included, so fragment
        /// choice and binding need not be kept in step. A null value is bound as an empty string
        /// rather than left without a value.
        /// </summary>
        private static void AddFilterParameters(SqlCommand command, string jobType, string studyLevel, string sex, string yearFrom, string yearTo)
        {
            command.Parameters.AddWithValue("@jobtype", jobType ?? "");
            command.Parameters.AddWithValue("@pstudylevel", studyLevel ?? "");
            command.Parameters.AddWithValue("@psex", sex ?? "");
            command.Parameters.AddWithValue("@pyear1", yearFrom ?? "");
            command.Parameters.AddWithValue("@pyear2", yearTo ?? "");
        }
    }
}
