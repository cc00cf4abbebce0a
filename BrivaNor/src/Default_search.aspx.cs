/*
 * Runs the job-listing search for this page. Page_Load reads the filters from the query string and
 * turns each into a SQL condition fragment. It joins the fragments into one WHERE clause, counts
 * the matches, picks a page of 30 rows and binds it to RP1, then sets the first, previous, next
 * and last links. ImageButton1_Click turns the posted form into query parameters and redirects
 * here, so every search and page change runs through Page_Load. MyIdList reduces the id lists to
 * integers before they go into SQL text.
 */
using System;
using System.Data;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor
{
    public partial class Default_search : Class1
    {
        /// <summary>
        /// Filled in Page_Load from the UI config's default style.
        /// </summary>
        public string s_style;

        public string ser5;
        public string _searchKey;
        public string _searchKeydq;

        protected void Page_Load(object sender, EventArgs e)
        {
            HHLimit.Model_Time.StartTime = System.DateTime.Now;
            s_style = UIConfig1.default_style;
            System.Data.DataSet ds = new System.Data.DataSet();

            string cat = null;
            string city, ser2, ser3, FromTrees, jobType, jobMoney, jobDegree;
            string idString1 = "";
            string idString2 = "";
            // MyIdList keeps only integer entries, so ser4 is empty or a plain comma list such as
            // "5,12".
            string ser4 = MyIdList(MyFormatstr(q("s2")));
            if (ser4 != "")//查询对象
            {
                foreach (string s in ser4.Split(','))
                {
                    // Looks up each id's parent. A non-zero parent adds the id itself. A parent of
                    // 0 (top level) adds all of its children instead. An id with no row is skipped
                    // here, but it stays in ser4.
                    DataTable _t1 = MyDataSet("select pid from JobTree where id in (" + s + ")", "Jobtb").Tables[0];
                    if (_t1.Rows.Count == 0)
                        continue;
                    DataRow _dr1 = _t1.Rows[0];
                    if (_dr1[0].ToString() != "0")
                        idString1 += s + ",";
                    else
                    {
                        DataTable dt1 = MyDataSet("select id from JobTree where pid in (" + s + ")", "JobCtb").Tables[0];
                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            if (dt1.Rows.Count > 0)
                            {
                                idString1 += dt1.Rows[i][0].ToString() + ",";
                            }
                        }
                        if (string.IsNullOrEmpty(idString1))
                        {
                            idString1 = "";
                        }
                    }
                }
                // idString1 always ends in a comma and ser4 is non-empty here, so the list is well
                // formed. For example, top-level id 5 with children 11 and 12 gives "JobPost
                // in(11,12,5,)" minus the trailing comma, that is "JobPost in(11,12,5)".
                city = "JobPost in(" + idString1 + ser4 + ")";
            }
            else
            {
                city = "";
            }

            string cat2 = null;
            // Each connector (cat2, cat3, cat4, cat) is " and " only when some earlier fragment is
            // non-empty. This lets the fragments be concatenated in a fixed order without a
            // leading " and ".
            if (city != "") { cat2 = " and "; }
            string tody = q("s3");
            // Each day bucket compares datediff against one more than its day count, so "1day"
            // keeps rows added today or yesterday. Any unknown value adds no condition.
            switch (tody)//发布时间
            {
                case "不限":
                    ser2 = "";
                    break;
                case "1day":
                    ser2 = cat2 + "datediff(day, addtime, getdate()) < 2";
                    break;
                case "2day":
                    ser2 = cat2 + "datediff(day, addtime, getdate()) < 3";
                    break;
                case "3day":
                    ser2 = cat2 + "datediff(day, addtime, getdate()) < 4";
                    break;
                case "7day":
                    ser2 = cat2 + "datediff(day, addtime, getdate()) < 8";
                    break;
                case "1Month":
                    ser2 = cat2 + "datediff(day, addtime, getdate()) < 32";
                    break;
                case "3Month":
                    ser2 = cat2 + "datediff(day, addtime, getdate()) < 90";
                    break;
                case "6Month":
                    ser2 = cat2 + "datediff(day, addtime, getdate()) < 180";
                    break;
                default:
                    ser2 = "";
                    break;
            }

            string cat3 = null;
            if (ser2 != "" || city != "") { cat3 = " and "; }
            string ser = MyIdList(MyFormatstr(q("s4")));
            if (ser != "")//查询区域
            {
                foreach (string s in ser.Split(','))
                {
                    // Same parent and child expansion as the job-type ids, applied to FromTree.
                    // Only child ids of top-level entries are collected into idString2.
                    DataTable _t2 = MyDataSet("select pid from FromTree where id in (" + s + ")", "dqtb").Tables[0];
                    if (_t2.Rows.Count == 0)
                        continue;
                    DataRow _dr2 = _t2.Rows[0];
                    if (_dr2[0].ToString() != "0")
                        FromTrees = cat3 + "JobFrom='" + s + "'";
                    else
                    {
                        DataTable dt2 = MyDataSet("select id from FromTree where pid in (" + s + ")", "dqCtb").Tables[0];
                        for (int i = 0; i < dt2.Rows.Count; i++)
                        {
                            if (dt2.Rows.Count > 0)
                            {
                                idString2 += dt2.Rows[i][0].ToString() + ",";
                            }
                        }
                    }
                }
                // This assignment replaces whatever the loop set, so the result is always an
                // in-list built from idString2 plus ser.
                FromTrees = cat3 + "JobFrom in(" + idString2 + ser + ")";
            }
            else
            {
                FromTrees = "";
            }

            string cat4 = null;
            if (ser2 != "" || city != "" || FromTrees != "") { cat4 = " and "; }
            ser5 = MyFormatstr(q("s5"));
            // The keyword filter is skipped while the text still contains the fixed prompt string.
            // Otherwise it matches JobPostText or prealname through the @key parameter.
            if (!ser5.Contains("输入公司/职位"))
            {
                ser3 = cat4 + "(JobPostText like @key or prealname like @key)";
            }
            else { ser3 = ""; }

            if (ser2 != "" || city != "" || FromTrees != "" || ser3 != "") { cat = " and "; }
            // Values outside the listed codes, including a missing one, add no condition. The same
            // holds for the salary and education switches below.
            switch (q("gztype"))//工作性质
            {
                case "0":
                    jobType = "";
                    break;
                case "1":
                    jobType = cat + "JobType = '全职'";
                    break;
                case "2":
                    jobType = cat + "JobType = '兼职'";
                    break;
                case "3":
                    jobType = cat + "JobType = '临时工'";
                    break;
                case "4":
                    jobType = cat + "JobType = '合同工'";
                    break;
                default:
                    jobType = "";
                    break;
            }


            // cat is reset before each switch, so it is only " and " when an earlier fragment
            // exists.
            cat = null;
            if (ser2 != "" || city != "" || FromTrees != "" || ser3 != "" || jobType != "") { cat = " and "; }
            switch (q("zwmoney"))//月薪要求
            {
                case "0":
                    jobMoney = "";
                    break;
                case "500":
                    jobMoney = cat + "JobMoney = '500以下'";
                    break;
                case "500-1000":
                    jobMoney = cat + "JobMoney = '500-1000'";
                    break;
                case "1000-2000":
                    jobMoney = cat + "JobMoney = '1000-2000'";
                    break;
                case "2000-3000":
                    jobMoney = cat + "JobMoney = '2000-3000'";
                    break;
                case "3000-5000":
                    jobMoney = cat + "JobMoney = '3000-5000'";
                    break;
                case "5000-8000":
                    jobMoney = cat + "JobMoney = '5000-8000'";
                    break;
                case "8000-10000":
                    jobMoney = cat + "JobMoney = '8000-10000'";
                    break;
                case "10000-20000":
                    jobMoney = cat + "JobMoney = '10000-20000'";
                    break;
                case "20000":
                    jobMoney = cat + "JobMoney = '20000以上'";
                    break;
                default:
                    jobMoney = "";
                    break;
            }

            cat = null;
            if (ser2 != "" || city != "" || FromTrees != "" || ser3 != "" || jobType != "" || jobMoney != "") { cat = " and "; }
            switch (q("xl"))//学历要求
            {
                case "0":
                    jobDegree = "";
                    break;
                case "1":
                    jobDegree = cat + "pstudylevel = '初中'";
                    break;
                case "2":
                    jobDegree = cat + "pstudylevel = '高中'";
                    break;
                case "3":
                    jobDegree = cat + "pstudylevel = '中技'";
                    break;
                case "4":
                    jobDegree = cat + "pstudylevel = '中专'";
                    break;
                case "5":
                    jobDegree = cat + "pstudylevel = '大专'";
                    break;
                case "6":
                    jobDegree = cat + "pstudylevel = '本科'";
                    break;
                case "7":
                    jobDegree = cat + "pstudylevel = '硕士'";
                    break;
                case "8":
                    jobDegree = cat + "pstudylevel = '博士'";
                    break;
                default:
                    jobDegree = "";
                    break;
            }



            // cat now becomes the " where " keyword, or empty when no fragment was produced, so
            // the bare table is queried.
            if (city == "" && ser2 == "" && FromTrees == "" && ser3 == "" && jobType == "" && jobMoney == "" && jobDegree == "") { cat = ""; } else { cat = " where "; }

            string cat11 = null;
            // A missing ToPage converts to 0. A negative or non-numeric ToPage makes this
            // conversion throw. cat11 is only needed by the later-page query, which writes its own
            // "where".
            if (System.Convert.ToUInt32(Request.QueryString["ToPage"]) > 1u && cat != "") { cat11 = " and"; }

            int intPageSize = 30;  //每页记录数
            int CurrentPage1 = System.Convert.ToInt32(Request.QueryString["ToPage"]);
            int intRecordCount, intPageCount;
            // Wrapped in % for the like @key condition. The parameter is attached even when ser3
            // is empty.
            string keyParam = "%" + ser5 + "%";
            string sqlCmd = "select count(id) from WillJob" + cat + city + ser2 + FromTrees + ser3 + jobType + jobMoney + jobDegree;
            string pConn = System.Configuration.ConfigurationManager.ConnectionStrings["0745Job"].ToString();
            System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection(pConn);
            System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand(sqlCmd, myConn);
            myCmd.Parameters.AddWithValue("@key", keyParam);
            // The connection is opened only for the count and closed again. The later Fill opens
            // and closes the closed connection itself.
            myConn.Open();
            intRecordCount = System.Convert.ToInt32(myCmd.ExecuteScalar());
            myConn.Close();
            //求总页数
            if ((intRecordCount % intPageSize) != 0)
                intPageCount = (intRecordCount / intPageSize) + 1;
            else
                intPageCount = (intRecordCount / intPageSize);

            // A missing page becomes 1, then is clamped to the last page. With 0 records the page
            // becomes 0, which still takes the first-page query below.
            if (CurrentPage1 == 0)//判断当前页是否为空
                CurrentPage1 = 1;
            if (CurrentPage1 > intPageCount)
                CurrentPage1 = intPageCount;

            string _selectStr2;
            if (CurrentPage1 <= 1)
            {
                _selectStr2 =  "select top "+ intPageSize + " * from WillJob" + cat + city + ser2 + FromTrees + ser3 + jobType + jobMoney + jobDegree +" order by id desc";
            }
            else
            {
                // Skips the rows of earlier pages by excluding the top 30*(page-1) ids in
                // descending order. Page 3, for example, excludes the first 60 ids. With no
                // filters, cat11 is null, so "where" is followed directly by "id not in".
                _selectStr2 = "select top " + intPageSize + " * from WillJob where " + city + ser2 + FromTrees + ser3 + jobType + jobMoney + jobDegree + cat11 + " id not in (select top " + (intPageSize * (CurrentPage1 - 1)) + " id from WillJob" + cat
                    + city + ser2 + FromTrees + ser3 + jobType + jobMoney + jobDegree + " order by id desc) order by id desc";
            }

            //分页处理
            if (CurrentPage1 <= 1)
            {
                LinkPrev.Enabled = false;
                Linkhead.Enabled = false;
                CurrentPage.Text = "1";
            }
            else
            {
                LinkPrev.Enabled = true;
                // Every paging link repeats all filters with the cleaned id lists, so moving
                // between pages keeps the same search.
                LinkPrev.NavigateUrl = "?ToPage=" + (CurrentPage1 - 1) + "&s2=" + ser4 + "&s3=" + tody + "&s4=" + ser + "&s5=" + Server.UrlEncode(ser5) + "&gztype=" + q("gztype") + "&zwmoney=" + q("zwmoney") + "&xl=" + q("xl");
                Linkhead.Enabled = true;
                Linkhead.NavigateUrl = "?ToPage=1&s2=" + ser4 + "&s3=" + tody + "&s4=" + ser + "&s5=" + Server.UrlEncode(ser5) + "&gztype=" + q("gztype") + "&zwmoney=" + q("zwmoney") + "&xl=" + q("xl");
            }
            if (CurrentPage1 >= intPageCount)
            {
                LinkFoot.Enabled = false;
                LinkNext.Enabled = false;
                CurrentPage.Text = intPageCount.ToString();
            }
            else
            {
                LinkFoot.Enabled = true;
                LinkFoot.NavigateUrl = "?ToPage=" + intPageCount + "&s2=" + ser4 + "&s3=" + tody + "&s4=" + ser + "&s5=" + Server.UrlEncode(ser5) + "&gztype=" + q("gztype") + "&zwmoney=" + q("zwmoney") + "&xl=" + q("xl");
                LinkNext.Enabled = true;
                LinkNext.NavigateUrl = "?ToPage=" + (CurrentPage1 + 1) + "&s2=" + ser4 + "&s3=" + tody + "&s4=" + ser + "&s5=" + Server.UrlEncode(ser5) + "&gztype=" + q("gztype") + "&zwmoney=" + q("zwmoney") + "&xl=" + q("xl");
            }
            TotalPage.Text = System.Convert.ToString(intPageCount);
            // Overrides the texts set in the branches above with the clamped page number.
            CurrentPage.Text = System.Convert.ToString(CurrentPage1);
            LbRecord.Text = intRecordCount.ToString();
            LbPageRecord.Text = intPageSize.ToString();
            System.Data.SqlClient.SqlDataAdapter myDataAdapter2 = new System.Data.SqlClient.SqlDataAdapter(_selectStr2, myConn);
            // The page query needs its own @key parameter, because it runs on a new command from
            // the adapter.
            myDataAdapter2.SelectCommand.Parameters.AddWithValue("@key", keyParam);
            myDataAdapter2.Fill(ds, "ShowPage");
            RP1.DataSource = ds.Tables["ShowPage"].DefaultView;
            RP1.DataBind();
        }

        /// <summary>
        /// 只保留数字编号
        /// </summary>
        private string MyIdList(string str)
        {
            // For example, " 12, x,7" gives "12,7". Null or empty input gives "".
            string ids = "";
            if (string.IsNullOrEmpty(str))
                return ids;
            foreach (string s in str.Split(','))
            {
                int id;
                if (int.TryParse(s.Trim(), out id))
                    ids += (ids == "" ? "" : ",") + id.ToString();
            }
            return ids;
        }
      
        /// <summary>
        /// Posted values go into the query string URL-encoded, so Page_Load on the redirected
        /// request sees them through q().
        /// </summary>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            string ser4 = Request.Form["funtype"];
            string ser2 = DropDownList3.SelectedValue;
            string ser = Request.Form["jobarea"];
            string ser5 = MyFormatstr(Request["keyword"].ToString());
            string ser6 = Request.Form["gztype_select"];
            string ser7 = Request.Form["zw_select"];
            string ser8 = Request.Form["gz_select"];
            Response.Redirect("/Default_search.aspx?s2=" + Server.UrlEncode(ser4) + "&s3=" + Server.UrlEncode(ser2) + "&s4=" + Server.UrlEncode(ser) + "&s5=" + Server.UrlEncode(ser5) + "&gztype=" + Server.UrlEncode(ser6) + "&zwmoney=" + Server.UrlEncode(ser7) + "&xl=" + Server.UrlEncode(ser8));
        }
        /// <summary>
        /// Created with the page instance. Page_Load reads default_style from it.
        /// </summary>
        private BrivaNor.BLL.Config.UIConfig UIConfig1 = new BrivaNor.BLL.Config.UIConfig();
    }
}
