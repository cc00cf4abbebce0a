/*
 * Shows a hunter's hunter_ztTable entries grouped by post. A first GET lists one row per InviteID
 * with the post title, company name and salary name, ten per page. statusCount is called during
 * binding to count the hunter's entries for that post in one status. An action=look request
 * returns JSON with the people recorded for the posted ztID in the chosen status, three per page,
 * and pager HTML from Hunter_PaginationJQuery.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.Code;
using BrivaNor.Model;
using BrivaNor.BLL;
using ClassLibrary1;
using LitJson;


namespace BrivaNor.lietou_Person
{
    public partial class ztMyList : System.Web.UI.Page
    {
        public string paging;
        public int PageSize = 10;
        public int RecordCount;
        public int PageCount;
        public DataTable dt;

        private WillJobClass wObject = new WillJobClass();

        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();
            string hID = Request.Cookies["hunter_person"]["id"];

            if (c1.q("action") == "look")
            {
                // This branch reads the lowercase page key, and a missing value gives page 1.
                int thisPage = Request.QueryString["page"] == null ? 1 : int.Parse(c1.q("page"));
                string status = c1.q("status");
                string del_con = " and HunterID='" + hID + "'";

                // status picks one zt.status code: bhs gives -1, down gives 2, ms gives 3, and
                // anything else, including no value, gives 0. Each case replaces del_con entirely,
                // and the hunter id condition is written directly into the where text below.
                switch (status)
                {
                    case "bhs":     //不合适
                        del_con = " and zt.status=-1";
                        break;
                    case "down":   //下载
                        del_con = " and zt.status=2";
                        break;
                    case "ms":     //面试
                        del_con = " and zt.status=3";
                        break;
                    default:
                        del_con = " and zt.status=0";
                        break;
                }

                #region jquery pagination
                // Page size is 3 here. RecordCount and PageCount are passed by ref to the JQuery
                // variant and then used to build the pager for the reply.
                DataTable dt = Paginator.MyExecutePageJQuery(
                   @" pb.realname, 
                      zt.person ,
                      pb.workhis, 
                      pb.sex, 
                      zt.addtime
                    ",
                    @"hunter_ztTable zt left join willjob w on (zt.person=w.id) left join Person_Basemeans pb on (pb.pname=w.pname)",
                    "HunterID='" + SqlText(hID) + "' and inviteID = '" + SqlText(c1.F("ztID")) + "'" + del_con,
                    "zt.id",
                    "zt.id desc",
                    thisPage, 3, ref RecordCount, ref PageCount);
                paging = Paginator.Hunter_PaginationJQuery(thisPage, PageCount, RecordCount);

                JsonData jsonlist = new JsonData();
                // Each row becomes an object with realname, person, sex, workhis and addtime as
                // strings. NULL columns from the left joins come out as empty strings through
                // ToString.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    JsonData jr = new JsonData();
                    jr["realname"] = dt.Rows[i]["realname"].ToString();
                    jr["person"] = dt.Rows[i]["person"].ToString();
                    jr["sex"] = dt.Rows[i]["sex"].ToString();
                    jr["workhis"] = dt.Rows[i]["workhis"].ToString();
                    jr["addtime"] = dt.Rows[i]["addtime"].ToString();

                    jsonlist.Add(jr);
                }

                // The reply object wraps the rows under array and the pager HTML under page.
                JsonData jd = new JsonData();
                jd["array"] = jsonlist;
                jd["page"] = paging;

                c1.JsonWrite(0, jd);
                #endregion
            }
            if (!IsPostBack)
            {
                // The list view reads the capitalised Page key, and a missing value gives page 1.
                int thisPage = Request.QueryString["Page"] == null ? 1 : int.Parse(Request.QueryString["Page"]);

                string check = c1.q("check");
                string where_sql = " and HunterID='" + SqlText(Request.Cookies["hunter_person"]["id"]) + "'";
                if (!string.IsNullOrEmpty(c1.q("jobTitle")))
                {
                    where_sql += " and invite.zpzw like'%" + SqlText(c1.q("jobTitle")) + "%'";
                }

                string order = " invite.id desc"; 
                // The subquery keeps only the lowest-id row for each InviteID, so each post
                // appears at most once in the list.
                dt = Paginator.MyExecutePage(
                @" zt.id as ztid, 
                   invite.zpzw, 
                   Invite.id as iid, 
                   zt.qyname, 
                   cb.qyname as CompanyName, 
                   st.Name as money, 
                   zpfromid
                 ",
                 @"hunter_ztTable zt 
                   join invite_info invite on (zt.inviteid=invite.id) 
                   join Company_Basemeans cb on (invite.qyname=cb.pname) 
                   join SalaryType st on (st.id=invite.SalaryTypeID) ",
                 "zt.id in (select MIN(id) from Hunter_ztTable group by InviteID) " + where_sql + "",
                 "zt.id", order, thisPage, PageSize, out RecordCount, out PageCount);

                // Each bound row exposes iid, which statusCount reads back through Eval.
                this.ztList.DataSource = dt;

                paging = Paginator.Hunter_Pagination(thisPage, PageCount, RecordCount);
                BrivaNor.BLL.Hunter_Person bll = new BrivaNor.BLL.Hunter_Person();
                BrivaNor.Model.Hunter_Person md = new BrivaNor.Model.Hunter_Person();
                md = bll.GetModel(int.Parse(hID));

                this.Page.DataBind();
            }

            
        }

        public int statusCount(int status)
        {
            string iid = Eval("iid").ToString();
            using (SqlDataReader dr = DbHelper.ExecuteReader(CommandType.Text, @"select 
                count(person) as [Count] 
                 from Hunter_ztTable where InviteID=" + iid + " and status=" + status + " and HunterID=@HunterID",
                 new DbParameter[] { new SqlParameter("@HunterID", Request.Cookies["hunter_person"]["id"]) }))
            {
                // COUNT yields one row, so the value is read from column 0. The fallback returns 0
                // if no row comes back. The using block disposes the reader after the read.
                if (dr.Read())
                {
                    return int.Parse(dr[0].ToString());
                }
                return 0;
            }
        }

        private Class1 c1 = new Class1();

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
