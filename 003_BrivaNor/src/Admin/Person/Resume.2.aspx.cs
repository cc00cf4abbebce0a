using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using SQLDAL = BrivaNor.DAL;
using BrivaNor.Code;
using ClassLibrary1;
using ClassLibrary1.strClass;

namespace BrivaNor.Admin.Person
{
    public partial class Resume : Class1
    {

        private Code.Admin CA = new Code.Admin();//实例化一个权限类

        private string s_check;
        private string session;
        private string Pruview, c_sql;
        public List<dhClass> dh = new List<dhClass>();
        public List<dhClass> sex = new List<dhClass>();

        protected void Page_Load(object sender, EventArgs e)
        {

            AdminLogin();
            dh.Add(new dhClass("", "所有简历"));
            dh.Add(new dhClass("1", "申请推荐"));
            dh.Add(new dhClass("2", "推荐中"));
            dh.Add(new dhClass("0", "未申请推荐"));

            sex.Add(new dhClass("", "所有"));
            sex.Add(new dhClass("b", "男"));
            sex.Add(new dhClass("g", "女"));

            s_check = Request["checkbox"];
            Pruview = Request.Cookies["pruviewCookie"]["value"];
            session = Request.Cookies["AdminUser"].Values["name"];

            if (CA.Exists_Purview(session, "09"))
                NoPurview();

            else
            {
                if (q("Action") == "Edit")//修改
                {
                    if (CA.Exists_Purview(session, "10"))
                    {
                        NoPurview();
                        return;
                    }
                }
                if (q("Action") == "Del")//删除
                {
                    if (CA.Exists_Purview(session, "11"))
                    {
                        NoPurview();
                        return;
                    }
                }
                if (q("Action") == "status")
                {
                    if (q("sure") == "1")
                        BrivaNor.BLL.Person.Resumes.ChangeStatus(Convert.ToInt32(q("id")), BrivaNor.Model.Person.Resume.Enums.ResumeStatus.Handled);
                    else 
                        BrivaNor.BLL.Person.Resumes.ChangeStatus(Convert.ToInt32(q("id")), BrivaNor.Model.Person.Resume.Enums.ResumeStatus.NoHandling);
                   JsWindows("审核完成。", Session["url"].ToString());

                }
                if (q("Action") == "Edit")
                {
                    Manage.Visible = false;
                    int editId;
                    int.TryParse(q("id"), out editId);
                    SqlDataReader dr = MyDataReader("select * from WillJob where id =" + editId + "");
                    if (dr.Read())
                    {
                        this.DropDownList2.Items.Add(new ListItem("请选择", "-1"));
                        MyListDDLTree(0, "FromTree", DropDownList2);
                        DropDownList3.Items.Add(new ListItem("请选择", "-1"));
                        MyListDDLTree(0, "JobTree", DropDownList3);
                        if (!IsPostBack)
                        {                          
                            DropDownList1.SelectedValue = dr["Jobtype"].ToString();
                            DropDownList2.SelectedValue = dr["JobFrom"].ToString();
                            DropDownList3.SelectedValue = dr["JobPost"].ToString();
                            DropDownList4.SelectedValue = dr["JobMoney"].ToString();
                            
                            TextBox1.Text = dr["JobAsk"].ToString();
                            TextBox2.Text = dr["Jobelcet"].ToString();
                        }
                    }
                    dr.Close();
                    dr.Dispose();
                    Add.Visible = true;
                }
                else
                {
                    if (q("Action") == "Del")
                    {
                        BrivaNor.BLL.Person.Resumes.Delete(Convert.ToInt32(q("id")));
                        Response.Redirect(Session["url"].ToString());
                    }

                    if (Pruview != "-1")
                    {
                        c_sql = " and r.WorkCityID in (" + SafeIdList(Pruview) + ")";
                    }
                    Int32 pageSize = 30, pageLine = Convert.ToInt32(Request.QueryString["Page"]), rowCount, PageCount;
                    string Condition = q("type");
                    switch (Condition)
                    {
                        case "1":
                            Condition = "r.status=" + BrivaNor.Model.Person.Resume.Enums.ResumeStatus.Handling.GetHashCode() + "";
                            break;
                        case "2":
                            Condition = "r.status=" + BrivaNor.Model.Person.Resume.Enums.ResumeStatus.Handled.GetHashCode() + "";
                            break;
                        default:
                            Condition = "r.status is not null";
                            break;
                    }
                    switch (q("sex"))
                    {
                        case "":
                            break;
                        case "b":
                            Condition += " and p.sex='男'";
                            break;
                        case "g":
                            Condition += " and p.sex='女'";
                            break;
                        default:
                            Condition = Condition ?? "";
                            break;
                    }

                    RP1.DataSource = Paginator.MyExecutePage("r.*,isnull(p.sex,'') as Sex,isnull(p.realname,'') as realname",
                        "WillJob r left join Person_Basemeans p on p.pname=r.pname"
                        , Condition + c_sql, "r.id", "r.id desc", pageLine, pageSize, out rowCount, out PageCount).DefaultView;
                    RP1.DataBind();
                    paging.InnerHtml = Paginator.wzPagination(pageLine, PageCount, rowCount);
                    Session["url"] = Request.Url.ToString();
                }
            }
        }
        /// <summary>
        /// 审核状态
        /// </summary>
        /// <returns></returns>
        public string statusBind()
        {
            return BrivaNor.BLL.CommonFunction.Data.EnumHelper.GetEnumDescription((BrivaNor.Model.Person.Resume.Enums.ResumeStatus)Convert.ToInt32(Eval("status")));
        }
        public string JobTypeBind()
        {
            return BrivaNor.BLL.CommonFunction.Data.EnumHelper.GetEnumDescription((BrivaNor.Model.Dictionary.Enums.JobType)Convert.ToInt32(Eval("jobtype")));
        }

