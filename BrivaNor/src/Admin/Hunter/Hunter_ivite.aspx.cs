/*
 * Runs the admin list of job postings from invite_info, left-joined to Hunter_Person on the hunter
 * id. It follows the same order as the company list: build the filter options, handle the delete
 * and status-edit actions, then bind a paged Repeater filtered by region, ispast value and hunter
 * id. status() turns each row's ispast number into the enum member name for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using ClassLibrary1;
using BrivaNor.Code;
using BrivaNor.BLL.Person;
using BrivaNor.Model.Person.Resume;
using BrivaNor.Model.Hunter;
using HHLimit;

namespace BrivaNor.Admin.Hunter
{
    public partial class Hunter_invite : Class1
    {
        /// <summary>
        /// 搜索条件选项
        /// </summary>
        public List<ClassLibrary1.strClass.dhClass> dh = new List<ClassLibrary1.strClass.dhClass>();
        string s_check;
        public string paging;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            dh.Add(new ClassLibrary1.strClass.dhClass("", "所有"));
            // Each enum member becomes an option whose value is its number and whose text is its
            // member name.
            foreach (Invite_Info.Enum.ispast ispast in Enum.GetValues(typeof(Invite_Info.Enum.ispast)))
            {
                int text = ((int)ispast);
                dh.Add(new ClassLibrary1.strClass.dhClass(text.ToString(), ispast.ToString()));
            }
            Code.Admin CA = new Code.Admin();
            string session = Request.Cookies["AdminUser"]["name"];
            s_check = Request["checkbox"];
            #region 删除===========
          
            // Example: id "12" deletes row 12; any non-numeric list becomes "id=NULL" and deletes
            // nothing.
            if (q("Action") == "Del")
            {
                if (CA.Exists_Purview(session, "15"))
                {
                    NoPurview();
                    return;
                }
                else
                {
                    string filename = q("id");
                    MysqlExecute("delete from [invite_info] where id=" + SqlIdList(filename));

                    Response.Redirect(Request.UrlReferrer != null ? Request.UrlReferrer.ToString() : Request.Path, true);
                }
            }
            #endregion
            // Sets ispast from the "status" request value; int.Parse throws on a missing or
            // non-numeric id or status.
            if (q("action")=="editStatus")
            {
                if (CA.Exists_Purview(session, "14"))
                {
                    NoPurview();
                    return;
                }
                else
                {
                    String status = Request["status"];
                    String id=Request["id"];
                    Invite_Info info = new Invite_Info(int.Parse(id ));
                    info.ispast = int.Parse(status);
                    info.Update();
                    JsonWrite(0, "修改完成");
                }
                
            }
            #region===========显示

            string session_Pruview = null;
            // Restricts the list to postings whose Hunter column is non-zero.
            string c_sql = "i.Hunter<>0 ";
            if (Request["searchButton"] == "搜 索")
            {
                c_sql = c_sql + " and jobtitle like '%" + SqlEscape(Request["searchText"]) + "%'";
            }

            session_Pruview = BrivaNor.BLL.System.AdminLoginBll.Region(Request.Cookies["AdminUser"]["name"]);
            if (CA.Exists_Purview(session, "13"))
            {
                NoPurview();
            }
            else
            {
                int pagesize = 30;
                int totalCount, pagecount;
                int page = Convert.ToInt32(Request.QueryString["Page"]);
                if (session_Pruview != "-1")
                {
                    // The region list filters on zpfromid here, not on addressID.
                    c_sql = c_sql + @" and zpfromid in (" + SqlIdList(session_Pruview) + ")";
                }

                if (!string.IsNullOrEmpty(q("ispast")))
                {
                    // When the value equals the top-position member's number, the filter uses the
                    // hot column instead of ispast. The value passed that equality test, so it can
                    // only insert that number.
                    if (q("ispast") == Convert.ToInt32(Invite_Info.Enum.ispast.置顶职位).ToString())
                    {
                        c_sql = c_sql + " and hot='" + q("ispast") + "'";
                    }
                    else
                    {
                        c_sql = c_sql + " and ispast='" + SqlEscape(q("ispast")) + "'";
                    }
                }
                if (!string.IsNullOrEmpty(q("hunterID")))
                {
                    // Filters on the joined hunter's id.
                    c_sql = c_sql + " and h.id='" + SqlEscape(q("hunterID")) + "'";
                }
                // Pages on i.id and selects every column of both joined tables.
                Repeater1.DataSource = Paginator.MyExecutePage("*", "invite_info i left join Hunter_Person h on (i.hunter=h.id)", c_sql, "i.id", "i.id desc", page, pagesize, out totalCount, out pagecount).DefaultView;
                Repeater1.DataBind();

                paging = Paginator.wzPagination(page, pagecount, totalCount);
            }
            #endregion
        }

        /// <summary>
        /// Bulk delete of the ids in s_check, which Page_Load set first.
        /// </summary>
        protected void del_button_Click(object sender, EventArgs e)
        {
            #region 删除方法
            Code.Admin CA = new Code.Admin();
            if (CA.Exists_Purview(Request.Cookies["AdminUser"]["name"], "15"))
            {
                NoPurview();
                return;
            }
            string sql = "delete from invite_info where id in (" + SqlIdList(s_check) + ")";
            MysqlExecute(sql);

            JsWindows("删除成功！", Request.UrlReferrer != null ? Request.UrlReferrer.ToString() : Request.Path);
            #endregion
        }
        public string status()
        {
            // int.Parse throws on a null ispast; a number that matches no case returns null, so
            // nothing is shown.
            int statusNum = int.Parse(Eval("ispast").ToString());
            string _ispast = null;
            switch (statusNum)
            {
                case (int)Invite_Info.Enum.ispast.已暂停职位:
                    _ispast = Invite_Info.Enum.ispast.已暂停职位.ToString();
                    break;
                case (int)Invite_Info.Enum.ispast.已结束职位:
                    _ispast = Invite_Info.Enum.ispast.已结束职位.ToString();
                    break;
                case (int)Invite_Info.Enum.ispast.待审核的职位:
                    _ispast = Invite_Info.Enum.ispast.待审核的职位.ToString();
                    break;
                case (int)Invite_Info.Enum.ispast.正在发布的职位:
                    _ispast = Invite_Info.Enum.ispast.正在发布的职位.ToString();
                    break;
                case (int)Invite_Info.Enum.ispast.职位草稿箱:
                    _ispast = Invite_Info.Enum.ispast.职位草稿箱.ToString();
                    break;
                case (int)Invite_Info.Enum.ispast.置顶职位:
                    _ispast = Invite_Info.Enum.ispast.置顶职位.ToString();
                    break;                 
            }
            return _ispast;
        }

        //转义SQL字符串中的单引号
        private static string SqlEscape(string value)
        {
            // Doubles single quotes for use inside quoted SQL literals.
            return value == null ? null : value.Replace("'", "''");
        }
        //只允许以逗号分隔的数字
        private static string SqlIdList(string value)
        {
            // Returns the text NULL unless the value is a comma-separated list of integers.
            if (value == null || !Regex.IsMatch(value, @"^\s*-?\d+\s*(,\s*-?\d+\s*)*$")) return "NULL";
            return value;
        }
    }
}
