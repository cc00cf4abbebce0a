/*
 * Public profile page for one hunter person, chosen by the id parameter. On a first request it
 * loads the person and binds their open invites. It also fills gzDT with their followers, down
 * with the application rows sent to them, and fkl with the share of those rows that were answered.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BrivaNor.BLL.Config;

namespace BrivaNor.lietou_Person
{
    public class hunterPage_qt : System.Web.UI.Page
    {

        private BrivaNor.BLL.Hunter_Person bll_hunter_person = new BLL.Hunter_Person();
        public BrivaNor.Model.Hunter_Person model_hunterPerson = new Model.Hunter_Person();
        private Invite_Info invite = new Invite_Info();
        public DataTable gzDT;
        public DataTable down;
        public decimal fkl;
        private Class1 c1 = new Class1();
        protected System.Web.UI.HtmlControls.HtmlForm form2;
        protected Repeater Hunter_Manage;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //返回猎头信息
                string id = c1.q("id");
                if (string.IsNullOrEmpty(id))
                {
                    c1.JsonWrite(-1, "额，好像路径有问题哦，你能告诉我怎么进来的吗");
                }
                model_hunterPerson = bll_hunter_person.GetModel(int.Parse(id));
                if (model_hunterPerson == null)
                {
                    c1.JsWindows("登录过期，请重新登陆猎头身份", "");
                }
                else
                {
                    // Open invites have Hunter equal to the id and ispast 0, and datediff(hh,
                    // getdate(), overtime)>=0 keeps those whose overtime falls in the current hour
                    // or later.
                    Hunter_Manage.DataSource = invite.GetList("Hunter='" + id + "' and ispast=" + 0 + " and datediff(hh, getdate(), overtime)>=0", 0).Tables[0];
                    Hunter_Manage.DataBind();
                }

                //关注数
                guanzhu gz = new guanzhu();
                gzDT = gz.GetList("beiguanzhu_ID=" + id + "").Tables[0];

                //下载数和反馈率
                QyDownWillJob down_willjob = new QyDownWillJob();
                // down holds rows with type above 0 for this hunter, and backWillJob holds those
                // with status above 0.
                down = down_willjob.GetList("type>0 and CompanyPName=" + id + " ").Tables[0];
                DataTable backWillJob = down_willjob.GetList("status>0 and CompanyPname=" + id + " ").Tables[0];
                try
                {
                    // The feedback rate is answered divided by downloaded; 3 of 12 gives 0.25.
                    // With no downloads, the decimal division throws DivideByZeroException and the
                    // catch sets 0.
                    fkl = (decimal)backWillJob.Rows.Count / down.Rows.Count;
                }
                catch
                {
                    fkl = 0;
                }
            }
        }
    }
}
