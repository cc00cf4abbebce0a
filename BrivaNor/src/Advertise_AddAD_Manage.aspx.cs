/*
 * Lists Advertisement rows 30 per page, either all of them or one zone's, and handles deleting one
 * ad, toggling its pass flag and bulk deleting for an admin. Page_Load first counts the rows and
 * clamps the requested page. It then builds a "top N ... id not in (top M ...)" query and sets the
 * four navigation links, and only after that checks the login and purview codes before acting on
 * the Action query value. Button1_Click runs after Page_Load and reads the session field that
 * Page_Load fills from the AdminUser cookie.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Data.SqlClient;

namespace BrivaNor
{
	/// <summary>
	/// Advertise_AddAD_Manage 的摘要说明。
	/// </summary>
	public class Admin_Advertise_AddAD_Manage : BrivaNor.Class1
	{
		/// <summary>
		/// Purview checker: whenever Exists_Purview returns true for a code, the handler calls
		/// NoPurview and returns.
		/// </summary>
		BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
		/// <summary>
		/// Admin name from the AdminUser cookie, set in Page_Load and read again in Button1_Click.
		/// </summary>
		string session;

		protected System.Web.UI.HtmlControls.HtmlForm myform;
		protected System.Web.UI.WebControls.Repeater RP1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label LbRecord;
		protected System.Web.UI.WebControls.Label CurrentPage;
		protected System.Web.UI.WebControls.Label TotalPage;
		protected System.Web.UI.WebControls.Label LbPageRecord;
		protected System.Web.UI.WebControls.HyperLink Linkhead;
		protected System.Web.UI.WebControls.HyperLink LinkPrev;
		protected System.Web.UI.WebControls.HyperLink LinkNext;
		protected System.Web.UI.WebControls.HyperLink LinkFoot;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			/*PageSize,CurrentPageIndex,PageCount RecordCount：每页的记录,
				当前页面索引 总页面数 总记录数*/
			DataSet ds = new DataSet ();
			int PageSize=30;//每页记录数.
			int PageCount,RecordCount;
			// A missing ToPage gives 0 here, while a non-numeric one makes Convert.ToInt32 throw.
			int CurrentPageIndex= Convert.ToInt32 (Request.QueryString["ToPage"]);
			string strWhere,SQLstring;
			//准备搜索参数
			string ZoneID=SafeId(q("ZoneID"));
			// ZoneID has already been reduced to integer text by SafeId, so an unparsable value
			// filters on zone '0'.
			if (q("Action")=="ADList") strWhere="where ZoneID='"+ZoneID+"'"; else strWhere="";
			string strSQL = "select count(id) from  Advertisement "+strWhere;
			SqlConnection objConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["0745Job"].ToString());
			SqlCommand objCommand = new SqlCommand(strSQL,objConnection);
			objConnection.Open ();
			try
			{
				RecordCount = Convert.ToInt32 (objCommand.ExecuteScalar ());
			}
			finally
			{
				objConnection.Close ();
			}
			//总数
			if ((RecordCount%PageSize)!=0) PageCount = RecordCount / PageSize+1; else PageCount = RecordCount / PageSize;
			// PageCount above is a ceiling: 65 rows give 65/30+1 = 3 pages, and 60 rows give
			// exactly 2. Convert.ToInt32(null) is 0, so a missing ToPage becomes page 1.
			if(CurrentPageIndex == Convert.ToInt32 (null))CurrentPageIndex = 1;
			// With no rows PageCount is 0, so the index drops to 0 here. The first-page query
			// still runs, and the labels show page 0 of 0.
			if(CurrentPageIndex > PageCount)CurrentPageIndex = PageCount;
			//准备搜索参数结束
			//准备搜索语句
			if(CurrentPageIndex <= 1)
				SQLstring = "select top " + PageSize.ToString () + " * from Advertisement "+strWhere+" order by id desc";
			else
				SQLstring = "select top " + PageSize.ToString () + " * from Advertisement "+(strWhere==""?"where":strWhere+" and")+" id not in (select top " + (PageSize * (CurrentPageIndex - 1)).ToString () + " id from Advertisement "+strWhere+" order by id desc) order by id desc";
			//以下是分页代码。
			string PageQuery = q("Action")=="ADList" ? "&Action=ADList&ZoneID="+ZoneID : "";
			// The query above skips the newest PageSize*(page-1) ids. Page 3 excludes the top 60
			// ids by id desc and takes the next 30, with the zone filter applied to both the inner
			// and the outer select. PageQuery is appended to each link so the zone filter survives
			// paging.
			if(CurrentPageIndex <= 1){
				LinkPrev.Enabled = false;
				Linkhead.Enabled = false;
				CurrentPage.Text = "1";
			}
			else{
				LinkPrev.Enabled = true;
				LinkPrev.NavigateUrl = "?ToPage=" + (CurrentPageIndex - 1).ToString () + PageQuery;
				Linkhead.Enabled = true;
				Linkhead.NavigateUrl = "?ToPage=1" + PageQuery;
			}
			if(CurrentPageIndex >= PageCount){
				LinkFoot.Enabled = false;
				LinkNext.Enabled = false;
				CurrentPage.Text = PageCount.ToString ();
			}
			else{
				LinkFoot.Enabled = true;
				LinkFoot.NavigateUrl = "?ToPage="+PageCount.ToString () + PageQuery;
				LinkNext.Enabled = true;
				LinkNext.NavigateUrl ="?ToPage=" + (CurrentPageIndex + 1).ToString () + PageQuery;
			}
			TotalPage.Text = Convert.ToString (PageCount);
			CurrentPage.Text = Convert.ToString (CurrentPageIndex);
			LbRecord.Text = RecordCount.ToString();
			LbPageRecord.Text=PageSize.ToString ();
			// Fill opens the closed connection itself and closes it again, reusing the count
			// query's connection.
			SqlDataAdapter objadpter = new SqlDataAdapter (SQLstring,objConnection);
			objadpter.Fill (ds,"ShowPage");
			// Binding only on the first request keeps the posted checkbox states in RP1 for
			// Button1_Click.
			if (! this.IsPostBack){
				RP1.DataSource=ds.Tables["ShowPage"].DefaultView;
				RP1.DataBind();
			}
			//以下是分页代码结束。
			//搜索完毕。
			AdminLogin();
			// Login and purview checks run after the list query, so the page data is already
			// fetched when they reject a user.
			session=Request.Cookies["AdminUser"].Values["name"];
			//搞权限代码
			if (CA.Exists_Purview(session,"21"))
			{
				NoPurview();
				return;
			}
			//动作代码
			string Action=q("Action");
			// A non-numeric ADID becomes "0".
			string ADID=SafeId(q("ADID"));
			
			//开始删除
			if (Action=="DelAD")
			{
			//搞权限代码
			if (CA.Exists_Purview(session,"24"))
			{
				NoPurview();
				return;
			}
			
				MysqlExecute("delete from [Advertisement] where id='"+ADID+"'");
				Response.Redirect("Advertise_AddAD_Manage.aspx",true);
			}
			//以上
			//动作 开始 //设置审核开始
			if (Action=="SetADPassed")
			{
				//搞权限代码
				if (CA.Exists_Purview(session,"23"))
				{
					NoPurview();
					return;
				}
				// Any stored value other than "√", including "×", switches to "√". If no row has
				// this id, Rows[0] throws.
				if (MyDataSet("select Passed from Advertisement where id="+ADID,"passedtb").Tables[0].Rows[0][0].ToString()=="√")
					MysqlExecute("update [Advertisement] set Passed='×' where id="+ADID);
				else
					MysqlExecute("update [Advertisement] set Passed='√' where id="+ADID);
				Response.Write("<script>alert('请刷新此广告所属栏目的JS版位以启用新的设置。');window.location='Advertise_AddAD_Manage.aspx'</script>");				
			}
			//以上
			//动作 结束
		}

		/// <summary>
		/// Deletes every checked row in one statement; each CheckBox1 carries its ad id in ToolTip.
		/// Checked ids 5 and 9 build "5,9,", which becomes "5,9" once the trailing comma is
		/// removed.
		/// </summary>
		protected void Button1_Click(object sender, System.EventArgs e)
		{
			//搞权限代码
			if (CA.Exists_Purview(session,"24"))
			{
				NoPurview();
				return;
			}
			string Select_Delete_id="";
			foreach(RepeaterItem ri in RP1.Items)
			{
				System.Web.UI.WebControls.CheckBox checkbox=(System.Web.UI.WebControls.CheckBox)ri.FindControl("CheckBox1");
				if (checkbox.Checked)Select_Delete_id+=checkbox.ToolTip+",";
			}
			if (Select_Delete_id.Length==0){
				Response.Write("<script>alert('请选择需要删除的数据。')</script>");
				return;
			}
			else
			{
				string id=Select_Delete_id.Remove(Select_Delete_id.Length-1);
				string SQLstring="delete from [Advertisement] where id in ("+id+")";
				MysqlExecute(SQLstring);
				Response.Write("<script>alert('删除成功，请刷新版位JS以启用新的广告设置');window.location='Advertise_AddZone_Manage.aspx'</script>");
			}
		}

		/// <summary>
		/// Returns the parsed integer as text. Any value TryParse rejects, including null, leaves
		/// id at 0 and returns "0".
		/// </summary>
		static string SafeId(string value)
		{
			int id;
			int.TryParse(value, out id);
			return id.ToString();
		}

	}


}
