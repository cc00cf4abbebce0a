/*
 * Manages a hunter company's staff list. Three actions update the company's Hunter_Person rows:
 * guanlian sets one hunter's sure to a given value, guanlianall sets sure to shenhetongguo for
 * many ids, and shenhe writes a chosen column along with its matching Text column. On the first
 * request, hunters with the given status whose name contains key are listed ten per page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ClassLibrary1;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using BrivaNor.Code;

namespace BrivaNor.lietou_Company
{
    public class yuangongList : System.Web.UI.Page
    {
        private Class1 c1 = new Class1();
        private BrivaNor.Model.Hunter_gs_Basemeans model = new BrivaNor.Model.Hunter_gs_Basemeans();
        private BrivaNor.BLL.Hunter_gs_Basemeans bll = new BrivaNor.BLL.Hunter_gs_Basemeans();
        private BrivaNor.Model.Hunter_Person modelHP = new BrivaNor.Model.Hunter_Person();
        private BrivaNor.BLL.Hunter_Person bllHP = new BrivaNor.BLL.Hunter_Person();
        private WillJobClass group = new WillJobClass();
        public string _url;
        public string paging;
        protected Repeater rpList;
        /// <summary>
        /// 经纪人页面载入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_gs_Login();
            string company = bll.GetModel(int.Parse(Request.Cookies["hunter_gs"].Value)).CompanyName;
            if (c1.q("action") == "guanlian")
            {
                modelHP = bllHP.GetModel(int.Parse(Request["hid"]));
                // Ownership is checked by Company name equality. A hunter of another company gets
                // -1, and the handler returns here.
                if (modelHP.Company != company) { c1.JsonWrite(-1, "无权操作"); return; }
                int sure = int.Parse(c1.q("sure"));
                modelHP.sure = sure;
                bllHP.Update(modelHP);
                c1.JsonWrite(0, "操作完成");
            }
            if (c1.q("action") == "guanlianall")
            {
                // Keeps only the parts that parse as integers, so "3,x,5" becomes "3,5". These go
                // straight into the IN list, while the company is passed as a parameter.
                var hids = string.Join(",", (Request["arrayid"] ?? "").Split(',').Where(id => { int n; return int.TryParse(id, out n); }));
                string sql = "update hunter_person set sure=" + (int)HREnum.hunter_sure.shenhetongguo + " where id in (" + hids + ") and Company=@Company";
                DbHelper.ExecuteNonQuery(CommandType.Text, sql, new SqlParameter("@Company", company ?? ""));
                c1.JsonWrite(0, "都关联了");
            }
            if (c1.q("action") == "shenhe")
            {
                var field = Request["sure"];
                var hid = Request["id"];
                // A column name can't be a parameter, so field must match an identifier pattern.
                // The update writes that column and the same name with Text appended; for example,
                // field sure writes sure and sureText. If the pattern fails nothing is updated,
                // yet the completion message is still sent.
                if (Regex.IsMatch(field ?? "", "^[A-Za-z_][A-Za-z0-9_]*$"))
                {
                    var sql = "update Hunter_Person set " + field + "=@type , " + field + "Text=@text where id=@id and Company=@Company";
                    DbHelper.ExecuteNonQuery(CommandType.Text, sql, new DbParameter[] { new SqlParameter("@type", c1.F("type") ?? ""), new SqlParameter("@text", c1.F("text") ?? ""), new SqlParameter("@id", hid ?? ""), new SqlParameter("@Company", company ?? "") });
                }
                c1.JsonWrite(0, "审核完成");
            }
            if (!IsPostBack)
            {
                // Keeps the current query string, such as ?status=1&key=a.
                _url = Request.Url.Query;
                c1.Hunter_gs_Login();
                string ss = c1.q("status");
                string hunterGsId = Request.Cookies["hunter_gs"].Value;
                model = bll.GetModel(int.Parse( hunterGsId));
                int pageSize = 10;
                // A missing Page value becomes 0.
                int pageIndex = Convert.ToInt32(Request.QueryString["Page"]);
                int RecordCount, pageCount;
                string sqlTiaojian = "";
                // A missing or empty key gives like '%%', which matches every non-null username.
                sqlTiaojian = "username like '%" + SqlEscape(c1.q("key")) + "%' and ";
                // Sure is compared as quoted text, so a missing status becomes Sure=''.
                rpList.DataSource = Paginator.MyExecutePage("*", "Hunter_Person", sqlTiaojian + " Company='" + SqlEscape(model.CompanyName) + "' and Sure='" + SqlEscape(ss) + "'", "id", "id desc", pageIndex, pageSize, out RecordCount, out pageCount);
                rpList.DataBind();
                paging = Paginator.Hunter_Pagination(pageIndex, pageCount, RecordCount);
                rpList.DataBind();
            }
        }
        /// <summary>
        /// Doubles single quotes for use inside quoted SQL literals and returns null unchanged.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
