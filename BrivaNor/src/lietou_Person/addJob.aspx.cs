/*
 * Lets a headhunter create or edit a job posting, answering form submissions with JSON. It
 * resolves the headhunter id and looks up that person's confirmed firm. On first load it fills the
 * lookup lists, and for action=edit it preloads the posting. On button=start it copies the form
 * into an Invite_Info, then updates it or adds it as a draft. A new draft also triggers a message
 * to the firm.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;
using BrivaNor.Code;
using BrivaNor.Model;
namespace BrivaNor.lietou_Person
{
    public partial class addJob : System.Web.UI.Page
    {
        private Class1 c1 = new Class1();
        private DataTable dt;
        public Invite_Info invite = new Invite_Info();
        /// <summary>
        /// Stays "0" when no confirmed firm is found, which suppresses the message to the firm.
        /// </summary>
        private string SystemMeg_HunterID = "0";

        protected void Page_Load(object sender, EventArgs e)
        {
            string Hunter_Person_ID;
            // Admin access needs both a referrer under /admin/hunter/ and an admin session.
            // Otherwise the hunter login check runs before the cookie id is read.
            if (Request.UrlReferrer != null && Request.UrlReferrer.ToString().Contains("/admin/hunter/") && BrivaNor.BLL.Admin.Account.IsAdmin())
            {
                Hunter_Person_ID = Request.QueryString["c"];

            }
            else
            {
                c1.Hunter_Person_Login();
                Hunter_Person_ID = Request.Cookies["hunter_person"]["id"];
            }

           
            // Links the firm to the person by company name and counts only persons with sure=1. A
            // null id is sent as DBNull.
            dt = DbHelper.ExecuteTable(CommandType.Text,
                "select gs.id as gsid from Hunter_gs_Basemeans gs left join Hunter_Person h on (gs.CompanyName=h.Company) where h.sure=1 and h.id=@id",
                new System.Data.Common.DbParameter[] { new SqlParameter("@id", (object)Hunter_Person_ID ?? DBNull.Value) });
            if (dt.Rows.Count > 0)
            {
                SystemMeg_HunterID = dt.Rows[0]["gsid"].ToString();
            }

            if (!IsPostBack)
            {
                c1.DDL_ListItem_2("select * from CompanyType", DropDownList1);
                c1.DDL_ListItem_2("select * from CompanySizeType", companyguimo);
                c1.DDL_ListItem_2("select * from EducationType", jobxl);

                Language.DataSource = c1.MyDataSet("select * from Language", "ddl1").Tables[0];
                Language.DataTextField = "langname";
                Language.DataValueField = "id";
                // Page.DataBind binds the Language list, and the first language is then
                // preselected.
                Page.DataBind();
                Language.Items[0].Selected = true;
            }

            if (Request.QueryString["action"] == "edit")
            {
                invite = new Invite_Info(int.Parse(c1.q("id")));
                // Assigning SelectedItem.Text renames the currently selected item rather than
                // choosing an item with that text.
                DropDownList1.SelectedItem.Text = invite.CompanyTypeText;
                companyguimo.SelectedItem.Text = invite.guimo;
                jobxl.SelectedItem.Text = invite.jobxl;
                jobxl.SelectedItem.Value = invite.EducationTypeID.ToString();
                check_checked(Language, invite.Language);
                // A salary without a dash gets one appended, e.g. "20" becomes "20-".
                if (!invite.jobMoney.Contains("-"))
                {
                    invite.jobMoney += "-";
                }
            }

            if (Request.QueryString["button"] == "start")
            {
                // SQLID above zero means an existing posting, and the owner check refuses one
                // whose Hunter differs from this headhunter.
                if (int.Parse(Request["SQLID"]) > 0)
                {
                    invite = new Invite_Info(int.Parse(Request["SQLID"]));
                    if (invite.Hunter != Int32.Parse(Hunter_Person_ID))
                    {
                        c1.JsonWrite(-1, "无权修改该职位");
                        return;
                    }
                }
                

                invite.hunter_qyname = c1.F("hcomp_name");
                invite.hunter_qyname_beizhu = c1.F("hcomp_alias");

                invite.Hunter = Int32.Parse(Hunter_Person_ID);

                // An empty companyType or guimo keeps the value the object already holds.
                invite.CompanyTypeText = c1.F("companyType") == "" ? invite.CompanyTypeText : c1.F("companyType");
                invite.TradeText = c1.F("Industrys");
                invite.TradeID = Int32.Parse(c1.F("Industry"));

                invite.guimo = c1.F("guimo") == "" ? invite.guimo : c1.F("guimo");
                invite.desp = c1.F("hcomp_desc");
                invite.jobtitle = c1.F("hjob_title");
                invite.zpzw = c1.F("joblists");
                invite.zpzwid = c1.F("joblist");
                string zpfromid = c1.F("icity");
                // The city is overwritten only when a city id was submitted, so an edit without
                // one keeps the stored city.
                if (!string.IsNullOrEmpty(zpfromid))
                {
                    invite.zpfromid = c1.F("icity");
                    invite.zpfrom = c1.F("icitys");
                }
                invite.overtime = DateTime.Parse(c1.F("hjob_closedate"));

                // The two values join as "low-high", e.g. "20" and "30" give "20-30". With both
                // empty the result is "-", whose length of 1 fails the check.
                string[] ss ={ c1.F("hjob_salarylow"), c1.F("hjob_salaryhigh") };
                invite.jobMoney = string.Join("-", ss);
                if (invite.jobMoney.Length < 3)
                {
                    c1.JsonWrite(-1, "年薪都没有吗");
                }

                invite.fuli = c1.F("xinzi_check") + "," + c1.F("jiaotong");
                invite.zpminyear = int.Parse(c1.F("detail_agelow"));
                invite.zpmaxyear = int.Parse(c1.F("detail_agehigh"));
                invite.zpsex = c1.F("detail_sex");
                invite.gzyear = int.Parse(c1.F("detail_workyears"));
                invite.jobxl = jobxl.SelectedItem.Text;
                invite.EducationTypeID = int.Parse(jobxl.SelectedItem.Value);

                invite.Language = readCheckValue(Language);
                invite.zwms = c1.F("detail_duty");
                invite.bcsm = c1.F("detail_memo");
               
                invite.addtime = DateTime.Now;
                
                // Postings default to status -4, and cg=1 in the query switches them to -1.
                invite.ispast = -4;
                string hiddle = c1.F("hjob_privacyreq");
                // Only the checkbox value "on" sets hiddle to 1. An unticked box submits nothing,
                // which gives 0.
                if (hiddle == "on")
                {
                    invite.hiddle = 1;
                }
                else
                {
                    invite.hiddle = 0;
                }

                if(Request.QueryString["cg"] == "1")
                {
                    invite.ispast = -1;//财务审核中状态

                }

                if (int.Parse(Request["SQLID"]) > 0)
                {
                    invite.Update();
                    c1.JsonWrite(0, "保存成功，等待审核通过");
                }
                else
                {
                    int inviteID = 0;
                    // Add returns the new posting's id, and the message below links to it.
                    inviteID = invite.Add();

                    //写入站内信
                    if (SystemMeg_HunterID != "0")
                    {
                        BrivaNor.Model.systemMsg spix = new BrivaNor.Model.systemMsg();
                        BrivaNor.DAL.systemMsg spixbll = new BrivaNor.DAL.systemMsg();

                        spix.Hunter_gs_id = int.Parse(SystemMeg_HunterID);
                        spix.msg = string.Format("<a href=/lietou_person/lookJob_qt.aspx?id={0}>【职位审核】<br />贵司猎头发布了一条招聘信息，请您及时处理</a>", inviteID);
                        spixbll.Add(spix);
                    }

                    c1.JsonWrite(0, "保存草稿成功");
                }
            }
        }

        /// <summary>
        /// 判断checkbox是否考过来已经打钩
        /// </summary>
        /// <param name="checkList"></param>
        /// <param name="data"></param>
        public void check_checked(CheckBoxList checkList, string data)
        {
            // Ticks every item whose text equals one of the comma-separated names, e.g. "A,B"
            // ticks A and B. Names with no matching item are ignored.
            string[] arr = data.Split(',');
            for (int i = 0; i < checkList.Items.Count; i++)
            {
                for (int j = 0; j < arr.Length; j++)
                {
                    if (checkList.Items[i].Text == arr[j])
                    {
                        checkList.Items[i].Selected = true;
                    }
                }
            }
        }
        /// <summary>
        /// 读取选中的value
        /// </summary>
        /// <param name="box"></param>
        /// <returns></returns>
        public string readCheckValue(CheckBoxList box)
        {
            string str = "";
            for (int i = 0; i < box.Items.Count; i++)
            {
                if (box.Items[i].Selected)
                {
                    str += box.Items[i].Text + ",";
                }
            }
            // Drops the trailing comma, so two ticked items give "A,B". With none ticked an empty
            // string is returned.
            return str.Length > 0 ? str.Remove(str.Length - 1) : str;
        }


    }
}
