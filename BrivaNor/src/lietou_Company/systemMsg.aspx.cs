/*
 * Shows a logged-in hunter company its system messages, twenty per page, and deletes single
 * messages. The del action counts messages with that id and this company's hunter_gs_id, deletes
 * only when one exists, and redirects back. A first request marks this company's messages as read
 * through Update_hunterID_look, then fetches the page and its paging links.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ClassLibrary1;

namespace BrivaNor.lietou_Company
{
    public class systemMsg : System.Web.UI.Page
    {
        Class1 c1 = new Class1();
        public string paging;
        protected Repeater sysMsg;
        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_gs_Login();
            string id = Request.Cookies["hunter_gs"].Value;

            //删除
            if (c1.q("action") == "del")
            {
                BrivaNor.Code.systemMsg sysmsg = new Code.systemMsg();
                int msgId = int.Parse(c1.q("id"));
                int delPageCount, delTotalCount;
                // This one-row page query is used only for its total count, which confirms the
                // message belongs to the cookie's company before Delete runs by id alone.
                Paginator.MyExecutePage("id", "systemMsg", "id=" + msgId + " and hunter_gs_id='" + id + "'", "id", "id desc", 1, 1, out delPageCount, out delTotalCount);
                if (delTotalCount > 0)
                {
                    sysmsg.Delete(msgId);
                }
                Response.Redirect("systemMsg.aspx");
            }


            if (!IsPostBack)
            {

                //有未读的，就变为已读状态
                BrivaNor.Code.systemMsg sysmsg = new Code.systemMsg();
                // Update_hunterID_look acts on the company id set here.
                sysmsg.Hunter_gs_id = int.Parse(id);
                sysmsg.Update_hunterID_look();


                int pageSize = 20;//每页显示记录数
                int pageIndex = Convert.ToInt32(Request.QueryString["Page"]);//当前页数
                int totalCount, pageCount;
                sysMsg.DataSource = Paginator.MyExecutePage("*", "systemMsg", "hunter_gs_id='" + id + "'", "id", "id desc", pageIndex, pageSize, out pageCount, out totalCount);
                paging = Paginator.Hunter_Pagination(pageIndex, totalCount, pageCount);
                this.Page.DataBind();
            }

        }
    }
}
