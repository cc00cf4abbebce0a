/*
 * Lists resumes for an admin page, one page at a time. Page_Load reads the admin's region using
 * the name in the login cookie and limits rows to those city ids unless the region is "-1". It
 * also adds a name search from the query string and binds the joined WillJob and Person_Basemeans
 * rows to a repeater with paging links. During binding, statusBind and JobTypeBind turn each row's
 * numeric columns into enum descriptions.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ClassLibrary1;

namespace BrivaNor.Admin.Person
{
    public partial class ResumeSearch : Class1
    {
        /// <summary>
        /// c_sql stays null when there is no region limit, and appending null to Condition adds
        /// nothing.
        /// </summary>
        private string c_sql, Pruview;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            Pruview = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"]["name"]);
            if (Pruview != "-1")
            {
                // For example, a region of "12, 15,x" gives " and r.WorkCityID in (12,15)".
                c_sql = " and r.WorkCityID in (" + CityIdList(Pruview) + ")";
            }
            Int32 pageSize = 30, rowCount, PageCount;
            // A missing Page parameter converts to 0.
            Int32 pageLine = Convert.ToInt32(Request.QueryString["Page"]);
            string Condition = q("search");
            Condition = " p.realname like '%" + BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(q("search")) + "%'";
            // This call returns rowCount and PageCount, which build the paging HTML below.
            RP1.DataSource = Paginator.MyExecutePage("r.*,isnull(p.sex,'') as Sex,isnull(p.realname,'') as realname "
                , "WillJob r join Person_Basemeans p on p.pname=r.pname"
                , Condition + c_sql, "r.id", "r.id desc", pageLine, pageSize, out rowCount, out PageCount).DefaultView;
            RP1.DataBind();
            paging.InnerHtml = Paginator.wzPagination(pageLine, PageCount, rowCount);
            Session["url"] = Request.Url.ToString();
        }
        /// <summary>
        /// 审核状态
        /// </summary>
        /// <returns></returns>
        public string statusBind()
        {
            // Eval reads the row currently being bound, so this works only while RP1 is data
            // binding.
            return BrivaNor.BLL.CommonFunction.Data.EnumHelper.GetEnumDescription((BrivaNor.Model.Person.Resume.Enums.ResumeStatus)Convert.ToInt32(Eval("status")));
        }
        public string JobTypeBind()
        {
            return BrivaNor.BLL.CommonFunction.Data.EnumHelper.GetEnumDescription((BrivaNor.Model.Dictionary.Enums.JobType)Convert.ToInt32(Eval("jobtype")));
        }

        /// <summary>
        /// 只保留整数编号，以逗号连接
        /// </summary>
        private static string CityIdList(string ids)
        {
            if (ids == null)
                return ids;
            List<string> list = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int value;
                if (int.TryParse(part.Trim(), out value))
                    list.Add(value.ToString());
            }
            return string.Join(",", list.ToArray());
        }
    }
}