        /// <summary>
        /// 只保留整数编号，以逗号连接
        /// </summary>
        private static string SafeIdList(string ids)
        {
            if (ids == null)
                return ids;
            List<string> list = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int value;
                if (int.TryParse(part.Trim(), out value))
                    list.Add(value.ToString());
            }
            return string.Join(",", list.ToArray());
        }

        #region 修改个人简历表信息方法
        protected void Button1_Click(object sender, EventArgs e)
        {
            int id;
            int.TryParse(q("id"), out id);
                String DropDownList1Value = DropDownList1.SelectedItem.Value;
                String DropDownList2Value = DropDownList2.SelectedItem.Value;

                String TextBox1Value = MyFormatstr(TextBox1.Text);
                String TextBox2Value = MyFormatstr(TextBox2.Text);

                String sql = "update WillJob set Jobtype='" + DropDownList1Value + "',JobFrom='" + DropDownList2Value + "',JobPost='" + DropDownList3.SelectedItem.Value + "',JobMoney='" + DropDownList4.SelectedItem.Value + "',JobAsk='" + TextBox1Value + "',Jobelcet='" + TextBox2Value + "' where id='" + id + "'";
                MysqlExecute(sql);
                JsWindows("修改成功",Session["url"].ToString());

            
        }


        #endregion

        protected void searchButton_Click(object sender, EventArgs e)
        {
            Response.Redirect("ResumeSearch.aspx?search=" + searchText.Text);
        }

        #region 审核简历状态，删除简历等
        protected void ungent_Yes_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "10"))
                NoPurview();
            else
            {
                MysqlExecute("update WillJob set status=" + BrivaNor.Model.Person.Resume.Enums.ResumeStatus.Handled.GetHashCode() + " where id in (" + SafeIdList(s_check) + ")");
                JsWindows("操作成功", Session["url"].ToString());
            }

        }

        protected void ungent_No_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "10"))
                NoPurview();
            else
            {
                MysqlExecute("update WillJob set status=" + BrivaNor.Model.Person.Resume.Enums.ResumeStatus.NoHandling.GetHashCode() + " where id in (" + SafeIdList(s_check) + ")");
                JsWindows("操作成功",Session["url"].ToString());
            }
            
        }

        protected void del_button_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "11"))
                NoPurview();
            else
            {
                MysqlExecute("delete from WillJob where id in (" + SafeIdList(s_check) + ")");
                JsWindows("操作成功", Session["url"].ToString());
            }
            
        }
        #endregion
    }
}
