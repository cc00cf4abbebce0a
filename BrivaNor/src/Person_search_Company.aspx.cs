/*
 * Collects search choices for companies and forwards them as s1 to s7 query values to
 * search_Companyzl.aspx. Page_Load only calls MyUserLogin, and Button1_Click first checks that a
 * location and a position were chosen.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ClassLibrary1;
namespace BrivaNor
{
    public partial class Person_search_Company :Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            MyUserLogin();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            //判断选取的
            if (workadd.Value == "")
            {
                Label1.Text = "请选择工作地点";
                return;
            }
            // Only an empty string is rejected here. A position field that is absent from the form
            // is null, so it passes this check.
            if (Request.Form["position"] == "")
            {
                Label1.Text = "请选择工作岗位";
                return;
            }

            string s1;
            s1 = DropDownList1.SelectedValue;

            // workadd and position hold comma-separated pairs, and only the second part is sent.
            // For example, a,b gives s2 b. A value without a comma throws
            // IndexOutOfRangeException.
            string[] workaddRegions = workadd.Value.Split(',');
            string s2 = workaddRegions[1];

            string s3;
            // s3, s4 and s5 carry the display text of the chosen items, whereas s1 and s7 carry
            // their values.
            s3 = DropDownList3.SelectedItem.Text.Trim();

            string s4;
            s4 = RadioButtonList1.SelectedItem.Text;

            string s5;
            s5 = DropDownList5.SelectedItem.Text;

            string positionstr = Request.Form["position"];
            string[] positionRegions = positionstr.Split(',');

            string s6 = positionRegions[1].ToString();

            string s7;
            s7 = DropDownList6.SelectedValue;
            Response.Redirect("search_Companyzl.aspx?s1=" + s1 + "&s2=" + s2 + "&s3=" + s3 + "&s4=" + s4 + "&s5=" + s5 + "&s6=" + s6 + "&s7=" + s7);

        }
    }
}
