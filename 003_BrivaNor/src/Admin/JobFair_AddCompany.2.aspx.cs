using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BrivaNor.Code;
using BrivaNor.BLL;
using BrivaNor.BLL.JobFair;
using BrivaNor.Model;

namespace BrivaNor.Admin
{
    public partial class JobFair_AddCompany : Class1
    {
        Code.Admin CA = new Code.Admin();
        string session;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"]["name"];//当前登录管理员[name]字段

            if (CA.Exists_Purview(session, "zhAdd")) NoPurview();
            else
            {
                if (!IsPostBack)
                {
                    if (q("Action") == "Del")
                    {
                        if (CA.Exists_Purview(session, "zhDel")) NoPurview();
                        else
                        {
                            MysqlExecute("delete from JobFair_Company where id='" + SqlStr(q("id")) + "'");
                            JsWindows("删除成功", "JobFair.aspx");
                        }
                    }
                    else
                    {
                        DropDownList1.DataSource = BrivaNor.Code.DbHelper.ExecuteTable(System.Data.CommandType.Text, "select id,title from JobFair").DefaultView;
                        DropDownList1.DataTextField = "title";
                        DropDownList1.DataValueField = "id";
                        DropDownList1.DataBind();
                        DropDownList1.SelectedValue = q("type");

                        using (SqlDataReader dr = MyDataReader("select * from JobFair_Company where id='" + SqlStr(q("id")) + "'"))
                        {
                            if (dr.Read())
                            {
                                TextBox1.Text = dr["zwid"].ToString();
                                TextBox4.Text = dr["qyName"].ToString();
                                TextBox6.Text = dr["lxr"].ToString();
                                TextBox7.Text = dr["mobile"].ToString();
                                TextBox2.Text = dr["zpzw"].ToString();
                                if (dr["ispast"].ToString() == "0")
                                {
                                    Checkbox1.Checked = false;
                                }
                                else
                                {
                                    Checkbox1.Checked = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        protected void LookCode_Button_Click(object sender, EventArgs e)
        {
            string sql, zwid, type, ccName, qyName, lxr, mobile, zpzw;
            string isPast = "0";

            zwid = SqlStr(TextBox1.Text.Trim());
            type = SqlStr(DropDownList1.SelectedValue);
            ccName = SqlStr(DropDownList1.SelectedItem.Text);
            qyName = SqlStr(TextBox4.Text.Trim());
            lxr = SqlStr(TextBox6.Text.Trim());
            mobile = SqlStr(TextBox7.Text.Trim());
            zpzw = SqlStr(TextBox2.Text.Trim());
            if (Checkbox1.Checked) isPast = "1";
            if (q("Action") == "Edit")
            {
                sql = "update JobFair_Company set zwid='" + zwid + "',ccid='" + type + "',ccName='" + ccName + "',qyName='" + qyName + "',lxr='" + lxr + "',mobile='" + mobile + "',zpzw='" + zpzw + "',isPast='" + isPast + "',addtime=getdate() where id='" + SqlStr(q("id")) + "'";
            }
            else
            {
                sql = "insert into JobFair_Company values ('" + zwid + "','" + type + "','" + ccName + "','" + qyName + "','" + lxr + "','" + mobile + "','" + zpzw + "','" + isPast + "',getdate())";
            }
            try
            {
                MysqlExecute(sql);
                JsWindows("操作完成", "JobFair.aspx");
            }
            catch (Exception ex)
            {
                JsWindows(ex.Message);
            }
        }

        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
