/*
 * Fills the video home page. It reads the request's host prefix, and for a sub-site it loads that
 * sub-site's class list and title fields, then binds five data sources in turn. The class list
 * fzclass is spliced into the IN clauses of the featured-company and company-video queries, which
 * limits them to that sub-site. When the host is "www", or when no class list comes back,
 * MainDomain becomes "www" and the unfiltered queries run instead. The public fields are there for
 * the page markup to read.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using HHLimit;
using BrivaNor.BLL.Config;
namespace BrivaNor.Video
{
    public partial class Default : Class1
    {

        private UIConfig UIConfig = new UIConfig();

        public string s_style;
        public string rightTjVideo;

        public string fzclass;
        public string fzName;
        public string fz_key;
        public string fz_de;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Stamps the start time on Model_Time before any query runs.
            Model_Time.StartTime = DateTime.Now;

            s_style = UIConfig.default_style;

            string MainDomain = ClassLibrary1.strClass.HostString();

            if (MainDomain != "www")
            {
                fzclass = BrivaNor.Code.Host.host_class(MainDomain);

                SqlDataReader drhost = BrivaNor.Code.Host.host_TitleName(MainDomain);
                // Only the first row is read; when there is no row, the three fz fields stay null.
                if (drhost.Read())
                {
                    fzName = drhost["Host_CnName"].ToString();
                    fz_key = drhost["Host_key"].ToString();
                    fz_de = drhost["Host_De"].ToString();
                }
                drhost.Close();
            }
            // An empty class list would leave an empty IN () clause, so falling back to "www" here
            // sends every later branch to its unfiltered query.
            if (string.IsNullOrEmpty(fzclass)) MainDomain = "www";

            #region 今日推荐求职者
            string QuerytjzwtbSql;
            QuerytjzwtbSql = "select top 5 id, sex, realname, year, year, personintro, studylevel, [picture] from [Person_Basemeans] where status='推荐' order by addtime desc";
            // Binds the first table's DefaultView. Rpnews below is given the DataSet itself, and a
            // Repeater bound to a DataSet uses its first table.
            RP_status.DataSource = MyDataSet(QuerytjzwtbSql, "statusVideo", true).Tables[0].DefaultView;
            RP_status.DataBind();
            #endregion

            #region 名企推荐
            string QueryQyVipTbSql;
            if (MainDomain == "www")
            {
                // The row count comes from UIConfig.default_qyvipCount and is joined into the TOP
                // clause as text.
                QueryQyVipTbSql = "select top " + UIConfig.default_qyvipCount + " pname,qyname,color,qyjj from Company_Basemeans where famous = '知企' and isPast='通过' and up_time <> '' and overtime > getdate() order by up_time desc";

            }
            else
            {
                QueryQyVipTbSql = "select top " + UIConfig.default_qyvipCount + " pname,qyname,color,qyjj from Company_Basemeans where famous = '知企' and isPast='通过' and qyfromid in ("
                    + fzclass + ") and up_time <> '' and overtime > getdate() order by up_time desc";
            }
            Rpnews.DataSource = MyDataSet(QueryQyVipTbSql, "tjqyVideo", true);
            Rpnews.DataBind();
            #endregion

            #region 今日推荐企业简介视频
            string rightRpsql = "select top 1 VideoName from Video where UserClass='企业' and VideoClass='企业简介' and Videotj = 2 order by id desc";
            SqlDataReader dr = MyDataReader(rightRpsql);
            // Only the newest matching video is read, and rightTjVideo stays null when there is
            // none.
            if (dr.Read())
            {
                rightTjVideo = dr["VideoName"].ToString();
            }
            dr.Close();
            #endregion

            #region 所有企业简介视频
            string i_sql;
            if (MainDomain == "www")
            {
                // The right join keeps video rows that have no matching company, and their company
                // columns come back null. In the sub-site branch, the a.qyfromid filter drops
                // those rows again.
                i_sql = "select top 6 a.pname, a.qyname, a.qyhy, a.qyrycount, a.qyimg from Company_Basemeans as a right join Video as b on (a.pname = b.UserName) where b.UserClass='企业' and b.VideoClass='企业简介' and Videotj = 1";
            }
            else
            {
                i_sql = "select top 6 a.pname, a.qyname, a.qyhy, a.qyrycount, a.qyimg from Company_Basemeans as a right join Video as b on (a.pname = b.UserName) where a.qyfromid in (" + fzclass + ") and b.UserClass='企业' and b.VideoClass='企业简介' and Videotj = 1";
            }
            qyMovie.DataSource = MyDataSet(i_sql, "qyVideo");
            qyMovie.DataBind();
            #endregion

            #region 所有简历视频
            string p_sql = "select top 10 a.id, a.pname, a.realname, a.sex, a.xianjudi, a.studylevel, a.personintro from Person_Basemeans as a right join Video as b on (a.pname = b.UserName) where b.UserClass='个人' and b.VideoClass ='个人简介'and Videotj = 1";
            qzxx.DataSource = MyDataSet(p_sql, "qzxxVideo", true).Tables[0].DefaultView;
            qzxx.DataBind();
            #endregion
        }
    }
}
