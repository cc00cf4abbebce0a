/*
 * Lists the people this hunter follows and lets the hunter organise them. Actions create or delete
 * follow groups (WillJobClass rows with ShenFen 0), set a note on a follow, cancel a follow, or
 * move it to a group. Every action except create first loads its target and checks that it belongs
 * to this hunter. The first load binds the group list to two repeaters and pages follows 12 at a
 * time, optionally limited to one group, with workhis listing company names during binding.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LitJson;
using BrivaNor.Code;

namespace BrivaNor.lietou_Person
{
    public partial class jianli_wodeguanzhulist : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by create, delete and the group-list query within one request.
        /// </summary>
        WillJobClass wObject = new WillJobClass();
        Class1 c1 = new Class1();
        public string paging;
        guanzhu gz = new guanzhu();

        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();
            string hname = Request.Cookies["hunter_person"]["id"];

            //创建分组
            if (Request["action"] == "create")
            {
                wObject.name = Request["name"];
                wObject.whoID = int.Parse(hname);
                wObject.ShenFen = 0;
                wObject.Add();
                c1.JsonWrite(0, "success");
            }
            //删除分组
            if (Request["action"] == "del")
            {
                wObject.GetModel(int.Parse(Request["id"]));
                // Deleted only when owned by this hunter with ShenFen 0; success is replied either
                // way.
                if (wObject.whoID == int.Parse(hname) && wObject.ShenFen == 0)
                {
                    wObject.Delete(int.Parse(Request["id"]));
                }
                c1.JsonWrite(0, "success");
            }
            //设置备注
            if (Request["beizhusubmit"] == "确定")
            {
                int beizhuid = int.Parse(Request["beizhuid"]);
                gz.GetModel(beizhuid);
                // The note is stored only for a follow made by this hunter as Hunter_Person, and
                // the browser is redirected back to the list in both cases.
                if (gz.guanzhu_ID == int.Parse(hname) && gz.gzsf == "Hunter_Person")
                {
                    gz.beizhu = c1.MyFormatnoHtml(Request["rc_context"]);
                    gz.Update();
                }
                Response.Redirect("jianli_wodeguanzhulist.aspx");
            }
            //取消关注 
            if (Request["action"] == "cancel")
            {
                int cancelid = int.Parse(Request["id"]);
                gz.GetModel(cancelid);
                // A reply is written only when the follow is this hunter's; otherwise this block
                // writes nothing.
                if (gz.guanzhu_ID == int.Parse(hname) && gz.gzsf == "Hunter_Person")
                {
                    gz.Delete(cancelid);
                    c1.JsonWrite(0, "已删除关注，对方关注栏内也不会显示您的信息");
                }
            }
            //转移分组
            if (Request["action"] == "move")
            {
                int id = int.Parse(Request["gzid"]);
                // Both ids are parsed before the follow is loaded, so bad input throws before the
                // ownership check.
                int groupID = int.Parse(Request["groupID"]);
                gz.GetModel(id);
                if (gz.guanzhu_ID == int.Parse(hname) && gz.gzsf == "Hunter_Person")
                {
                    gz.gurouID = groupID;
                    gz.Update();
                    c1.JsonWrite(0, "分组完成");
                }
            }

            if (!IsPostBack)
            {
                // Groups are listed on first load only, and one query feeds both repeaters.
                groupRPList.DataSource = groupRPList2.DataSource = wObject.GetList("whoid=" + int.Parse(hname) + " and shenfen=" + 0 + "");
                int pageSize = 12, recordCount, pageCount;
                int pageIndex = Convert.ToInt32(Request.QueryString["Page"]);
                string whereClause = "gzsf='Hunter_Person' and guanzhu_ID=" + int.Parse(hname) + "";
                if (!string.IsNullOrEmpty(c1.q("groupID")))
                {
                    // With groupID, the list narrows to follows whose gurouID equals it; int.Parse
                    // rejects non-numeric text.
                    whereClause += " and gz.gurouID=" + int.Parse(c1.q("groupID"));
                }

                // The inner join on beiguanzhu_ID leaves out follows with no matching WillJob. The
                // rest are joined to the profile by pname, newest follow first.
                this.gzList.DataSource = ClassLibrary1.Paginator.MyExecutePage("p.*, gz.id as gzid, gz.*, gz.addtime as gzaddtime, w.id as wid", "guanzhu gz inner join WillJob w on (w.id=gz.beiguanzhu_ID) left join Person_Basemeans p on (w.pname=p.pname)", whereClause, "gz.id", "gz.id desc", pageIndex, pageSize, out recordCount, out pageCount);


                this.paging = ClassLibrary1.Paginator.Hunter_Pagination(pageIndex, pageCount, recordCount);
                this.Page.DataBind();
            }
        }

        //json工作经验处理 
        public string workhis()
        {
            // Emits one encoded company-name paragraph per entry from last to first, skipping
            // entries that fail. Text without Items comes back unchanged.
            string workExp = this.Eval("workhis").ToString();
            if (workExp.Contains("Items"))
            {
                JsonData worktimeStr = LitJson.JsonMapper.ToObject(workExp);
                workExp = "";
                for (int i = worktimeStr["Items"].Count - 1; i > -1; i--)
                {
                    try { workExp += String.Format("<p>{0}</p>", HttpUtility.HtmlEncode(Convert.ToString(worktimeStr["Items"][i]["CompanyName"]))); }
                    catch { }
                }
            }
            return workExp;
        }
    }
}
