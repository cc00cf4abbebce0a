/*
 * Admin list of ad zones with paging and per-zone actions. Each Page_Load checks code 21, counts
 * the AdZone rows, picks a 30-row page from ToPage, sets the navigation links, and binds the
 * repeater on first load. The Action value then selects one operation on the zone given by ZoneID:
 * delete it with its JS files and ads, clear its ads and empty its JS file, toggle it between the
 * live folder and Backup, rebuild its JS from a template, or show its script tag. Button1_Click
 * deletes every checked zone and uses the session field that Page_Load sets.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

namespace BrivaNor
{
    public partial class Admin_Advertise_AddZone_Manage : Class1
    {
        /// <summary>
        /// Shared by Page_Load and Button1_Click for each permission check.
        /// </summary>
        Code.Admin CA = new Code.Admin();
        
        /// <summary>
        /// Used only by the SetZoneActive branch to create an empty JS file before moving it.
        /// </summary>
        StreamWriter sw;
        /// <summary>
        /// Admin name from the AdminUser cookie. Page_Load sets it, and ASP.NET runs Page_Load
        /// before Button1_Click on a postback, so the click handler sees the value.
        /// </summary>
        string session;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"].Values["name"];
            if (CA.Exists_Purview(session, "21"))
                NoPurview();
            else
            {
                DataSet dataset = new DataSet();
                int PagesSize = 30;//默认分页数
                int CountPage;//计算的总页数
                int CountRecord;//计算的总条数
                // Convert.ToInt32 turns a missing ToPage into 0 and throws FormatException on
                // non-numeric text.
                int CurPage = Convert.ToInt32(Request.QueryString["ToPage"]);//当前页数
                string strselect;
                string countQuery = "select count(id) from AdZone";//统计总记录数
                // The count opens and closes its own connection. The adapter below reuses the same
                // closed connection object, and Fill opens and closes it again.
                string ConnectionString = ConfigurationManager.ConnectionStrings["0745Job"].ToString();
                SqlConnection MyConnection = new SqlConnection(ConnectionString);
                SqlCommand MyCommand = new SqlCommand(countQuery, MyConnection);
                MyConnection.Open();
                CountRecord = Convert.ToInt32(MyCommand.ExecuteScalar());
                MyConnection.Close();

                //判断分页页数
                if (CountRecord % PagesSize != 0)
                    CountPage = CountRecord / PagesSize + 1; //总页数
                else
                    CountPage = CountRecord / PagesSize;
                // Convert.ToInt32(null) is 0, so a missing ToPage becomes page 1. A page past the
                // end is clamped to the last page; with no records it ends at 0, which the next
                // test still treats as the first page.
                if (CurPage == Convert.ToInt32(null)) CurPage = 1;
                if (CurPage > CountPage)
                    CurPage = CountPage;
                // Later pages skip the newest PagesSize * (CurPage - 1) ids. Page 3, for example,
                // excludes the top 60 ids by descending id and takes the next 30.
                if (CurPage <= 1)
                    strselect = "select top " + PagesSize + " * from AdZone order by id desc"; //第一页
                else
                    strselect = "select top " + PagesSize + " * from AdZone where id not in (select top " + PagesSize * (CurPage - 1) + " id from AdZone order by id desc) order by id desc";//不是第一页

                //绑定链接
                if (CurPage <= 1) //第一页数
                {
                    // On the first page the head and previous links are disabled; otherwise they
                    // point to page 1 and to CurPage - 1.
                    LinkPrev.Enabled = false;
                    Linkhead.Enabled = false;
                    CurrentPage.Text = "1";
                }
                else
                {
                    LinkPrev.Enabled = true;
                    LinkPrev.NavigateUrl = "?ToPage=" + (CurPage - 1);
                    Linkhead.Enabled = true;
                    Linkhead.NavigateUrl = "?ToPage=1";
                }
                // At or past the last page the foot and next links are disabled, which also covers
                // the zero-page case.
                if (CurPage >= CountPage)
                {
                    LinkFoot.Enabled = false;
                    LinkNext.Enabled = false;
                    CurrentPage.Text = CountPage.ToString();
                }
                else
                {
                    LinkFoot.Enabled = true;
                    LinkFoot.NavigateUrl = "?ToPage=" + CountPage;
                    LinkNext.Enabled = true;
                    LinkNext.NavigateUrl = "?ToPage=" + (CurPage + 1);
                }
                TotalPage.Text = Convert.ToString(CountPage);
                // This overwrites the CurrentPage text set in the branches above, so the label
                // shows CurPage.
                CurrentPage.Text = Convert.ToString(CurPage);//数据显示
                LbRecord.Text = CountRecord.ToString();
                LbPageRecord.Text = PagesSize.ToString();

                //绑定数据
                SqlDataAdapter MyAdapter = new SqlDataAdapter(strselect, MyConnection);
                MyAdapter.Fill(dataset, "ShowPage");
                // Binding only on the first load lets the repeater rebuild its items and checkbox
                // states from view state on postback, where Button1_Click reads them.
                if (!IsPostBack)
                {
                    RP1.DataSource = dataset.Tables["ShowPage"].DefaultView;
                    RP1.DataBind();
                }
                string textstr="";
                string textstr1="";

                int zoneidnum;
                // A non-integer ZoneID becomes "0"; only the parsed integer enters the SQL of the
                // actions below.
                string zoneid = int.TryParse(q("ZoneID"), out zoneidnum) ? zoneidnum.ToString() : "0";
                // Deletion needs a false Exists_Purview result for code 24. Rows[0] expects the
                // zone row to exist.
                if (q("Action") == "DelZone")//删除版位
                    if (CA.Exists_Purview(session, "24"))
                        NoPurview();
                    else
                    {
                        DataRow zonepath = MyDataSet("select ZoneJsName from AdZone where id='" + zoneid + "'", "drJs").Tables[0].Rows[0];
                        // For "yyyyMM/3.js" the folder is "yyyyMM" and JsNewName is "/3.js", taken
                        // from the first '/'. A paused zone is stored as "yyyyMM/Pause_3.js" and
                        // has no live file; its file is found under Backup with the same name.
                        string JsDir=zonepath[0].ToString().Substring(0,6);
                        int NeedNum = zonepath[0].ToString().IndexOf('/');
                        string JsNewName = zonepath[0].ToString().Substring(NeedNum);
                        if (Directory.Exists(Server.MapPath("~/AD/" + JsDir)))
                        {
                            // File.Delete does not throw when the file is missing, only when its
                            // folder is, and the folder was checked just above.
                            File.Delete(Server.MapPath("~/AD/" + JsDir + JsNewName));
                            string BackupJs = Server.MapPath("~/AD/" + JsDir + "/Backup" + JsNewName.Substring(JsNewName.LastIndexOf('/')));
                            if (File.Exists(BackupJs))
                                File.Delete(BackupJs);//禁用的文件在Backup下
                        }
                        // The zone row and all its Advertisement rows are removed. Redirect with
                        // true ends the request, so no later action runs.
                        textstr = "delete from AdZone where id=" + zoneid;
                        MysqlExecute(textstr);
                        textstr1 = "delete from Advertisement where ZoneID=" + zoneid;
                        MysqlExecute(textstr1);
                        Response.Redirect("Advertise_AddZone_Manage.aspx", true);
                    }
                // Clearing keeps the zone row but empties its JS file and deletes its ads. When a
                // Backup file with the same name exists, as for a paused zone, that file is
                // emptied instead.
                if (q("Action") == "ClearZone")//清空版位
                    if (CA.Exists_Purview(session, "23"))
                        NoPurview();
                    else
                    {
                        DataRow zonepath = MyDataSet("select ZoneJsName from AdZone where id='" + zoneid + "'", "drJs").Tables[0].Rows[0];
                        string DelPath = Server.MapPath("~/AD/" + zonepath[0].ToString());
                        string BackupJs = Server.MapPath("~/AD/" + zonepath[0].ToString().Substring(0, 6) + "/Backup" + zonepath[0].ToString().Substring(zonepath[0].ToString().LastIndexOf('/')));
                        if (File.Exists(BackupJs))
                            DelPath = BackupJs;//禁用的文件在Backup下
                        // WriteAllText creates the file or overwrites it with no content.
                        File.WriteAllText(DelPath, "", System.Text.Encoding.GetEncoding("UTF-8"));
                        textstr1 = "delete from Advertisement where ZoneID=" + zoneid;
                        MysqlExecute(textstr1);
                        Response.Redirect("Advertise_AddZone_Manage.aspx", true);
                    }
                // Toggles a zone between live and paused. Pausing moves ~/AD/yyyyMM/3.js to
                // ~/AD/yyyyMM/Backup/Pause_3.js and stores "yyyyMM/Pause_3.js" with "×". Resuming
                // keeps the text after the last '_' ("3.js"), moves the Backup file back and
                // stores "yyyyMM/3.js" with "√".
                if (q("Action") == "SetZoneActive")//更改待机状态
                    if (CA.Exists_Purview(session, "23"))
                        NoPurview();
                    else
                    {
                        DataRow thiszone = MyDataSet("select ZoneAction,ZoneJsName from AdZone where id='" + zoneid + "'", "Actiontb1").Tables[0].Rows[0];
                        if (thiszone[0].ToString() == "√")
                        {
                            string JsPath = thiszone[1].ToString();
                            int rowindex = JsPath.LastIndexOf("/") + 1;
                            string JsNum = JsPath.Substring(0,6);
                            string BackupPath = "/Pause_" + JsPath.Substring(rowindex);
                            // CreateDirectory returns without error when the Backup folder already
                            // exists.
                            Directory.CreateDirectory(Server.MapPath("~/AD/" + JsNum + "/Backup"));
                            // An empty file is created when the live JS is missing, so File.Move
                            // has a source to move.
                            if (!File.Exists(Server.MapPath("~/AD/" + JsPath)))
                            {
                                sw = new StreamWriter(Server.MapPath("~/AD/" + JsPath), false, System.Text.Encoding.GetEncoding("UTF-8"));   //文件相关操作类
                                sw.Flush();//清空之前缓存，开始新写入文件
                                sw.Close();//关闭文件
                            }
                            File.Move(Server.MapPath("~/AD/" + JsPath), Server.MapPath("~/AD/" + JsNum + "/Backup" + BackupPath));
                            string NewJsPath = JsNum + BackupPath;
                            textstr1 = "update AdZone set ZoneAction='×', ZoneJsName='" + NewJsPath + "' where id='" + zoneid + "'";
                        }
                        else
                        {
                            string JsPath = thiszone[1].ToString();
                            int rowindex = JsPath.LastIndexOf("/") + 1;
                            string JsNum = JsPath.Substring(0, 6);
                            string JsName = JsPath.Substring(rowindex);
                            // Everything after the last '_' is taken as the live file name, so
                            // "Pause_3.js" yields "3.js".
                            int rowindex1=JsName.LastIndexOf("_") + 1;
                            string Temp1 = JsName.Substring(rowindex1);
                            Directory.CreateDirectory(Server.MapPath("~/AD/" + JsNum));
                            File.Move(Server.MapPath("~/AD/" + JsNum + "/Backup/" + JsName), Server.MapPath("~/AD/" + JsNum + "/" + Temp1));
                            string Newpath = JsNum + "/" + Temp1;
                            textstr1 = "update AdZone set ZoneAction='√', ZoneJsName='" + Newpath + "' where id='" + zoneid + "'";
                        }
                        MysqlExecute(textstr1);
                        // If the zone has any ads, all their Passed marks are set against the
                        // zone's old state: pausing writes "×" and resuming writes "√". The reader
                        // only tests whether a row exists and is closed afterwards.
                        SqlDataReader MyRead1 = MyDataReader("select Passed from Advertisement where ZoneID='" + zoneid + "'");
                        if (MyRead1.Read())
                        {
                            if (thiszone[0].ToString() == "√")
                                textstr = "update Advertisement set Passed='×' where ZoneID='" + zoneid + "'";
                            else
                                textstr = "update Advertisement set Passed='√' where ZoneID='" + zoneid + "'";
                            MysqlExecute(textstr);
                        }
                        MyRead1.Close();
                        Response.Redirect("Advertise_AddZone_Manage.aspx", true);
                    }
                // The JS is rebuilt only for an active zone. WriteJs receives a template under
                // /AD/ADTemplate, chosen by ZoneType, together with the zone id. The two switches
                // are the same; the first one runs after creating the yyyyMM folder when no
                // directory exists at the full ZoneJsName path.
                if (q("Action") == "CreateJSZone")//刷新版位JS
                    if (CA.Exists_Purview(session, "23"))
                        NoPurview();
                    else
                    {
                        DataRow thiszone = MyDataSet("select * from AdZone where id='" + zoneid + "'", "sAdZoneJs").Tables[0].Rows[0];
                        if (thiszone["ZoneAction"].ToString() == "√")
                        {
                            if (Directory.Exists(Server.MapPath("~/AD/" + thiszone["ZoneJsName"]))==false)
                            {
                                string ADPath = thiszone["ZoneJsName"].ToString();
                                string JsDir = ADPath.Substring(0, 6);
                                Directory.CreateDirectory(Server.MapPath("~/AD/" + JsDir));
                                switch (thiszone["ZoneType"].ToString())
                                {
                                    case "1":
                                        WriteJs("/AD/ADTemplate/Template_Banner.js", thiszone["id"].ToString());
                                        break;
                                    case "2":
                                        WriteJs("/AD/ADTemplate/Template_Pop.js", thiszone["id"].ToString());
                                        break;
                                    case "3":
                                        WriteJs("/AD/ADTemplate/Template_Move.js", thiszone["id"].ToString());
                                        break;
                                    case "4":
                                        WriteJs("/AD/ADTemplate/Template_Fixed.js", thiszone["id"].ToString());
                                        break;
                                    case "5":
                                        WriteJs("/AD/ADTemplate/Template_Float.js", thiszone["id"].ToString());
                                        break;
                                    case "6":
                                        WriteJs("/AD/ADTemplate/Template_Code.js", thiszone["id"].ToString());
                                        break;
                                    default:
                                        Response.Write("模板未找到");
                                        break;
                                }
                            }
                            else
                            {
                                switch (thiszone["ZoneType"].ToString())
                                {
                                    case "1":
                                        WriteJs("/AD/ADTemplate/Template_Banner.js", thiszone["id"].ToString());
                                        break;
                                    case "2":
                                        WriteJs("/AD/ADTemplate/Template_Pop.js", thiszone["id"].ToString());
                                        break;
                                    case "3":
                                        WriteJs("/AD/ADTemplate/Template_Move.js", thiszone["id"].ToString());
                                        break;
                                    case "4":
                                        WriteJs("/AD/ADTemplate/Template_Fixed.js", thiszone["id"].ToString());
                                        break;
                                    case "5":
                                        WriteJs("/AD/ADTemplate/Template_Float.js", thiszone["id"].ToString());
                                        break;
                                    case "6":
                                        WriteJs("/AD/ADTemplate/Template_Code.js", thiszone["id"].ToString());
                                        break;
                                    default:
                                        Response.Write("模板未找到");
                                        break;
                                }
                            }
                        }
                        else
                            Response.Write("<script>alert('版位处于非活动状态，刷新已被取消。')</script>");
                    }
                // Showing the script tag needs a false Exists_Purview result for code 21 and an
                // active zone. The list panel is then hidden, and the tag's src is
                // AD/<ZoneJsName>, relative to the page.
                if(q("Action")=="ZoneJSCode")
                    if(CA.Exists_Purview(session,"21"))
                        NoPurview();
                    else
                    {
                        DataRow MyJsCode=MyDataSet("select [ZoneAction],[ZoneJsName] from AdZone where id='"+ zoneid +"'","sAdZoneJs").Tables[0].Rows[0];
                        if (MyJsCode[0].ToString() == "√")
                        {
                            ManageZone.Visible = false;
                            ZoneJSCode.Visible = true;
                            ZoneJsCodeText.Text = "<script language='javascript' src='AD/" + MyJsCode[1].ToString() + "'></script>";
                        }
                        else
                        {
                            ZoneJSCode.Visible = false;
                            Response.Write("<script>alert('版位处于非活动状态，JS调用代码将被禁止进入。')</script>");
                        }
                    }
            }
        }
        /// <summary>
        /// Collects the ids of checked rows from the CheckBox1 tooltips, keeping only tooltips that
        /// parse as integers. This builds text such as "3,7,", which loses its trailing comma to
        /// become the IN list "3,7".
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)//批量删除版位
        {
            if (CA.Exists_Purview(session, "24"))
                NoPurview();
            else
            {
                string clssid = "";
                foreach (RepeaterItem item in RP1.Items)
                {
                    CheckBox cbox = (CheckBox)item.FindControl("CheckBox1");
                    int cid;
                    if (cbox.Checked && int.TryParse(cbox.ToolTip, out cid))
                        clssid = clssid + cid + ",";
                }
                // When no valid row is checked, nothing is deleted.
                if (clssid.Length <= 0)
                    Response.Write("<script>alert('请选择需要删除的数据。')</script>");
                else
                {
                    string strId = clssid.Remove(clssid.Length - 1);
                    SqlDataReader frmread = MyDataReader("select ZoneJsName from AdZone where id in (" + strId + ")");
                    // The reader only confirms that at least one listed zone exists before the
                    // paths are loaded into a table.
                    if (frmread.Read())
                    {
                        DataTable FrmPath = MyDataSet("select ZoneJsName from AdZone where id in (" + strId + ")","DelJstb").Tables[0];
                        for(int i=0;i<FrmPath.Rows.Count;i++)
                        {
                            string Deljs = Server.MapPath("~/AD/" + FrmPath.Rows[i][0].ToString());
                            if (File.Exists(Deljs))
                                File.Delete(Deljs);
                            string JsPath = FrmPath.Rows[i][0].ToString();
                            // The length and '/' checks keep Substring from throwing on a short
                            // name or one with no slash. Each zone's live file and its Backup file
                            // of the same name are removed.
                            if (JsPath.Length >= 6 && JsPath.LastIndexOf('/') >= 0 && File.Exists(Server.MapPath("~/AD/" + JsPath.Substring(0, 6) + "/Backup" + JsPath.Substring(JsPath.LastIndexOf('/')))))
                                File.Delete(Server.MapPath("~/AD/" + JsPath.Substring(0, 6) + "/Backup" + JsPath.Substring(JsPath.LastIndexOf('/'))));//禁用的文件在Backup下
                        }
                    }
                    frmread.Close();
                    // Zone rows and their ads are deleted together, then the redirect reloads the
                    // list.
                    string textstr = "delete from [AdZone] where id in ("+ strId +")";
                    MysqlExecute(textstr);
                    string textstr1 = "delete from [Advertisement] where [ZoneID] in ("+ strId +")";
                    MysqlExecute(textstr1);
                    Response.Redirect("Advertise_AddZone_Manage.aspx", true);
                }
            }
        }
    }
}
