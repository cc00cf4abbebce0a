/*
 * Company-side search page for personal resumes. Page_Load calls MyqyLogin and then reads the
 * login name from the qyUser cookie. On first load it checks that a Company_Basemeans row exists
 * for that name, and if not it writes a script that alerts and sends the browser to
 * reg_Basemeans.aspx; it then fills DropDownList1 from JobTree. Button1 redirects to
 * search_Personzl2.aspx with seven criteria, and Button2 redirects back to this page with the
 * single esay1 keyword.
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
using System.Data.SqlClient;

namespace BrivaNor
{
    /// <summary>
    /// 查询个人简历
    /// </summary>
    public partial class Company_search_Person : Class1
    {
        private string qy_User;

        private DataSet ds = new DataSet();

        protected void Page_Load(object sender, EventArgs e)
        {
            MyqyLogin();//判断是否登录
            // Runs after MyqyLogin and expects the qyUser cookie with a name value.
            qy_User = Server.UrlDecode(Request.Cookies["qyUser"].Values["name"]);//登录名赋值
            if (!IsPostBack)
            {
                // A null name becomes empty, and single quotes are doubled so the name stays
                // inside the SQL string literal.
                SqlDataReader _dr = MyDataReader("select * from [Company_Basemeans] where pname='" + (qy_User ?? "").Replace("'", "''") + "'");
                if (!_dr.Read())
                {
                    // Response.Write does not stop the request, so the dropdown is still filled
                    // after the script is written.
                    Response.Write("<script>alert('请填写完整您的基本资料！');window.location='reg_Basemeans.aspx'</script>");
                }
                MyCloseConn();
                // Fills the list starting from parent id 0, the top of JobTree.
                MyListDDLTree(0, "JobTree", DropDownList1);
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string nor1 = "";//职位类别
            string nor2 = "";//现属地区
            string nor3 = "";//月薪要求
            string nor4 = "";//学历要求
            string nor5 = "";//经验要求
            string nor6 = "";//所学专业
            string nor7 = "";//求职类型
            nor1 = DropDownList1.SelectedValue;
            nor2 = DropDownList2.SelectedValue;
            nor3 = DropDownList3.SelectedValue;
            nor4 = DropDownList4.SelectedValue;
            nor5 = RadioButtonList1.SelectedValue;
            nor6 = MyFormatstr(TextBox2.Text.Trim());
            nor7 = MyFormatstr(TextBox3.Text.Trim());
            // Dropdown and radio values are passed as selected. The two text fields first go
            // through MyFormatstr, then each value is URL-encoded.
            Response.Redirect("search_Personzl2.aspx?nor1="+Server.UrlEncode(nor1)+"&nor2="+Server.UrlEncode(nor2)+"&nor3="+Server.UrlEncode(nor3)+"&nor4="+Server.UrlEncode(nor4)+"&nor5="+Server.UrlEncode(nor5)+"&nor6="+Server.UrlEncode(nor6)+"&nor7="+Server.UrlEncode(nor7));
        }


        protected void Button2_Click(object sender, EventArgs e)
        {
            string esay1 = MyFormatstr(TextBox1.Text.Trim());
            Response.Redirect("search_Personzl.aspx?esay1=" + Server.UrlEncode(esay1));
        }
    }
}
