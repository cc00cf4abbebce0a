/*
 * Public page for one hunter person's posted invite. A person member can send an application or
 * commission, follow the hunter, or check whether they already follow. sendhunter checks the
 * PersonUser cookie and that the chosen willjob row belongs to that member. It then records a
 * QyDownWillJob unless ExistsWillJob reports one and flags the invite as having a new resume. On a
 * first request the page loads the invite and its hunter, binds six recommended companies and
 * fills ddlList with the member's job wishes.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using BrivaNor.Code;
using BrivaNor.BLL.Config;

namespace BrivaNor.lietou_Person
{
    public class lookJob_qt : System.Web.UI.Page
    {
        private BrivaNor.BLL.Hunter_Person bll_hunter_person = new BLL.Hunter_Person();
        public BrivaNor.Model.Hunter_Person model_hunterPerson = new Model.Hunter_Person();
        /// <summary>
        /// Set on a first request from the id parameter; other requests leave it null.
        /// </summary>
        public Invite_Info invite;
        private Class1 c1 = new Class1();
        guanzhu gz = new guanzhu();
        Company_Basemeans cb = new Company_Basemeans();

        public DataTable dt;
        protected Repeater tjCompany;
        protected System.Web.UI.HtmlControls.HtmlForm form2;
        protected DropDownList ddlList;
        protected void Page_Load(object sender, EventArgs e)
        {
        
            //发送申请
            if (c1.q("action") == "sendhunter")
            {
                // pageID is the invite, ddlID the chosen willjob row, ddltxt its label and hid the
                // hunter's id, as their uses below show.
                string pid = Request["pageID"];
                string iType = Request["ddlID"];
                string type_txt = Request["ddltxt"];
                string hid = Request["hid"];
                QyDownWillJob qyds = new QyDownWillJob();
                qyds.HunterJobID = int.Parse(pid);
                qyds.WillJobID = int.Parse(iType);
                qyds.CompanyPName = hid;
                qyds.status = 0;
                // type 1 is an application and becomes 2, a commission, when type is "wt".
                // hunterPage_qt counts both in its download total because it filters on type>0.
                qyds.type = 1;//应聘意向下载
                qyds.msg = "求职者向您发送了一个应聘意向 WillJobID:  " + type_txt+" 的申请";
                if (c1.q("type") == "wt")
                {
                    qyds.type = 2;//委托意向下载
                    qyds.msg = "求职者向您发送了一个委托意向 WillJobID:  " + type_txt + " 的申请";
                }
                if (Request.Cookies["PersonUser"] == null)
                {
                    c1.JsonWrite(-1, "请登录个人会员身份");
                }
                else if (DbHelper.ExecuteTable(CommandType.Text, "select w.id from willjob w where w.id=@id and w.PName=@PName", new DbParameter[] { new SqlParameter("@id", int.Parse(iType)), new SqlParameter("@PName", Request.Cookies["PersonUser"]["name"] ?? "") }).Rows.Count == 0)
                {
                    // Reached when the chosen id is not one of the willjob rows whose PName is the
                    // cookie member's name.
                    c1.JsonWrite(-1, "请选择简历");
                }
                else if (!qyds.ExistsWillJob(int.Parse(iType), int.Parse(hid)))
                {
                    // Reached only when ExistsWillJob, given the resume id and hunter id, returns
                    // false.
                    qyds.Add();
                    Invite_Info info = new Invite_Info(int.Parse(pid));
                    // newjl is set true and saved, which flags the invite as having an unread
                    // resume for the hunter.
                    info.newjl = true;//把猎头发布的未读状态变为true
                    info.Update();
                    c1.JsonWrite(0, "操作完成");
                }
                else
                {
                    c1.JsonWrite(-1, "已经发送过了");
                }
            }


            //关注猎头
            if (Request.QueryString["button"] == "start")
            {
                if (Request.Cookies["PersonUser"] != null)
                {
                    string bgzID = Request["hunterID"];
                    string person_login = Request.Cookies["PersonUser"]["name"];
                    DataTable dtPerson = BrivaNor.BLL.Person.Account.PersonDetails(person_login);
                    // The follower id is the member's AID from PersonDetails. Rows[0] throws if no
                    // member matches the cookie name.
                    gz.guanzhu_ID = int.Parse(dtPerson.Rows[0]["AID"].ToString());//关注人id
                    gz.gzsf = "Person";//关注人身份
                    gz.beiguanzhu_ID = int.Parse(bgzID);//被关注人id
                    gz.bgzsf = "Hunter_Person";//被关注人身份
                    gz.gurouID = 0;

                    // There is checked with the follower and followed ids before adding, so a
                    // repeated follow request adds no second row.
                    if (!gz.There(gz.guanzhu_ID, gz.beiguanzhu_ID))
                    {
                        gz.Add(); c1.JsonWrite(0, "关注成功");
                    }
                    else
                    {
                        c1.JsonWrite(-1, "已经关注过此人了");
                    }

                }
                else
                {
                    c1.JsonWrite(-1, "请登录个人会员身份");

                }
            }


            //已登陆，自动关注猎头
            if (c1.q("action") == "autoGz")
            {
                if (Request.Cookies["PersonUser"] != null)
                {
                    Code.Person_Login p_login = new Code.Person_Login();
                    string person_login = Request.Cookies["PersonUser"]["name"];
                    p_login.GetModel(person_login);
                    string bgzf = c1.F("bgzf");
                    // Replies 0 when the member already follows and -1 when not; here -1 reports
                    // state, not an error.
                    if (gz.There(p_login.id, bgzf))
                    {
                        c1.JsonWrite(0, "关注过了");
                    }
                    else
                    {
                        c1.JsonWrite(-1, "关注");
                    }
                }
            }




            if (!IsPostBack)
            {
                if (c1.q("id") == "")
                {
                    c1.JsonWrite(-1, "额，好像路径有问题哦，你能告诉我怎么进来的吗");
                }

                invite = new Invite_Info(int.Parse(c1.q("id")));
                // Loads the invite's hunter; .Value throws if the invite has no Hunter.
                model_hunterPerson = bll_hunter_person.GetModel(invite.Hunter.Value);

                //推荐的猎头公司
                tjCompany.DataSource = cb.GetList(6, "Famous=" + 2 + "" ?? "", true);
                tjCompany.DataBind();

                //取得会员的工作意向
                if (Request.Cookies["PersonUser"] != null)
                {
                    dt = DbHelper.ExecuteTable(CommandType.Text, "select w.id, jobid, WorkCityID as wid from willjob w where w.PName=@PName", new DbParameter[] { new SqlParameter("@PName", Request.Cookies["PersonUser"]["name"] ?? "") });
                    // The placeholder's value -1 never equals a willjob id, so sending without a
                    // choice fails the ownership check in sendhunter.
                    ddlList.Items.Add(new ListItem("请选择", "-1"));
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Each option shows job/city via the publicClass lookups, with the willjob
                        // id as its value.
                        string text = string.Format("{0}/{1}", publicClass.Job_IDtoChinese(dr["jobid"].ToString()), publicClass.From_IDtoChinese(dr["wid"].ToString()));
                        ddlList.Items.Add(new ListItem(text, dr["id"].ToString()));
                    }
                }
            }
        }
    }
}
