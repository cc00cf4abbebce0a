/*
 * Renders one job posting, picked by the "id" query value, on its company's page, chosen by "pn".
 * The first request counts a company view, loads the posting and company models, and fills three
 * repeaters: the company's other postings, a list from the company model, and six random unexpired
 * postings from any company. The map coordinates and the saved-job option are loaded the same way
 * as on the company page, and DataBind pushes everything into the template. Postbacks skip all of
 * this work.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.Code;
using System.Data.SqlClient;
using ClassLibrary1;

namespace BrivaNor.CompanyHome
{
    public class post : System.Web.UI.Page
    {
        public Invite_Info invite;
        public Class1 c1 = new Class1();
        public Company_Basemeans cb = new Company_Basemeans();
        public System.Data.DataTable mapdt;
        public string x = "";
        public string y = "";
        public string _option;

        protected HtmlForm form1;
        protected Repeater left_xqCompany;
        protected Repeater otherInviteList;
        protected Repeater zqList;

        private static string SqlText(string value)
        {
            // Doubles single quotes so pname stays inside its quoted SQL literal.
            return value == null ? null : value.Replace("'", "''");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (c1.q("pn") == "")
                {
                    Response.Redirect("/");
                }
                else
                {
                    string pname = c1.q("pn");
                    string sqlPname = SqlText(pname);

                    //是否收藏
                    if (Request.Cookies["PersonUser"] != null)
                    {
                        WillJob wb = new WillJob();

                        _option = wb.selectOption(Request.Cookies["PersonUser"]["name"]);
                    }

                    c1.MysqlExecute("update [Company_Basemeans] set qylookcount=qylookcount+1 where pname='" + sqlPname + "'");
                    int inviteId;
                    // A missing or non-numeric id leaves inviteId at 0, and that value is still
                    // used to load the posting.
                    int.TryParse(c1.q("id"), out inviteId);
                    invite = new Invite_Info(inviteId);
                    cb.GetModel(pname);

                    // Up to ten postings of the same company, leaving out the one being shown.
                    this.otherInviteList.DataSource = invite.GetList("qyname='" + sqlPname + "' and id<>" + inviteId.ToString() + "", 10);
                    this.zqList.DataSource = cb.GetList(6, "Famous=2", true);

                    // newid() gives a fresh random order on each request, and ii.id is aliased
                    // iiid so the posting id has its own column name next to c.*.
                    string getCompany=@"select top 6 c.*, ii.*, ii.id as iiid from Company_Basemeans c join Invite_Info ii on (ii.qyname=c.pname) where salaryTypeID>0 and ExperienceID>0 and ii.overtime>getdate() order by newid()";
                    this.left_xqCompany.DataSource = DbHelper.ExecuteTable(CommandType.Text, getCompany);
                    mapdt = DbHelper.ExecuteTable(CommandType.Text, "select map_x, map_y from mapkey where username='" + sqlPname + "'");
                    if (mapdt.Rows.Count > 0)
                    {
                        // When mapkey has no row, x and y stay empty.
                        x = mapdt.Rows[0]["map_x"].ToString();
                        y = mapdt.Rows[0]["map_y"].ToString();
                    }
                    this.Page.DataBind();
                }
            }
        }
    }
}
