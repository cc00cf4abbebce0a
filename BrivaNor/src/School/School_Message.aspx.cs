/*
 * Public school message page that requires a numeric id and finds the slname of that message. It
 * then binds that school's messages, its students and the message itself. It also reads the
 * school's slname and vipIsPast into public fields. Model_Time.StartTime is set at the start of
 * each load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using ClassLibrary1;
using BrivaNor.Code;

using HHLimit;


namespace BrivaNor.School
{
    public class School_Message : Class1
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected Repeater C_student;
        protected Repeater newList;
        protected Repeater school_news;
        protected ascx_PageFooter PageFooter;
        protected void Page_Load(object sender, EventArgs e)
        {
            Model_Time.StartTime = DateTime.Now;
            s_style = this.UI.default_style;
            if (!IsPostBack)
            {
                int id;
                // A missing or non-integer id goes to Default.aspx, so id below is always an
                // integer.
                if(string.IsNullOrEmpty(q("id")) || !int.TryParse(q("id"), out id))
                {
                    Response.Redirect("Default.aspx");
                    return;
                }
                using (dr = MyDataReader("select slname from School_Message where id=" + id))
                {
                    if (dr.Read())
                    {
                        // If no message has this id, slCookieName stays null and the ?? below
                        // turns it into "". The lists then bind only rows whose slname is empty.
                        slCookieName=dr[0].ToString();
                    }
                }
                string slNameSql = (slCookieName ?? "").Replace("'", "''");
                // newList binds the DataSet itself while C_student binds a DefaultView. The two
                // separate DataSets reuse the table name "newList".
                newList.DataSource = MyDataSet("select * from School_Message where slname='" + slNameSql + "'", "newList");
                newList.DataBind();
                C_student.DataSource = MyDataSet("select * from School_Student where slname='" + slNameSql + "'", "newList").Tables[0].DefaultView;
                C_student.DataBind();
                // The basic row is matched on sllogname, and its own slname column then goes into
                // slname.
                using (dr = MyDataReader("select slname ,vipIsPast from School_Basemeans where sllogname='" + slNameSql + "'"))
                {
                    if (dr.Read())
                    {
                        slname = dr[0].ToString();
                        isPast = dr[1].ToString();
                    }
                }
                // id is an int here, so the quotes leave SQL Server to convert the text when
                // comparing it.
                school_news.DataSource = MyDataSet("select * from School_Message where id='" + id + "'", "school_news").Tables["school_news"].DefaultView;
                school_news.DataBind();


            }
        }
        /// <summary>
        /// Field initializers run before Page_Load, so UI exists when default_style is copied into
        /// s_style.
        /// </summary>
        private BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();
        public string s_style, slCookieName, slname, isPast;
        SqlDataReader dr;
    }
}
