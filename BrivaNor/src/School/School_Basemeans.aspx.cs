/*
 * Shows a school's public page for the numeric id in the query string. It reads the school's login
 * name, display name, VIP flag and image into public fields used by the markup. It then binds
 * three repeaters: the school's students, its messages, and its own School_Basemeans row. A
 * missing or non-numeric id redirects to Default.aspx.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
namespace BrivaNor.School
{
    public partial class School_Basemeans : Class1
    {
        public string s_style;
        public string slCookieName; //缓存名称
        public string slname; //培训机构名称
        public string isPast; //判断机构是否VIP
        public string slimg; //培训机构图片
        SqlDataReader dr;
        BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();
        protected void Page_Load(object sender, EventArgs e)
        {
            HHLimit.Model_Time.StartTime = DateTime.Now;
            // The style is taken from UIConfig on every request, postbacks included.
            s_style = this.UI.default_style;
            if (!IsPostBack)
            {
                if (string.IsNullOrEmpty(q("id"))){
                    Response.Redirect("Default.aspx");
                    return;
                }
                int schoolId;
                if (!int.TryParse(q("id"), out schoolId))
                {
                    Response.Redirect("Default.aspx");
                    return;
                }
                // If no row matches, the fields stay null. SqlText then turns the name into an
                // empty string, so the two list queries below match an empty slname.
                using (dr = MyDataReader("select sllogname, slname, vipIsPast, slimg from School_Basemeans where id=" + schoolId))
                {
                    if (dr.Read())
                    {
                        //参数初始化
                        slCookieName = dr["sllogname"].ToString();
                        slname = dr["slname"].ToString();
                        isPast = dr["vipIsPast"].ToString();
                        slimg = dr["slimg"].ToString();
                    }
                }
                // Students and messages are linked to the school through its login name sllogname,
                // not through its id.
                C_student.DataSource = MyDataSet("select * from School_Student where slname='" + SqlText(slCookieName) + "'", "newList").Tables[0].DefaultView;
                C_student.DataBind();

                newList.DataSource = MyDataSet("select * from School_Message where slname='" + SqlText(slCookieName) + "'", "newList").Tables[0].DefaultView;
                newList.DataBind();

                // The school row is fetched again by id, here to bind the school repeater.
                school.DataSource = MyDataSet("select * from School_Basemeans where id='" + schoolId + "'", "school_news").Tables["school_news"].DefaultView;
                school.DataBind();
                

            }
        }

        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
    }
}
