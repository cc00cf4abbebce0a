/*
 * Manages the admin accounts stored in the Admin_Login table: it lists them, adds them, edits them
 * and deletes them, with numeric purview codes gating each action. Page_Load runs the login check
 * and reads the current login name from the AdminUser cookie into session. On first load it fills
 * the list and the region dropdown, then dispatches on the Action value to the add, edit or delete
 * view. Button1_Click and Button2_Click write new or changed rows. Both build the Purview column
 * as the selected region value, a comma, and the checked Panel1 boxes as joined by setCheckBox.
 * SQL is built by string concatenation, with user text passed through Sql and ids through SqlId.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Data;
using System.Data.SqlClient;

namespace BrivaNor
{
    public partial class Admin_Admin_Manage : BrivaNor.Class1
    {
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        /// <summary>
        /// Login name of the current admin, set from the cookie on every request and used both in
        /// the purview checks and in WHERE clauses that limit edits to the admin's own row.
        /// </summary>
        string session;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The login check runs before the cookie is read, so the cookie lookup below only
            // happens after that check.
            AdminLogin();
            session = Request.Cookies["AdminUser"].Values["name"];
            if (!IsPostBack)
            {
                ManageVoid();
                // The "-1" entry goes in first so it stays at the top, above the region tree added
                // next.
                DDL1.Items.Add(new ListItem("所有地区", "-1"));
                MyListDDLTree(0, "FromTree", DDL1); //添加下拉框列表
                string Action = q("Action");//接收URL参数
                if (Action != null)
                {
                    switch (Action)
                    {
                        case "Add": //添加管理员
                            // When this check for code 18 returns true, the page shows NoPurview
                            // and stops. Edit and Del follow the same pattern with codes 19 and
                            // 20.
                            if (CA.Exists_Purview(session, "18"))
                            {
                                NoPurview();
                                return;
                            }
                            addP.Visible = true;
                            Panel1.Visible = true;
                            manageP.Visible = false;
                            editP.Visible = false;
                            // Only the add button stays visible here. The Edit case hides Button1
                            // instead, so each view submits to one handler.
                            Button2.Visible = false; break;
                        case "Edit":
                             if (CA.Exists_Purview(session, "19"))
                            {
                                NoPurview();
                                return;
                            }
                            Button1.Visible = false;
                            Panel1.Visible = true;
                            EditVoid(); break;
                        case "Del":
                             if (CA.Exists_Purview(session, "20"))
                            {
                                NoPurview();
                                return;
                            }
                            // DelVoid deletes the row and then rebuilds the list.
                            DelVoid(); break;
                    }
                }
            }
        }

        //转义SQL字符串中的单引号
        private static string Sql(string value)
        {
            // Doubles each single quote so the value stays inside its quoted SQL literal, so
            // O'Neil becomes O''Neil. A null value stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        //SQL中的数字编号
        private static string SqlId(string value)
        {
            int n;
            // Any value that does not parse as an int becomes "0", so "12" stays "12" while "abc"
            // and null give "0". The value "-1" parses and stays "-1".
            return int.TryParse(value, out n) ? n.ToString() : "0";
        }

        //******** 管理员显示 *************
        protected void ManageVoid()
        {
            addP.Visible = false; manageP.Visible = true; editP.Visible = false;
            // When the check for code 17 returns true, the list holds only the current admin's own
            // row. Otherwise it holds every admin.
            if (CA.Exists_Purview(session, "17"))
            {
                DataSet ds = MyDataSet("select id,LoginName,ManName,LoginQQ,Purview,loginfrom from Admin_Login where LoginName='" + Sql(session) + "'", "tb");
                RP1.DataSource = ds.Tables[0].DefaultView;
                RP1.DataBind();
            }
            else
            {
                DataSet ds = MyDataSet("select id,LoginName,ManName,LoginQQ,Purview,loginfrom from Admin_Login", "tb");
                RP1.DataSource = ds.Tables[0].DefaultView;
                RP1.DataBind();
            }
        }
        //标题
        public string sf()
        {
            // This is a substring test on the stored purview, so "3,17,18,19,20" shows as a super
            // admin, while "3,17,19,20" shows as an ordinary one.
            if ((Eval("Purview")).ToString().Contains("17,18,19,20"))
            {
                return "超级管理员";
            }
                return "普通管理员";
        }
        //******** 修改管理员 *************
        protected void EditVoid()
        {
            addP.Visible = false; manageP.Visible = false; editP.Visible = true;
            EditDDL1.Items.Add(new ListItem("所有地区", "-1"));
            MyListDDLTree(0, "FromTree", EditDDL1); //添加下拉框列表
            string id = q("id");
            // The returned comma list is split, and each checkbox in Panel1 whose Value matches a
            // piece is pre-checked. For example, the list "17,19" checks only the boxes with
            // values 17 and 19.
            string[] pu = CA.getCheckBox(id).Split(',');
            foreach (Control c in Panel1.Controls)
            {
                if (c is HtmlInputCheckBox)
                {
                    for (int i = 0; i < pu.Length; i++)
                    {
                        if (pu[i] == ((HtmlInputCheckBox)c).Value)
                        {
                            ((HtmlInputCheckBox)c).Checked = true;
                            break;
                        }
                    }
                }
            }
            //管理员信息读取
            DataRow dr = MyDataSet("select LoginName,loginfrom,loginqq,purview,email from Admin_Login where id=" + SqlId(id), "tb").Tables[0].Rows[0];
            EditID.Text = dr["LoginName"].ToString();//显示指定id资料
            EditEmail.Text = dr["email"].ToString();
            EditQQ.Text = dr["loginQQ"].ToString();
            // Purview is stored as region value, comma, then codes, so "5,17,19" selects region
            // "5". Rows written by this page always contain that comma, even when no box is
            // checked, as in "5,".
            EditDDL1.SelectedValue = dr["purview"].ToString().Substring(0, dr["purview"].ToString().IndexOf(','));
        }
        //******** 删除管理员 *************
        protected void DelVoid()
        {
            string id = q("id");
            MysqlExecute("delete from Admin_Login where id=" + SqlId(id));
            ManageVoid();
        }
        //******** 添加管理员 *************
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "18"))
            {
                NoPurview();
                return;
            }
            string id = AddID.Text;
            string pwd = md5(md5(AddPWD.Text)).Replace("-", "");
            string name = AddName.Text;
            string qq = AddQQ.Text;
            string email = AddEMail.Text;
            string purview;
            string ddl1 = DDL1.SelectedValue;
            purview = ddl1 + "," + setCheckBox();
            string zw = DDL1.SelectedItem.Text.Trim();
            if (Page.IsValid)
            {
                SqlDataReader dr = MyDataReader("select * from Admin_Login where LoginName='" + Sql(id) + "'");
                // A row that already has the same login name blocks the insert and shows a message
                // instead.
                if (dr.Read())
                {
                    Label1.Text = "已经有此管理者，请勿重复添加。";
                    dr.Close();
                    dr.Dispose();
                }
                else
                {
                    dr.Close();
                    dr.Dispose();
                    // If any FromTree row has the selected value as its pid, the region still has
                    // children and is rejected, so only leaf regions can be assigned.
                    SqlDataReader dchk = MyDataReader("select pid from FromTree where pid=" + SqlId(ddl1));
                    if (dchk.Read())
                    {
                        Label1.Text = "您选择的目录下还有子目录，请选择管理员所属的子目录。";
                    }
                    else
                    {
                        // The password goes in as the double md5 result with dashes removed, and
                        // the region's display text is stored in loginfrom.
                        string addsql = "insert into Admin_Login (LoginName,LoginPwd,ManName,LoginQQ,Purview,loginfrom,email) values ('" + Sql(id) + "','" + pwd + "','" + Sql(name) + "','" + Sql(qq) + "','" + Sql(purview) + "','" + Sql(zw) + "','" + Sql(email) + "')";
                        MysqlExecute(addsql);
                        JsWindows("添加成功！", "admin_manage.aspx");
                    }
                    dchk.Close();
                    dchk.Dispose();
                }
            }
        }
        //******** 修改管理员 *************
        protected void Button2_Click(object sender, EventArgs e)
        {
            string id = q("id");
            if (Page.IsValid)
            {
                string EditPWD1 = md5(md5(EditPWD.Text));
                string EditDDL2 = EditDDL1.SelectedValue;
                string zw = EditDDL1.SelectedItem.Text.Trim();
                string qq = EditQQ.Text.Trim();
                string email = EditEmail.Text;
                string EditPur = EditDDL2 + "," + setCheckBox();
                //当登陆者不是超级管理员且与操作管理员姓名一样时
                if (!CA.Exists_Purview(session, "19") && CA.Exists_Purview(session, "17,18"))
                {
                    // An empty EditPwd2 means the password is kept, and only QQ, region text and
                    // email are written.
                    if (EditPwd2.Text == "") //不修改密码时
                    {
                        MysqlExecute("update Admin_Login set loginQQ='" + Sql(qq) + "',loginfrom='" + Sql(zw) + "',email='" + Sql(email) + "' where loginname='" + Sql(session) + "'");
                        JsWindows("修改登陆者资料成功！", "admin_manage.aspx");
                    }
                    else
                    {
                        DataRow dr = MyDataSet("select [LoginPwd],[Purview],[loginfrom] from Admin_Login where loginname='" + Sql(session) + "'", "tb").Tables[0].Rows[0];
                        // The old password must give the same double md5 value as the stored
                        // LoginPwd. On a mismatch the message is shown and nothing is updated.
                        if (md5(md5(OldEditPwd.Text)) != dr[0].ToString())
                        {
                            EditLabel1.Text = "原始密码不正确";
                        }
                        else
                        {
                            MysqlExecute("update Admin_Login set loginQQ='" + Sql(qq) + "',LoginPwd='" + EditPWD1 + "',loginfrom='" + Sql(zw) + "',email='" + Sql(email) + "' where loginname='" + Sql(session) + "'");
                            JsWindows("修改登陆者成功！", "admin_manage.aspx");
                        }
                    }
                        
                }
                else if (!CA.Exists_Purview(session,"17,18,19,20"))//当登陆者是超级管理员时
                {
                    if (EditPwd2.Text == "") //不修改密码时
                    {
                        MysqlExecute("update Admin_Login set loginQQ='" + Sql(qq) + "',Purview='" + Sql(EditPur) + "',loginfrom='" + Sql(zw) + "',email='" + Sql(email) + "' where id=" + SqlId(id));
                        JsWindows("修改成功！", "admin_manage.aspx");
                    }
                    else
                    {
                        DataRow dr = MyDataSet("select [LoginPwd],[Purview],[loginfrom] from Admin_Login where id=" + SqlId(id), "tb").Tables[0].Rows[0];
                        if (md5(md5(OldEditPwd.Text)) != dr[0].ToString())
                        {
                            EditLabel1.Text = "原始密码不正确";
                        }
                        else
                        {
                            MysqlExecute("update Admin_Login set loginQQ='" + Sql(qq) + "',LoginPwd='" + EditPWD1 + "',Purview='" + Sql(EditPur) + "',loginfrom='" + Sql(zw) + "',email='" + Sql(email) + "' where id=" + SqlId(id));
                            JsWindows("修改成功！", "admin_manage.aspx");
                        }
                    }
                }
                else
                {
                    // Any session that matches neither branch gets NoPurview, and no update runs.
                    NoPurview();
                }
                
            }
        }

        //设置选择的CheckBox
        protected string setCheckBox()
        {
            // Starts as null so that an empty selection can be told apart at the end.
            String Ystr = null;
            foreach (Control c in Panel1.Controls)
            {
                if (c is HtmlInputCheckBox && ((HtmlInputCheckBox)c).Checked == true)
                {
                    Ystr = Ystr + ((HtmlInputCheckBox)c).Value + ",";
                }
            }
            if (Ystr != null)
            {
                // Drops the trailing comma, so checked values 17 and 19 give "17,19". With none
                // checked the method returns "", and the caller's purview becomes something like
                // "5,".
                return Ystr.Substring(0, (Ystr.Length - 1));
            }
            return "";
        }
    }
}
