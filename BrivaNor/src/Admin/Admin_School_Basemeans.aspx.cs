/*
 * Lists school base-info records 20 per page filtered by login name, and applies one action chosen
 * by the Action query value: sign in as the school (dl), delete, or set the picture-recruitment
 * and VIP review status columns. Permission codes are checked before each write, with one combined
 * check covering the four status actions. The search term shares the schoolRegkey cookie with the
 * account list page, and the current URL is saved to Session["url"] as the return target for later
 * actions.
 */
using System;
using System.Collections.Generic;

namespace BrivaNor.Admin
{
    public partial class Admin_School_Basemeans : Class1
    {
        Code.Admin CA = new Code.Admin();
        private string session, s_check;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"]["name"];
            if (CA.Exists_Purview(session, "LookSchool") == true) { NoPurview(); return; }
            s_check = Request["checkbox"];
            // Signs in as the account named by slname, then returns before the list is built, so
            // nothing below runs.
            if (q("Action") == "dl")
            {
                BrivaNor.BLL.School.Account.Signin(q("slname"));
                JsWindows("代理成功，请直接进入【院校后台】进行账号管理。", "/School/account");
                return;
            }
            if (q("Action") == "Del")
            {
                if (CA.Exists_Purview(session, "DelSchool") == true) { NoPurview(); return; }
                int idd = ToId(q("id"));
                MysqlExecute("delete from [School_Basemeans] where id='" + idd + "'");
                // Session["url"] is assigned only at the end of Page_Load, so on a visit with no
                // earlier list view it can be null and ToString throws.
                JsWindows("删除成功", Session["url"].ToString());
            }
            // One EditSchool check for all four status actions, run before any of their updates.
            if ((q("Action") == "APic1" || q("Action") == "APic0" || q("Action") == "VipIsPast1" || q("Action") == "VipIsPast0") && CA.Exists_Purview(session, "EditSchool") == true) { NoPurview(); return; }
            if (q("Action") == "APic1")
            {
                // The status columns hold literal text, and each action pair switches between two
                // values, e.g. APic1 stores 通过图片招聘 and APic0 stores 申请图片招聘.
                MysqlExecute("update School_Basemeans set imgIsPast='通过图片招聘' where id='" + ToId(q("id")) + "'");
                JsWindows("操作成功", Session["url"].ToString());
            }
            if (q("Action") == "APic0")
            {
                MysqlExecute("update School_Basemeans set imgIsPast='申请图片招聘' where id='" + ToId(q("id")) + "'");
                JsWindows("操作成功", Session["url"].ToString());
            }
            if (q("Action") == "VipIsPast1")
            {
                MysqlExecute("update School_Basemeans set vipIsPast='通过审核' where id='" + ToId(q("id")) + "'");
                JsWindows("操作成功", Session["url"].ToString());
            }
            if (q("Action") == "VipIsPast0")
            {
                MysqlExecute("update School_Basemeans set vipIsPast='未通过审核' where id='" + ToId(q("id")) + "'");
                JsWindows("操作成功", Session["url"].ToString());
            }
            int PageSize = 20, CurrentPage = Convert.ToInt32(Request.QueryString["Page"]), PageCount, RecordCount;
            if (Request.Cookies["schoolRegkey"] != null)
            {
                if (IsPostBack == false)
                {
                    searchText.Text = Request.Cookies["schoolRegkey"]["keyText"];
                }
            }
            // Refreshes the cookie only when it is missing or the term changed, restarting its
            // ten-minute lifetime.
            if (Request.Cookies["schoolRegkey"] == null || Request.Cookies["schoolRegkey"]["keyText"] != searchText.Text)
            {
                System.Web.HttpCookie myKey = new System.Web.HttpCookie("schoolRegkey");
                myKey["keyText"] = searchText.Text;
                searchText.Text = myKey["keyText"];
                myKey.Expires = System.DateTime.Now.AddMinutes(10);
                Response.Cookies.Add(myKey);
            }
            RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "School_Basemeans", "sllogname like '%" + searchText.Text.Replace("'", "''") + "%'", "id", "id desc", CurrentPage, PageSize, out RecordCount, out PageCount);
            RP1.DataBind();
            this.paging.InnerHtml = ClassLibrary1.Paginator.Pagination(CurrentPage, PageCount, RecordCount);
            Session["url"] = (Request.Url).ToString();
        }
        protected void del_button_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "DelSchool") == true) { NoPurview(); return; }
            // With nothing ticked, ToIdList returns "0", giving "in (0)" instead of an invalid
            // empty list.
            MysqlExecute("delete from [School_Basemeans] where id in (" + ToIdList(s_check) + ")");
            JsWindows("删除成功", Session["url"].ToString());
        }
        private static int ToId(string value)
        {
            int id;
            int.TryParse(value, out id);
            return id;
        }
        /// <summary>
        /// Builds a comma list for an IN clause from the numeric parts only, e.g. " 4, x,9" yields
        /// "4,9"; empty or all-invalid input yields "0".
        /// </summary>
        private static string ToIdList(string value)
        {
            List<string> ids = new List<string>();
            if (!string.IsNullOrEmpty(value))
            {
                foreach (string part in value.Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim(), out id)) ids.Add(id.ToString());
                }
            }
            return ids.Count > 0 ? string.Join(",", ids) : "0";
        }
    }
}
