/*
 * A signed-in person's page for job recommendations sent by hunters, with two actions chosen by
 * the "action" query value. Page_Load first checks login and reads the person's name from the
 * PersonUser cookie. The "ypjob" action accepts a recommendation: it records it, credits the
 * hunter 50 gold and marks the record received, then answers in JSON. The "del" action removes one
 * of the person's own records and redirects back. On first load the page fills a dropdown with the
 * person's willjob rows and binds one page of hunter-sent Person_YPmanage rows, whose status text
 * ShowisPast supplies during binding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ClassLibrary1;
using BrivaNor;
using BrivaNor.Code;
using BrivaNor.Model.PersonYPmanage;
using BrivaNor.Model.PersonYPmanage.Enums;
using BrivaNor.BLL.Person;

namespace BrivaNor.Person.Job
{
    public class HunterSendJob : Page
    {
        Class1 c1 = new Class1();
        public string paging;
        protected Repeater hList;
        protected System.Web.UI.WebControls.DropDownList willjobList;
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.Person.Account.CheckLogin();
            string name = Request.Cookies["PersonUser"]["name"];
            // Single quotes are doubled because this name is pasted into the SQL text of the
            // willjob query and the paging filter; a missing name becomes an empty string.
            string safeName = (name ?? "").Replace("'", "''");

            if (c1.q("action") == "ypjob")
            {
                QyDownWillJob w = new QyDownWillJob();

                w.WillJobID = int.Parse(Request["jobid"]);
                w.CompanyPName = Request["hid"];
                w.HunterJobID = int.Parse(Request["h_jobID"]);
                w.msg = string.Format("求职者接收了您的工作推荐，<a href='PersonHome/Resume.aspx?id={0}'>点击查看</a>", w.WillJobID);
                w.type = 1;
                // The hid value must parse as an integer here. The add, gold credit and status
                // update only run when ExistsWillJob finds no earlier record; otherwise the caller
                // gets code -1.
                if (!w.ExistsWillJob(w.WillJobID,int.Parse(w.CompanyPName)))
                {
                    w.Add();
                    Qygoldmanage model = new Qygoldmanage();
                    // The hunter's current gold record is loaded first so that the 50-point reward
                    // is added to its existing balance; for example, a remaining 120 becomes 170
                    // before the new row is added.
                    model.GetModel_QyName(Request["hid"]);
                    model.Amount = 50;
                    model.RemainAmount += model.Amount;
                    model.qyname = Request["hid"];
                    model.message = "【推荐简历成功】奖励金币50点。";
                    model.personid = int.Parse(Request["jobid"]);
                    model.hunterType = 0;
                    model.Add();

                    int id = int.Parse(Request["YPID"]);
                    Person_YPmanage yp = new Person_YPmanage(id);
                    // Moves the recommendation's status to the 已接收 enum value, which ShowisPast
                    // later shows by name in the list.
                    yp.isPast = (int)Person_YPmanage.Enum.isPast.已接收;
                    yp.Update();

                    c1.JsonWrite(0, "操作完成");
                }
                else
                { c1.JsonWrite(-1, "已经发送过同样的简历给猎头了，请等待消息"); }
            }

            if (c1.q("action") == "del")
            {
                int id = int.Parse(c1.q("id"));
                Person_YPmanage yp = new Person_YPmanage(id);
                // The record is deleted only when its PersonSessName matches the cookie name,
                // ignoring case. The redirect happens whether or not anything was deleted.
                if (string.Equals(yp.PersonSessName, name, StringComparison.OrdinalIgnoreCase))
                    yp.Delete(id);
                Response.Redirect("HunterSendJob.aspx");
            }

            if (!Page.IsPostBack)
            {
                BrivaNor.WillJob willList = new BrivaNor.WillJob();


                DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select w.id,JobID, WorkCityID from willjob w where w.Pname='" + safeName + "'", null);
                // The "-1" placeholder is added before the data rows so it is always the first
                // choice.
                willjobList.Items.Add(new ListItem("请选择", "-1"));
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow r in dt.Rows)
                    {
                          // The item text turns the JobID and WorkCityID codes into readable
                          // names; the item value is the willjob row id.
                          willjobList.Items.Add(new ListItem("工作岗位："+ publicClass.Job_IDtoChinese(r["JobID"].ToString()) +"，工作地点："+publicClass.From_IDtoChinese(r["WorkCityID"].ToString()), r["id"].ToString()));
                    }
                }

                int PageSize = 10;
                // Convert.ToInt32 turns a missing Page query value into 0.
                int PageIndex = Convert.ToInt32(Request.QueryString["Page"]);
                int totalCount;
                int pageCount;
                string filter = "PersonSessName='" + safeName + "' and whosend='" + WhoSendType.hunter + "'";
                // MyExecutePage returns the current page of rows and fills totalCount and
                // pageCount through its out parameters. Hunter_Pagination then turns these into
                // the public paging markup string.
                hList.DataSource = Paginator.MyExecutePage("*", "Person_YPmanage", filter, "id", "id desc", PageIndex, PageSize, out totalCount, out pageCount);
                paging = Paginator.Hunter_Pagination(PageIndex, pageCount, totalCount);
                DataBind();
            }
        }

        public string ShowisPast()
        {
            // This is called through Eval during repeater binding, so it only works while a data
            // item is bound; ispast must parse as an integer.
            int isp = int.Parse(this.Eval("ispast").ToString());

            // "应聘" is kept when ispast matches no isPast member. When it does match, the member's
            // own name is returned; for example, a value equal to 已接收 returns "已接收".
            string s = "应聘";
            foreach (Person_YPmanage.Enum.isPast item in System.Enum.GetValues(typeof(Person_YPmanage.Enum.isPast)))
            {
                if (isp == (int)item)
                {
                    s = item.ToString();
                }
            }
            return s;
        }
    }
}
