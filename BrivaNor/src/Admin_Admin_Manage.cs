/*
 * Manages the rows of the Admin_Login table: it lists them, adds them, edits them and deletes
 * them, as chosen by the query string's Action and id values. Page_Load reads the signed-in name
 * from the AdminUser cookie on every request and binds the list. On first load only, it then
 * switches to the add, edit or delete view. The two button handlers run on postback and repeat the
 * permission checks, and every CA.Exists_Purview call that returns true is handled as a denial. A
 * stored Purview value is the chosen region id, a comma, then the values of the checked boxes in
 * Panel1.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

namespace BrivaNor
{
	/// <summary>
	/// Base class Class1 supplies the helpers used here: AdminLogin, q, MyDataSet, MyDataReader,
	/// MysqlExecute, MyListDDLTree, JsWindows and NoPurview.
	/// </summary>
	public class Admin_Admin_Manage : ClassLibrary1.Class1
	{
		
		/// <summary>
		/// Login name of the current admin. Page_Load sets it before the click handlers run, so
		/// Button1_Click and Button2_Click can use it in their permission checks and WHERE clauses.
		/// </summary>
		private string session;

		

		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Panel addP;
		protected System.Web.UI.WebControls.TextBox AddID;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox AddPWD;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox AddPwd2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.TextBox AddName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.TextBox AddQQ;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.TextBox AddEMail;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.DropDownList DDL1;
		protected System.Web.UI.WebControls.Panel editP;
		protected System.Web.UI.WebControls.TextBox EditID;
		protected System.Web.UI.WebControls.TextBox OldEditPwd;
		protected System.Web.UI.WebControls.Label EditLabel1;
		protected System.Web.UI.WebControls.TextBox EditPWD;
		protected System.Web.UI.WebControls.TextBox EditPwd2;
		protected System.Web.UI.WebControls.CompareValidator EditCV1;
		protected System.Web.UI.WebControls.TextBox EditQQ;
		protected System.Web.UI.WebControls.TextBox EditEmail;
		protected System.Web.UI.WebControls.DropDownList EditDDL1;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox article1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox article2;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox article3;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox article4;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox article5;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox article6;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox article7;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox article8;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox article9;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox article10;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox article11;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox article12;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox coll1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox coll2;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox coll3;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox coll4;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox person1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox person2;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox person3;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox person4;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox school1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox school2;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox school3;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox company1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox company2;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox company3;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox company4;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox company5;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox company6;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox company7;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox company8;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox company9;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox company10;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox zh1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox zh2;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox zh3;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox zh4;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox admin1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox admin2;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox admin3;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox admin4;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox ad1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox ad2;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox ad3;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox ad4;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox friend1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox friend2;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox friend3;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox system1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox system2;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox system3;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox system4;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox system5;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox system6;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox sjk1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox sjk2;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Template1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Template2;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Template3;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Template4;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox InterBank1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox InterBank2;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox SiteMap1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox SiteMap2;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox ChildHost1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox ChildHost2;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox ChildHost3;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Video1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Video2;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Video3;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Panel manageP;
		protected System.Web.UI.WebControls.Repeater RP1;

		
		//通行证
		private BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
		
		
		protected void Page_Load(object sender, EventArgs e)
		{
			
			AdminLogin();

			// Runs after AdminLogin and expects the AdminUser cookie to carry a name value;
			// without the cookie, the indexer returns null and this line throws.
			session = Request.Cookies["AdminUser"].Values["name"];

			// The Action switch runs only on the first request, so postbacks keep their panel
			// state and the button handlers must recheck permissions themselves.
			if (!IsPostBack)
			{
				ManageVoid();
				// The "-1" entry is added before the tree so it stays first; MyListDDLTree then
				// appends the FromTree entries starting from parent 0.
				DDL1.Items.Add(new ListItem("所有地区", "-1"));
					MyListDDLTree(0, "FromTree", DDL1);


					// Any other Action value, or none, leaves the list view that ManageVoid has
					// just set up.
					switch (q("Action"))
				{
					case "Add":
						// A true result for code 18 sends the user to NoPurview; otherwise the add
						// panel and the permission checkboxes are shown and the edit button is
						// hidden.
						if (CA.Exists_Purview(session, "18"))
						{ NoPurview(); return; }
						addP.Visible = true;
						Panel1.Visible=true;
						manageP.Visible = false;
						editP.Visible = false;
						Button2.Visible = false;
						break;
					case "Edit":
						if (CA.Exists_Purview(session, "19"))
						{ NoPurview(); return; }
						else
						{
							// The add button is hidden so the shared Panel1 checkboxes can only be
							// saved through Button2_Click.
							Button1.Visible = false;
							Panel1.Visible = true;
							EditVoid();
						}
						break;
					case "Del":
						if (CA.Exists_Purview(session, "20"))
						{ NoPurview(); return; }
						// Deletion happens on a plain GET with the id from the query string;
						// ManageVoid is called again afterwards so the repeater no longer shows
						// the deleted row.
						DelVoid();
						break;
				}
			}
		}

		//管理页面显示
		protected void ManageVoid()
		{
			addP.Visible = false;
			manageP.Visible = true;
			editP.Visible = false;

			// When Exists_Purview is true for code 17, the repeater binds only the admin's own
			// row; otherwise it binds every row.
			if (CA.Exists_Purview(session, "17"))
			{
				RP1.DataSource = MyDataSet("select id,LoginName,ManName,LoginQQ,Purview,loginfrom from Admin_Login where LoginName='" + SafeText(session) + "'", "tb").Tables[0].DefaultView;
				RP1.DataBind();
			}
			else
			{
				RP1.DataSource = MyDataSet("select id,LoginName,ManName,LoginQQ,Purview,loginfrom from Admin_Login", "tb").Tables[0].DefaultView;
				RP1.DataBind();
			}
		}
		public string  sf()
		{
			// Eval only works while RP1 is data binding, so this method can only be called from
			// the repeater template. The check is a substring test, so "5,17,18,19,20" reads as
			// 超级管理员 while "5,17,18,20" does not.
			string s = this.Eval("Purview").ToString();
			if (s.Contains("17,18,19,20"))
			{
				return "超级管理员";
			}
			else
			{
				return "普通管理员";
			}
		}

		//修改页面处理
		protected void EditVoid()
		{
			addP.Visible = false;
			manageP.Visible = false;
			editP.Visible = true;

			EditDDL1.Items.Add(new ListItem("所有地区", "-1"));
				MyListDDLTree(0, "FromTree", EditDDL1);

				string id = SafeId(q("id"));
			// Ticks each Panel1 checkbox whose Value equals one of the stored codes, so the form
			// opens with the admin's current permissions.
			string[] sr = CA.getCheckBox(id).Split(',');
			foreach (Control control in Panel1.Controls)
				if (control is HtmlInputCheckBox)
					for (int i = 0; i < sr.Length; i++)
						if (sr[i] == ((HtmlInputCheckBox)control).Value)
						{
							((HtmlInputCheckBox)control).Checked = true;
							break;
						}

			// Expects the id to match a row; an id of 0 from SafeId, or a missing row, makes
			// Rows[0] throw.
			DataRow DR = MyDataSet("select LoginName,loginfrom,loginqq,purview,email from Admin_Login where id=" + id, "tb").Tables[0].Rows[0];
			EditID.Text = DR["LoginName"].ToString();
			EditEmail.Text = DR["email"].ToString();
			EditQQ.Text = DR["loginQQ"].ToString();
			// Takes the text before the first comma as the region id, e.g. "5,17,18" selects "5".
			// The stored value must contain a comma, and one written by this page always does,
			// even with no boxes ticked ("5,").
			EditDDL1.SelectedValue = DR["purview"].ToString().Substring(0, DR["purview"].ToString().IndexOf(','));
		}

		//删除处理
		protected void DelVoid()
		{
			string id = SafeId(q("id"));
			MysqlExecute("delete from Admin_Login where id=" + id);
			ManageVoid();
		}

		//增加操作
		protected void Button1_Click(object sender, EventArgs e)
		{
			// Rechecks code 18 because a postback skips the switch in Page_Load.
			if (CA.Exists_Purview(session, "18")) { NoPurview(); return; }
			string adminid = SafeText(AddID.Text);
			string passwd, manname, qqnum, email, purview;
			// The MD5 hex digest is stored in LoginPwd. The Edit handler later compares it with a
			// fresh hash of the old password.
			string strPass = FormsAuthentication.HashPasswordForStoringInConfigFile(AddPWD.Text, "MD5");
			passwd = strPass.Replace("-", "");
			manname = SafeText(AddName.Text);
			qqnum = SafeText(AddQQ.Text);
			email = SafeText(AddEMail.Text);
			string ww = DDL1.SelectedValue;
			// Region id first, then the ticked codes, e.g. region 3 with boxes 17 and 18 gives
			// "3,17,18".
			purview = SafeText(ww + "," + setCheckBox());

			string logfrom = SafeText(DDL1.SelectedItem.Text.Trim());
			// The validators enforce required fields, a matching password confirmation and the
			// e-mail pattern; nothing is inserted unless they all pass.
			if (this.Page.IsValid)
			{
				SqlDataReader DR = MyDataReader("select * from Admin_Login where LoginName='" + adminid + "'");
				if (DR.Read())
				{
					Label1.Text = "已经有此管理者，请勿重复添加。";
					DR.Close();
					DR.Dispose();
				}
				else
				{
					DR.Close();
					DR.Dispose();

					// A row whose pid equals the chosen region means that region has children, so
					// only leaf regions are accepted for a new admin.
					SqlDataReader dd = MyDataReader("select pid from FromTree where pid="+SafeId(ww));
					if (dd.Read())
					{
						Label1.Text = "您选择的目录下还有子目录，请选择管理员所属的子目录。";
					}
					else
					{
						string sqlstr = "insert into Admin_Login (LoginName,LoginPwd,ManName,LoginQQ,Purview,loginfrom,email) values ('" + adminid + "','" + passwd + "','" + manname + "','" + qqnum + "','" + purview + "','" + logfrom + "','" + email + "')";
						MysqlExecute(sqlstr);
						JsWindows("添加成功！", "admin_manage.aspx");
					}
					dd.Close();
					dd.Dispose();
				}
			}
		}

		//修改操作
		protected void Button2_Click(object sender, EventArgs e)
		{
			string id = SafeId(q("id"));
			if (this.Page.IsValid)
			{
				string strPass = FormsAuthentication.HashPasswordForStoringInConfigFile(EditPWD.Text, "MD5");
				string ww = EditDDL1.SelectedValue;

				string logfrom = SafeText(EditDDL1.SelectedItem.Text.Trim());
				string qqnum = SafeText(EditQQ.Text.Trim());
				string email = SafeText(EditEmail.Text);

				string purview = SafeText(ww + "," + setCheckBox());

				// This branch updates only the row of the signed-in admin, found by login name,
				// and never writes Purview. The branch below writes by query-string id and
				// includes Purview; any other combination of codes ends in NoPurview.
				if (!CA.Exists_Purview(session, "19")&&CA.Exists_Purview(session,"17,18"))
				{
					// An empty confirmation box means the password is left unchanged and only the
					// QQ, region and e-mail fields are written.
					if (EditPwd2.Text == "")
					{
						MysqlExecute("update Admin_Login set loginQQ='" + qqnum + "',loginfrom='" + logfrom + "',email='" + email + "' where loginname='" + SafeText(session) + "'");
						JsWindows("修改登陆者资料成功！", "admin_manage.aspx");
					}
					else
					{
						DataRow dr = MyDataSet("select [LoginPwd],[Purview],[loginfrom] from Admin_Login where loginname='" + SafeText(session) + "'", "tb").Tables[0].Rows[0];

						//验证输入前的密码是否正确
						string OldPass = FormsAuthentication.HashPasswordForStoringInConfigFile(OldEditPwd.Text, "MD5");
						// The new password is saved only when the hash of the typed old password
						// equals the stored LoginPwd.
						if (OldPass != dr[0].ToString())
						{
							EditLabel1.Text = "原始密码不正确";
							return;
						}
						else
						{
							MysqlExecute("update Admin_Login set loginQQ='" + qqnum + "',LoginPwd='" + strPass + "',loginfrom='" + logfrom + "',email='" + email + "' where loginname='" + SafeText(session) + "'");
							JsWindows("修改登陆者成功！", "admin_manage.aspx");
						}
					}
				}
				else if (!CA.Exists_Purview(session, "17,18,19,20"))
				{
					if (EditPwd2.Text == "")
					{
						MysqlExecute("update Admin_Login set loginQQ='" + qqnum + "',Purview='" + purview + "',loginfrom='" + logfrom + "',email='" + email + "' where id=" + id);
						JsWindows("修改成功！", "admin_manage.aspx");
					}
					else
					{
						// Here the old password is checked against the row being edited, which is
						// chosen by id, not against the signed-in admin's own row.
						DataRow dr = MyDataSet("select [LoginPwd],[Purview],[loginfrom] from Admin_Login where id=" + id, "tb").Tables[0].Rows[0];

						//验证输入前的密码是否正确
						string OldPass = FormsAuthentication.HashPasswordForStoringInConfigFile(OldEditPwd.Text, "MD5");
						if (OldPass != dr[0].ToString())
						{
							EditLabel1.Text = "原始密码不正确";
							return;
						}
						else
						{
							MysqlExecute("update Admin_Login set loginQQ='" + qqnum + "',LoginPwd='" + strPass + "',Purview='" + purview + "',loginfrom='" + logfrom + "',email='" + email + "' where id=" + id);
							JsWindows("修改成功！", "admin_manage.aspx");
						}
					}
				}
				else
				{
					NoPurview();
				}
			}
		}

		//选中处理
		protected string setCheckBox()
		{
			string returnstr = null;
			// Only direct children of Panel1 are scanned, so a checkbox nested inside another
			// server control is skipped.
			foreach (Control control in Panel1.Controls)
				if (control is HtmlInputCheckBox)
					if (((HtmlInputCheckBox)control).Checked == true)
						returnstr = returnstr + ((HtmlInputCheckBox)control).Value + ",";
			// Strips the trailing comma, e.g. "17,18," becomes "17,18"; with nothing ticked the
			// result is an empty string, not null.
			if (returnstr != null)
				return returnstr.Substring(0, returnstr.Length - 1);
			else
				return "";
		}

		private static string SafeText(string value)
		{
			// Doubles each single quote so the value stays inside a quoted SQL literal, e.g.
			// O'Neil becomes O''Neil; null passes through unchanged.
			return value == null ? null : value.Replace("'", "''");
		}

		private static string SafeId(string value)
		{
			int number;
			// Returns the integer in canonical form, e.g. "007" gives "7". Empty, null or
			// non-numeric input such as "12abc" gives "0", which matches no row in the id-based
			// queries.
			return int.TryParse(value, out number) ? number.ToString() : "0";
		}
	}
}
