/*
 * Admin page for the pgzp table that shows either a paged list or one record's edit form, chosen
 * by the Action query value. With no Action it hides LookDiv and lists the rows twenty per page.
 * Edit hides ManageDiv and loads the record, and Del deletes it. Button1_Click writes the form
 * back to the row with the same id, and DelNews_Button_Click deletes every checked row. Viewing
 * and editing need Look1zp, while deleting and saving need Manage_Look1zp.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ClassLibrary1;
using System.Data.SqlClient;


using BrivaNor.Code;
using BrivaNor.Model;
namespace BrivaNor.Admin
{
    public class Onezp : Class1
    {
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        /// <summary>
        /// Holds the admin name from the AdminUser cookie. It is set on every request before any
        /// button handler reads it.
        /// </summary>
        public string _Session;
        SqlDataReader dr;

        protected HtmlForm form1;
        protected HtmlGenericControl LookDiv;
        protected TextBox zw;
        protected TextBox rs;
        protected TextBox yaoqiu;
        protected TextBox lxr;
        protected TextBox lxdh;
        protected TextBox gsmc;
        protected TextBox gsdz;
        protected Button Button1;
        protected HtmlGenericControl ManageDiv;
        protected Repeater Manage_1zp;
        protected Button DelNews_Button;
        protected HtmlGenericControl paging;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();


            _Session = Request.Cookies["AdminUser"]["name"];


            if (!IsPostBack)
            {
                // Look1zp is checked only for the list and for Edit. A Del request skips this
                // check and is checked against Manage_Look1zp below instead.
                if (q("Action") == "Edit" || String.IsNullOrEmpty(q("Action")))
                {
                    if (CA.Exists_Purview(_Session, "Look1zp"))
                    {
                        NoPurview();
                        return;
                    }
                }
                if (q("Action") == "Edit")
                {
                    ManageDiv.Visible = false;
                    int id;
                    int.TryParse(q("id"), out id);

                    // The id is the TryParse result, so the query text never reaches the SQL. A
                    // missing id queries id 0.
                    dr = MyDataReader("select * from pgzp where id='" + id + "'");
                    if (dr.Read())
                    {
                        zw.Text = dr["zw"].ToString();
                        rs.Text = dr["pCount"].ToString();
                        yaoqiu.Text = dr["yaoqiu"].ToString();
                        lxr.Text = dr["lxr"].ToString();
                        lxdh.Text = dr["mobile"].ToString();
                        gsmc.Text = dr["Company"].ToString();
                        gsdz.Text = dr["dizhi"].ToString();
                    }
                    // The reader sits in a field rather than a using block, so it is closed by
                    // hand here.
                    dr.Close();
                }
                else if (q("Action") == "Del")
                {
                    if (CA.Exists_Purview(_Session, "Manage_Look1zp"))
                    {
                        NoPurview();
                        return;
                    }
                    int id;
                    int.TryParse(q("id"), out id);
                    MysqlExecute("delete from pgzp where id ="+id);
                    // After this, the list block below is skipped, since Action is Del and not
                    // empty.
                    JsWindows("删除成功", "Onezp.aspx");
                }
                if (String.IsNullOrEmpty(q("Action")))
                {
                    LookDiv.Visible = false;

                    const int MyCount = 20;
                 
                    int pageindex;
                    int pagerecords;
                    int GetPage = Convert.ToInt32(Request.QueryString["Page"]);

                    // This overload takes no filter, so the whole table is paged by id, newest
                    // first.
                    Manage_1zp.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "pgzp", "id", "id desc", GetPage, MyCount, out pagerecords, out pageindex);

                    Manage_1zp.DataBind();

                    // This page builds its links with Paginator.Pagination, whereas the company
                    // list uses wzPagination.
                    paging.InnerHtml = ClassLibrary1.Paginator.Pagination(GetPage, pageindex, pagerecords);
                }

            }

        }



        /// <summary>
        /// 修改按纽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(_Session, "Manage_Look1zp"))
            {
                NoPurview();
                return;
            }
            // Each trimmed value goes through MyFormatstr before it is placed in the UPDATE text.
            string _zw = MyFormatstr(zw.Text.Trim());
            string _rs = MyFormatstr(rs.Text.Trim());
            string _yaoqiu = MyFormatstr(yaoqiu.Text.Trim());

             string _lxr = MyFormatstr(lxr.Text.Trim());
             string _mobile = MyFormatstr(lxdh.Text.Trim());
             string _Company = MyFormatstr(gsmc.Text.Trim());
             string _Addr = MyFormatstr(gsdz.Text.Trim());

             int id;
             // The row is chosen by the id still in the query string, so the form must post back
             // to the same Edit URL.
             int.TryParse(q("id"), out id);

             string sql = "update pgzp set zw='" + _zw + "',Company='" + _Company + "',pCount='" + _rs + "',yaoqiu='" + _yaoqiu + "',lxr='" + _lxr + "',mobile='" + _mobile + "',dizhi='" + _Addr + "' where id=" + id;


            MysqlExecute(sql);
            JsWindows("操作完成", "onezp.aspx");

        }
        protected void DelNews_Button_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(_Session, "Manage_Look1zp"))
            {
                NoPurview();
                return;
            }
            // Values from the checkbox1 form field are parsed one by one, and any value that
            // cannot be parsed becomes 0.
            string strID = String.Join(",", Array.ConvertAll((Request.Form["checkbox1"] ?? "").Split(','), s => { int n; int.TryParse(s.Trim(), out n); return n.ToString(); }));

            MysqlExecute("delete from pgzp where id in (" + strID + ")");
            JsWindows("删除成功", "Onezp.aspx");
        }
    }
}
