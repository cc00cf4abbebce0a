/*
 * Lists the logged-in hunter company's invites ten per page and runs three invite actions.
 * button=top flips hot between ding and po. action=ispast sets ispast to ok. button=finish sets
 * ispast to finish, or to finish9 if it is already finish. Each action runs only when OwnsInvite
 * finds the invite under a hunter of this company. On the first request the list joins invite_info
 * with Hunter_Person, keeps hunters with sure shenhetongguo in this company, and narrows the rows
 * by optional status, id, title and hunter name query values.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ClassLibrary1;
using BrivaNor.Code;
using System.Data.SqlClient;

namespace BrivaNor.lietou_Company
{
    public class joblist : System.Web.UI.Page
    {
        private Class1 c1 = new Class1();
        private BrivaNor.BLL.Hunter_gs_Basemeans bll = new BrivaNor.BLL.Hunter_gs_Basemeans();
        private Model.Hunter_gs_Basemeans model = new BrivaNor.Model.Hunter_gs_Basemeans();
        private Invite_Info invite = new Invite_Info();
        public string paging;
        public int RecordCount;
        protected Repeater hunterList;
        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_gs_Login();
            string csHunterGs = Request.Cookies["hunter_gs"].Value;
            Hunter_gs_Basemeans hunterGs = new Hunter_gs_Basemeans(int.Parse(csHunterGs));
            // The ownership check runs before GetModel, so another company's invite is neither
            // loaded nor changed. int.Parse throws on a missing or non-numeric id.
            if (c1.q("button") == "top" && OwnsInvite(int.Parse(c1.q("id")), hunterGs))
            {
                invite.GetModel(int.Parse(c1.q("id")));
                if (invite.hot==(int)HREnum.invite_hot.ding)
                {
                    invite.hot = (int)HREnum.invite_hot.po;
                }
                else
                {
                    invite.hot = (int)HREnum.invite_hot.ding;
                }
                invite.Update();
                c1.JsonWrite(0, "修改完成");
            }
            // Unlike top and finish, this action reads its id from posted form data.
            if (c1.q("action") == "ispast" && OwnsInvite(int.Parse(c1.F("id")), hunterGs))
            {
                invite.GetModel(int.Parse(c1.F("id")));
                invite.ispast = (int)HREnum.invite_ispast.ok;
                invite.Update();
                c1.JsonWrite(0, "修改完成");
            }
            if (c1.q("button") == "finish" && OwnsInvite(int.Parse(c1.q("id")), hunterGs))
            {
                invite.GetModel(int.Parse(c1.q("id")));
                if (invite.ispast != (int)HREnum.invite_ispast.finish)
                {
                    invite.ispast = (int)HREnum.invite_ispast.finish;
                    // The first finish sets overtime five days back; a repeat finish sets it to
                    // the current time.
                    invite.overtime=DateTime.Now.AddDays(-5);
                }

                else
                {
                    invite.ispast = (int)HREnum.invite_ispast.finish9;
                    invite.overtime = DateTime.Now;
                }
                invite.Update();
                
                c1.JsonWrite(0, "修改完成");
            }

            if (!IsPostBack)
            {
                int pageSize = 10;
                // Convert.ToInt32 gives 0 when Page is absent, and Paginator receives that value
                // unchanged.
                int pageIndex = Convert.ToInt32(Request.QueryString["Page"]);
                int pageCount;
                
                // append starts as null. Since += on null acts like empty text, any filter can be
                // the first one added.
                string append = null;
                if (!string.IsNullOrEmpty(c1.q("status")))
                {
                    // status is compared with ispast as quoted text.
                    append = " and ispast = '" + SqlEscape(c1.q("status")) + "' "; 
                }
                if (!string.IsNullOrEmpty(c1.q("hjob_id")))
                {
                    append +=" and ii.id like '%" + SqlEscape(c1.q("hjob_id")) + "%' "; 
                }
                if (!string.IsNullOrEmpty(c1.q("hjob_title")))
                {
                    append +=" and ii.jobtitle like '%" + SqlEscape(c1.q("hjob_title")) + "%' "; 
                }
                if (!string.IsNullOrEmpty(c1.q("userh_name")))
                {
                    append += " and hp.username like '%" + SqlEscape(c1.q("userh_name")) + "%' "; 
                }
                hunterList.DataSource = Paginator.MyExecutePage("*", "invite_info ii left join Hunter_Person hp on (ii.hunter=hp.id) ", "sure=" + (int)HREnum.hunter_sure.shenhetongguo + " and hp.Company='" + SqlEscape(hunterGs.CompanyName) + "'" + append, "ii.id", "ii.id desc, ii.hot desc, ii.ispast desc", pageIndex, pageSize,out RecordCount, out pageCount);
                hunterList.DataBind();
                paging = Paginator.Hunter_Pagination(pageIndex, pageCount, RecordCount);
            }
        }
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Requests one row of size one that matches the invite id and company name, and uses only
        /// the total count Paginator reports.
        /// </summary>
        private bool OwnsInvite(int id, Hunter_gs_Basemeans hunterGs)
        {
            int count, pages;
            Paginator.MyExecutePage("ii.id", "invite_info ii left join Hunter_Person hp on (ii.hunter=hp.id) ", "ii.id=" + id + " and hp.Company='" + SqlEscape(hunterGs.CompanyName) + "'", "ii.id", "ii.id desc", 1, 1, out count, out pages);
            return count > 0;
        }
    }
}
