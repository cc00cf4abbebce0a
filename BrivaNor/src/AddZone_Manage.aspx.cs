/*
 * Lists ad zones 30 to a page and carries out the zone action named in the request: deleting a
 * zone, clearing its ads, switching it between active and paused, regenerating its script from a
 * template, or showing the script tag that embeds it. Page_Load runs the paging query on every
 * request before handling the action. Pausing moves the script file into a Backup subfolder under
 * a Pause_ prefix and stores that new name in the row, which is why deleting and clearing also
 * look in Backup. Button1_Click deletes every zone whose checkbox is ticked, together with its
 * files and advertisements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using BrivaNor.Code;

namespace BrivaNor
{
    public class Admin_Advertise_AddZone_Manage : Class1
    { 
        /// <summary>
        /// Shared by Page_Load and Button1_Click for permission checks.
        /// </summary>
        Code.Admin CA=new Code.Admin();
        private StreamWriter sw = null;
        /// <summary>
        /// Admin name from the AdminUser cookie; Page_Load sets it, and ASP.NET runs Page_Load
        /// before the click handler, so Button1_Click can rely on it.
        /// </summary>
        string session = null;
        protected HtmlForm myform;
        protected Panel ManageZone;
        protected Repeater RP1;
        protected Button Button1;
        protected Label LbRecord;
        protected Label CurrentPage;
        protected Label TotalPage;
        protected Label LbPageRecord;
        protected HyperLink Linkhead;
        protected HyperLink LinkPrev;
        protected HyperLink LinkNext;
        protected HyperLink LinkFoot;
        protected Panel ZoneJSCode;
        protected TextBox ZoneJsCodeText;

        /// <summary>
        /// As on the add page: "42" stays "42", and anything that is not a whole number becomes
        /// "0", so only digits reach the SQL text.
        /// </summary>
        private static string ToSqlId(string id)
        {
            long value;
            return long.TryParse(id, out value) ? value.ToString() : "0";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"].Values["name"];

            // A true result sends the user to NoPurview; code "21" also guards the embed-code view
            // below.
            if (CA.Exists_Purview(session, "21"))//权限检查
            {
                NoPurview();
                return; //权限验证
            }
             //分页
            DataSet dataSet = new DataSet();
            // pageCount is the zone count divided by 30 and rounded up, e.g. 61 zones give 61 / 30
            // = 2 plus 1 for the remainder, so 3 pages.
            int pageSize = 30;
            int pageCount;
            int count;
            int toPageNo = Convert.ToInt32(Request.QueryString["ToPage"]);
            string CountStr = "select count(id) from AdZone";
            string RowStr;
            SqlConnection myConnection1 = new SqlConnection(ConfigurationManager.ConnectionStrings["0745Job"].ToString());
            SqlCommand myCommand1 = new SqlCommand(CountStr, myConnection1);
            myConnection1.Open();
            count = Convert.ToInt32(myCommand1.ExecuteScalar());
            myConnection1.Close();

            //计算总分页数
            if ((count % pageSize) != 0)
            {
                pageCount = (count / pageSize) + 1;
            }
            else
            {
                pageCount = count / pageSize;
            }
            //验证参数
            if (toPageNo == Convert.ToInt32(null))
            {
                // Convert.ToInt32 of a null string is 0, so a missing or zero page number becomes
                // page 1.
                toPageNo = 1;
            }
            if (toPageNo > pageCount)
            {
                // Pages past the end are clamped to the last page. With no zones pageCount is 0,
                // so toPageNo becomes 0 and the first-page query below still runs.
                toPageNo = pageCount;
            }


            if (toPageNo <= 1)
            {
                RowStr = "select top " + pageSize + " * from AdZone order by id desc";
            }
            else
            {
                // Earlier pages are skipped by excluding the top ids in descending order: page 3
                // excludes the first 60 ids and takes the next 30.
                RowStr = "select top " + pageSize + " * from AdZone where id not in (select top " + (pageSize * (toPageNo - 1)) + " id from AdZone order by id desc) order by id desc";
            }

            //分页按钮可用性
            if (toPageNo <= 1)
            {
                // The first and previous links are disabled on page one; the CurrentPage text set
                // in these branches is overwritten with toPageNo just below.
                LinkPrev.Enabled = false;
                Linkhead.Enabled = false;
                CurrentPage.Text = 1 + "";
            }
            else
            {
                LinkPrev.Enabled = true;
                LinkPrev.NavigateUrl = "?ToPage=" + (toPageNo - 1);
                Linkhead.Enabled = true;
                Linkhead.NavigateUrl = "?ToPage=1";
            }
            if (toPageNo >= pageCount)
            {
                LinkFoot.Enabled = false;
                LinkNext.Enabled = false;
                CurrentPage.Text = pageCount + "";
            }
            else
            {
                LinkFoot.Enabled = true;
                LinkFoot.NavigateUrl = "?ToPage=" + pageCount;
                LinkNext.Enabled = true;
                LinkNext.NavigateUrl = "?ToPage=" + (toPageNo + 1);
            }
            TotalPage.Text = Convert.ToString(pageCount);
            CurrentPage.Text = Convert.ToString(toPageNo);
            LbRecord.Text = count.ToString();
            LbPageRecord.Text = pageSize.ToString();
            // The connection was closed after the count; the adapter opens and closes it itself
            // during Fill.
            SqlDataAdapter myCommand = new SqlDataAdapter(RowStr, myConnection1);
            myCommand.Fill(dataSet, "ShowPage");

            // Bound only on the first load; on postback the repeater's items, checkboxes included,
            // come back from view state for Button1_Click to read.
            if (!IsPostBack)
            {
                RP1.DataSource = dataSet.Tables["ShowPage"].DefaultView;
                RP1.DataBind();
            }
            //分页  
            string DATA = "";
            string DATA1;

            string ID = ToSqlId(q("ZoneID"));
            if (q("Action") == "DelZone")
            {
                if (CA.Exists_Purview(session, "24"))//权限检查
                {
                    NoPurview();
                    return; //权限验证
                }
                 // For ZoneJsName "202401/3.js", DirTemp1 is "202401" and DirTemp2 is "/3.js". A
                 // paused zone is stored as "202401/Pause_3.js", so the Backup path matches where
                 // SetZoneActive moved its file.
                 DataRow dateset = MyDataSet("select ZoneJsName from AdZone where id='" + ID + "'", "drJs").Tables[0].Rows[0];
              string DirTemp1=  dateset[0].ToString().Substring(0, 6);//年月
              int index1=    dateset[0].ToString().IndexOf('/');//找到文件夹名称
                  string DirTemp2=
                    dateset[0].ToString().Substring(index1);//完整的路径名称

                    if (Directory.Exists(Server.MapPath("~/AD/" + DirTemp1) ))
                    {
                        // File.Delete does nothing when the file is absent, but its folder must
                        // exist, hence the Directory.Exists check around it.
                        File.Delete(Server.MapPath("~/AD/" + DirTemp1+DirTemp2));//文件夹存在，删除文件。             
                        if (File.Exists(Server.MapPath("~/AD/" + DirTemp1 + "/Backup" + DirTemp2)))
                        {
                            File.Delete(Server.MapPath("~/AD/" + DirTemp1 + "/Backup" + DirTemp2));//禁用的文件在BACKUP下
                        }
                    }

                // Both the zone row and every advertisement linked by ZoneID are removed; Redirect
                // with true ends the request here.
                DATA = "delete from AdZone where id=" + ID;
                MysqlExecute(DATA);
                DATA1 = "delete from Advertisement where ZoneID=" + ID;
                MysqlExecute(DATA1);
                Response.Redirect("Advertise_AddZone_Manage.aspx", true);
            }
            if (q("Action") == "ClearZone")
            {
                // Clearing keeps the zone row but empties its script and drops its advertisements.
                if (CA.Exists_Purview(session, "23"))//权限检查
                {
                    NoPurview();
                    return; //权限验证
                }
                DataRow dateset = MyDataSet("select ZoneJsName from AdZone where id='" + ID + "'", "drJs").Tables[0].Rows[0];
                string ClearPath = Server.MapPath("~/AD/" + dateset[0].ToString());
                // Builds the Backup path from the month prefix and the part from the last slash
                // on; when that file exists, it is the one emptied instead.
                string BackupPath = Server.MapPath("~/AD/" + dateset[0].ToString().Substring(0, 6) + "/Backup" + dateset[0].ToString().Substring(dateset[0].ToString().LastIndexOf('/')));
                if (File.Exists(BackupPath))
                {
                    ClearPath = BackupPath;//禁用的文件在BACKUP下
                }
                // WriteAllText creates the file if it is missing or overwrites it with nothing.
                File.WriteAllText(ClearPath, "",Encoding.GetEncoding("UTF-8"));//清空文件。

                DATA = "delete from Advertisement where ZoneID=" + ID;
                MysqlExecute(DATA);
                Response.Redirect("Advertise_AddZone_Manage.aspx", true);
            }
            if (q("Action") == "SetZoneActive")
            {
                if (CA.Exists_Purview(session, "23"))//权限检查
                {
                    NoPurview();
                    return; //权限验证
                }
                  // Column 0 is ZoneAction and column 1 is ZoneJsName; the stored action decides
                  // whether this request pauses or resumes the zone.
                  DataRow dateset = MyDataSet("select ZoneAction,ZoneJsName from AdZone where id='" + ID + "'", "Actiontb1").Tables[0].Rows[0];             
                if (dateset[0].ToString() == "√")
                {
                     string  ZoneJsName = dateset[1].ToString();
                    int  IndexJsName = ZoneJsName.LastIndexOf("/")+1;
                    string  DirTemp = ZoneJsName.Substring(0, 6);//年月
                    // Pausing "202401/3.js" moves the file to ~/AD/202401/Backup/Pause_3.js, and
                    // the row then stores ZoneJsName "202401/Pause_3.js" with ZoneAction "×".
                    string DirTemp2="/Pause_"+ZoneJsName.Substring(IndexJsName);//禁用之后的文件名
                    //为了路径的完整，先创建文件夹，防止多文件夹创建时报错
                    Directory.CreateDirectory(Server.MapPath("~/AD/" + DirTemp + "/Backup"));
                     //禁用文件JS不会消失，而是转移到BACKUP下，所以这里检测服务器是否有文件，没有文件则创建文件。
                    if (!File.Exists(Server.MapPath("~/AD/" + ZoneJsName)))
                    {
                        // An empty file is created when the script is missing, so File.Move has a
                        // source to move.
                        sw = new StreamWriter(Server.MapPath("~/AD/" + ZoneJsName), false, System.Text.Encoding.GetEncoding("UTF-8"));
                        sw.Flush();
                        sw.Close();
                    }
                    File.Move(Server.MapPath("~/AD/" + ZoneJsName), Server.MapPath("~/AD/" + DirTemp + "/Backup" + DirTemp2));
                    string NewTempName=DirTemp+DirTemp2;//新的TEMP名字，用来更新DB
                    DATA = "update AdZone set ZoneAction='×', ZoneJsName='" + NewTempName + "' where id='" + ID + "'";
                }
                else
                {
                    string ZoneJsName = dateset[1].ToString();//最初的Temp值，文件移动之前
                    int IndexJsName = ZoneJsName.LastIndexOf("/") + 1;
                    string DirTemp = ZoneJsName.Substring(0,6) ;//取得年月
                    string DirTemp1 = ZoneJsName.Substring(IndexJsName);//提取文件名
                    // Resuming "202401/Pause_3.js" gives DirTemp1 "Pause_3.js" and, after the last
                    // underscore, "3.js". The file then moves back from Backup to "202401/3.js",
                    // and ZoneAction becomes "√".
                    int IndexJsName1 = DirTemp1.LastIndexOf("_") + 1;
                    string DirTemp2 = DirTemp1.Substring(IndexJsName1);//取得最后的文件名
                    //为了路径的完整，先创建文件夹略，若缺省会报错。
                    Directory.CreateDirectory(Server.MapPath("~/AD/" + DirTemp));
                    // The Backup file must exist for this move; the destination folder is created
                    // just before it.
                    File.Move(Server.MapPath("~/AD/" + DirTemp+"/Backup/" + DirTemp1), Server.MapPath("~/AD/" + DirTemp +"/"+ DirTemp2));//先前的路径，后续的路径

                    string NewTempName = DirTemp + "/" + DirTemp2;//新的TEMP名字，用来更新DB
                    DATA = "update AdZone set ZoneAction='√', ZoneJsName='" + NewTempName + "' where id='" + ID + "'";
                }
                MysqlExecute(DATA);

                // dateset still holds the value read before the update, so advertisements get
                // Passed "×" when the zone was just paused and "√" when it was resumed. The update
                // runs only if the zone has at least one advertisement.
                SqlDataReader dr3 = MyDataReader("select Passed from Advertisement where ZoneID='" + ID + "'");
                if (dr3.Read())
                {
                    if (dateset[0].ToString() == "√")
                    {
                        DATA = "update Advertisement set Passed='×' where ZoneID='" + ID + "'";
                    }
                    else
                    {
                        DATA = "update Advertisement set Passed='√' where ZoneID='" + ID + "'";
                    }
                    MysqlExecute(DATA);
                }
                dr3.Close();
                Response.Redirect("Advertise_AddZone_Manage.aspx", true);
            }

            //生成广告代码
            if (q("Action") == "CreateJSZone")
            {
                if (CA.Exists_Purview(session, "23"))//权限检查
                {
                    NoPurview();
                    return; //权限验证
                }
                // Regeneration runs only for an active zone. Each ZoneType from 1 to 6, the types
                // AddZone saves, is paired with its template under /AD/ADTemplate and passed to
                // WriteJs with the zone id.
                DataRow sAdZoneJs = MyDataSet("select * from AdZone where id='" + ID + "'", "sAdZoneJs").Tables[0].Rows[0];
                if (sAdZoneJs["ZoneAction"].ToString() == "√")
                {
                    // The check is made against the full script path; when it reports no folder
                    // there, the month folder is created first. Apart from that, both branches
                    // call WriteJs the same way.
                    if (!Directory.Exists(Server.MapPath("~/AD/" + sAdZoneJs["ZoneJsName"]?.ToString())))
                    {
                        string DirTemp = sAdZoneJs["ZoneJsName"].ToString().Substring(0, 6);
                        Directory.CreateDirectory(Server.MapPath("~/AD/" + DirTemp));
                        switch (sAdZoneJs["ZoneType"].ToString())
                        {
                            case "1":
                                WriteJs("/AD/ADTemplate/Template_Banner.js", sAdZoneJs["id"].ToString());
                                break;
                            case "2":
                                WriteJs("/AD/ADTemplate/Template_Pop.js", sAdZoneJs["id"].ToString());
                                break;
                            case "3":
                                WriteJs("/AD/ADTemplate/Template_Move.js", sAdZoneJs["id"].ToString());
                                break;
                            case "4":
                                WriteJs("/AD/ADTemplate/Template_Fixed.js", sAdZoneJs["id"].ToString());
                                break;
                            case "5":
                                WriteJs("/AD/ADTemplate/Template_Float.js", sAdZoneJs["id"].ToString());
                                break;
                            case "6":
                                WriteJs("/AD/ADTemplate/Template_Code.js", sAdZoneJs["id"].ToString());
                                break;
                            default:
                                Response.Write("模板未找到");
                                break;
                        }
                    }
                    else
                    {
                        switch (sAdZoneJs["ZoneType"].ToString())
                        {
                            case "1":
                                WriteJs("/AD/ADTemplate/Template_Banner.js", sAdZoneJs["id"].ToString());
                                break;
                            case "2":
                                WriteJs("/AD/ADTemplate/Template_Pop.js", sAdZoneJs["id"].ToString());
                                break;
                            case "3":
                                WriteJs("/AD/ADTemplate/Template_Move.js", sAdZoneJs["id"].ToString());
                                break;
                            case "4":
                                WriteJs("/AD/ADTemplate/Template_Fixed.js", sAdZoneJs["id"].ToString());
                                break;
                            case "5":
                                WriteJs("/AD/ADTemplate/Template_Float.js", sAdZoneJs["id"].ToString());
                                break;
                            case "6":
                                WriteJs("/AD/ADTemplate/Template_Code.js", sAdZoneJs["id"].ToString());
                                break;
                            default:
                                Response.Write("模板未找到");
                                break;
                        }
                    }
                }
                else
                {
                    Response.Write("<script>alert('版位处于非活动状态，刷新已被取消。')</script>");
                }
            }

            //获得广告JS调用代码
            if (q("Action") == "ZoneJSCode")
            {
                if (CA.Exists_Purview(session, "21"))//权限检查
                {
                    NoPurview();
                    return; //权限验证
                }
                DataRow dateset = MyDataSet("select [ZoneAction],[ZoneJsName] from AdZone where id='" + ID + "'", "sAdZoneJs").Tables[0].Rows[0];
                if (dateset[0].ToString() == "√")
                {
                    ManageZone.Visible = false;
                    ZoneJSCode.Visible = true;
                    // The tag's src is relative, "AD/" plus the stored name, e.g. AD/202401/3.js;
                    // the list panel is hidden so only the code box shows.
                    ZoneJsCodeText.Text = "<script language='javascript' src='AD/" + dateset[1].ToString() + "'></script>";
                }
                else
                {
                    // Paused zones get no embed code.
                    ZoneJSCode.Visible = false;
                    Response.Write("<script>alert('版位处于非活动状态，JS调用代码将被禁止进入。')</script>");
                }
            }

        }

        /// <summary>
        /// Bulk delete of the ticked rows; it needs the same right "24" as single deletion.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "24"))//权限检查
            {
                NoPurview();
                return; //权限验证
            }
            string id = "";
            //遍历各个Control
            foreach (RepeaterItem item in RP1.Items)
            {
                //查找指定的Control
                CheckBox tb = (CheckBox)item.FindControl("CheckBox1");
                //判断是否选中
                if (tb.Checked)
                {
                    // Each checkbox's ToolTip holds the zone id. Ticking 5 and 9 builds "5,9,",
                    // and the trailing comma is removed below to give "5,9" for the IN lists.
                    id += tb.ToolTip + ",";
                }
            }
            if (id.Length > 0)
            {
                string ids = id.Remove(id.Length - 1);
                SqlDataReader drJs = MyDataReader("select ZoneJsName from AdZone where id in (" + ids + ")");
                // The reader only checks that at least one selected zone exists before the names
                // are loaded and their files deleted.
                bool hasJs = drJs.Read();
                drJs.Close();
                if (hasJs)
                {
                    DataTable DelJstb = MyDataSet("select ZoneJsName from AdZone where id in (" + ids + ")", "DelJstb").Tables[0];
                    for (int i = 0; i < DelJstb.Rows.Count; i++)
                    {
                        // For each zone, the main script and, if present, its Backup copy (named
                        // from the part after the last slash) are deleted; the length and slash
                        // checks keep Substring in range.
                        string DelJssp = Server.MapPath("~/AD/" + DelJstb.Rows[i][0].ToString());
                        if (File.Exists(DelJssp))
                        {
                            File.Delete(DelJssp);
                        }
                        string JsName = DelJstb.Rows[i][0].ToString();
                        if (JsName.Length >= 6 && JsName.LastIndexOf('/') >= 0 && File.Exists(Server.MapPath("~/AD/" + JsName.Substring(0, 6) + "/Backup" + JsName.Substring(JsName.LastIndexOf('/')))))
                        {
                            File.Delete(Server.MapPath("~/AD/" + JsName.Substring(0, 6) + "/Backup" + JsName.Substring(JsName.LastIndexOf('/'))));//禁用的文件在BACKUP下
                        }
                    }
                }
                // Zone rows and their advertisements are deleted even when no file was found; the
                // redirect then reloads the list.
                string DATA = "delete from [AdZone] where id in (" + ids + ")";// 删除数据
                MysqlExecute(DATA);
                string DATA1 = "delete from [Advertisement] where [ZoneID] in (" + ids + ")";// 删除广告数据
                MysqlExecute(DATA1);
                Response.Redirect("Advertise_AddZone_Manage.aspx", true);
            }
            else
            {
                // Shown when nothing was ticked; nothing is deleted.
                Response.Write("<script>alert('请选择需要删除的数据。')</script>");
            }
        }

    }
}
