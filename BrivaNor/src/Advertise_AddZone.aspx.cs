/*
 * Admin form for creating or editing a row in the AdZone table. Page_Load checks access through
 * CA.Exists_Purview and fills the channel list. It then either loads an existing row into the
 * controls (Action ModifyZone, checked against code 23) or proposes a free JS file name under the
 * current yyyyMM folder. Button1_Click rejects channels that have children in FromTree and checks
 * the JS name with JsNameSafe. It then runs one insert or update whose ZoneType and ZoneSetting
 * follow the checked radio, and finally creates or empties the zone's JS file under ~/AD.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor
{
    public partial class Admin_Advertise_AddZone : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Precondition: the AdminUser cookie exists once AdminLogin returns, because its
            // Values are indexed directly on the next lines and a missing cookie would raise a
            // NullReferenceException.
            AdminLogin();
            Code.Admin CA = new Code.Admin();
            string username = Request.Cookies["AdminUser"].Values["name"];
            // A true result from Exists_Purview for code 22 sends the user to NoPurview; only a
            // false result lets the form load.
            if(CA.Exists_Purview(username, "22"))
                NoPurview();
            else
            {
                // Controls are filled only on the first request, so the values typed by the user
                // survive the postback into Button1_Click.
                if (!IsPostBack)
                {
                    // The channel list must be filled before the stored ChannelID is selected
                    // below, because setting SelectedValue to a value with no matching item fails.
                    MyListDDLTree(0, "FromTree", ChannelID);
                    string action = q("Action");
                    int zoneidnum;
                    // Any non-integer ZoneID, including a missing one, becomes "0"; only the
                    // re-serialised integer is placed in the SQL text.
                    string zoneid = int.TryParse(q("ZoneID"), out zoneidnum) ? zoneidnum.ToString() : "0";
                    if (action == "ModifyZone")
                        if (CA.Exists_Purview(username, "23"))
                            NoPurview();
                        else
                        {
                            // The row is read partly by position: column 1 is taken as the channel
                            // id and column 2 as the zone name, so the table's column order
                            // matters here.
                            DataTable zonetable = MyDataSet("select * from [AdZone] where id='" + zoneid + "'", "drEdit").Tables[0];
                            if (zonetable.Rows.Count == 0)
                            {
                                // A zone id with no row shows the alert and redirects to the list
                                // before any control is touched.
                                Response.Write("<script>alert('出现非法错误，请联系管理员');window.location='Advertise_AddZone_Manage.aspx'</script>");
                                return;
                            }
                            DataRow thiszone = zonetable.Rows[0];
                            ChannelID.SelectedValue = thiszone[1].ToString();
                            string zonename = thiszone[2].ToString();
                            // The stored name carries the "【channel】 " prefix added on save, and
                            // everything after the first 】 is kept. For "【A】 B" the index is 2 + 1
                            // = 3, leaving " B" with its leading space. A name with no 】 gives -1
                            // + 1 = 0, so the whole string is kept.
                            int rowindex = zonename.IndexOf("】") + 1;
                            ZoneName.Value = zonename.Substring(rowindex);
                            // For an existing zone the JS name is shown but cannot be edited.
                            ZoneJSName.Enabled = false;
                            ZoneJSName.Text =  thiszone["ZoneJsName"].ToString();
                            ZoneIntro.Value = thiszone["ZoneIntro"].ToString();
                            string zonetype = thiszone["ZoneType"].ToString();
                            // ZoneSetting is the comma-joined list written by Button1_Click. Types
                            // 2 and 5 expect three parts (select value, left, top), type 3 expects
                            // three (left, top, delta) and type 4 expects two (left, top). Fewer
                            // parts make the array index throw.
                            string[] namearray = thiszone["ZoneSetting"].ToString().Split(',');
                            // ZoneType "1" to "6" checks the matching radio; the radio branches in
                            // Button1_Click write the same numbers back.
                            switch (zonetype)
                            {
                                case "1":
                                    Radio1.Checked = true;
                                    break;
                                case "2":
                                    Radio2.Checked = true;
                                    Select1.Value = namearray[0].ToString();
                                    Pop_Left.Value = namearray[1].ToString();
                                    Pop_Top.Value = namearray[2].ToString();
                                    break;
                                case "3":
                                    Radio3.Checked = true;
                                    Move_Left.Value = namearray[0].ToString();
                                    Move_Top.Value = namearray[1].ToString();
                                    Move_Delta.Value = namearray[2].ToString();
                                    break;
                                case "4":
                                    Radio4.Checked = true;
                                    Fixed_Left.Value = namearray[0].ToString();
                                    Fixed_Top.Value = namearray[1].ToString();
                                    break;
                                case "5":
                                    Radio5.Checked = true;
                                    Select2.Value = namearray[0].ToString();
                                    Float_Left.Value = namearray[1].ToString();
                                    Float_Top.Value = namearray[2].ToString();
                                    break;
                                case "6":
                                    Radio6.Checked = true;
                                    break;
                                // An unknown ZoneType only writes the alert script. Execution
                                // continues, so the size, show type and active fields below are
                                // still filled.
                                default:
                                    Response.Write("<script>alert('出现非法错误，请联系管理员');window.location='Advertise_AddZone_Manage.aspx'</script>");
                                    break;
                            }
                            string zonewidth = thiszone["ZoneWidth"].ToString();
                            string zoneheight = thiszone["ZoneHeight"].ToString();
                            // ZoneSize gets "WxH"; for example, width 468 and height 60 give
                            // "468x60". The two text boxes get the raw values.
                            ZoneSize.Value = zonewidth + "x" + zoneheight;
                            ZoneWidth.Value = zonewidth;
                            ZoneHeight.Value = zoneheight;
                            ShowType.SelectedValue = thiszone["ShowType"].ToString();
                            string zoneaction = thiszone["ZoneAction"].ToString();
                            // The active flag is stored as "√" when Active was checked on save and
                            // "×" otherwise; any other stored value leaves the box unchecked.
                            if (zoneaction == "√")
                                Active.Checked = true;
                            else
                                Active.Checked = false;
                    }
                    else
                    {
                        // A new zone is offered the first free number N in ~/AD/<yyyyMM>/N.js for
                        // the current month. When 1.js is absent, the name offered is yyyyMM/1.JS.
                        string checkpath = Server.MapPath("~/AD/" + DateTime.Now.ToString("yyyyMM") + "/1.js");
                        if (File.Exists(checkpath)==false)
                            ZoneJSName.Text = DateTime.Now.ToString("yyyyMM") + "/1.JS";
                        else
                        {
                            // initnum is the candidate number and i counts the checks. Each
                            // existing file raises initnum, so the loop keeps running until a
                            // candidate is missing. With 1.js and 2.js present: 1.js exists gives
                            // 2, 2.js exists gives 3, and 3.js is missing, so i reaches 3 and the
                            // box reads yyyyMM/3.js.
                            int initnum = 1; int i = 0;
                            while (i < initnum)
                            {
                                string secondpath = Server.MapPath("~/AD/" + DateTime.Now.ToString("yyyyMM") + "/" + initnum + ".js");
                                if (File.Exists(secondpath))
                                {
                                    initnum += 1;
                                    if(!IsPostBack)
                                        ZoneJSName.Text = DateTime.Now.ToString("yyyyMM") + "/" + initnum + ".js";
                                }
                                i += 1;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writing to the database only happens once the channel is a leaf and the JS name passes
        /// JsNameSafe. The show type must be 1, 2 or 3; otherwise the handler alerts and returns
        /// before any write.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Any FromTree row whose pid equals the selected value means the channel has children,
            // and only leaf channels accept zones. The reader is closed before the later queries
            // run.
            SqlDataReader frmread1 = MyDataReader("select pid from [FromTree] where pid='" + ChannelID.SelectedValue.Trim().Replace("'", "''") + "'");
            bool haschild = frmread1.Read();
            frmread1.Close();
            if (haschild)
                LT1.Text = "←请选择子目录";
            else
            {
                // The name is checked with the same six-character folder prefix and last-segment
                // split used to build the file path at the end of this method, so a rejected name
                // reaches neither the database nor the disk.
                if (!JsNameSafe(ZoneJSName.Text))
                {
                    Response.Write("<script>alert('版位JS名称无效')</script>");
                    return;
                }
                //入库变量
                string channelid = ChannelID.SelectedItem.Value.Replace("'", "''");
                // The channel's display text is wrapped as "【text】 " in front of the typed name;
                // Page_Load strips this prefix again when editing.
                string zonename = MyFormatstr("【" + ChannelID.SelectedItem.Text.Trim() + "】 ") + MyFormatstr(ZoneName.Value);
                string zonejsname = MyFormatstr(ZoneJSName.Text);
                string zoneintro = MyFormatstr(ZoneIntro.Value);
                // Width and height are only quote-doubled, not parsed, so whatever text was typed
                // is stored.
                string zonewidth = ZoneWidth.Value.Replace("'", "''");
                string zoneheight = ZoneHeight.Value.Replace("'", "''");
                string ShowTypeValue = ShowType.SelectedValue;
                string readShowType;
                // ShowTypeText is derived from ShowType: "1", "2" and "3" each map to a fixed
                // label that is stored alongside the number.
                switch (ShowTypeValue)
                {
                    case "1":
                        readShowType = "随机";
                        break;
                    case "2":
                        readShowType = "优先";
                        break;
                    case "3":
                        readShowType = "循环";
                        break;
                    default:
                        Response.Write("<script>alert('系统错误，请联系管理员')</script>");
                        return;
                }
                string zoneaction;
                if (Active.Checked)
                    zoneaction = "√";
                else
                    zoneaction = "×";
                // Action and ZoneID are read again because this handler runs on a postback. Action
                // ModifyZone turns each branch into an update of that id instead of an insert.
                string action = q("Action");
                int zoneidnum;
                string zoneid = int.TryParse(q("ZoneID"), out zoneidnum) ? zoneidnum.ToString() : "0";
                // Each zone type has its own branch. They are separate if statements rather than
                // else-if, so every checked radio runs its own insert or update. With none
                // checked, nothing is written to the database, but the JS file below is still
                // created.
                if (Radio1.Checked)
                {
                    if (action == "ModifyZone")
                    {
                        // UpTime is written as text in the server culture's short date format.
                        string textstr = "update [AdZone] set ChannelID='" + channelid + "',ZoneName='" + zonename + "',ZoneJsName='" + zonejsname + "',ZoneIntro='" + zoneintro + "',ZoneType='1',ZoneTypeText='矩形横幅',ZoneSetting='',ZoneWidth='" + zonewidth + "',ZoneHeight='" + zoneheight + "',ZoneAction='" + zoneaction + "',ShowType='" + ShowTypeValue + "',ShowTypeText='" + readShowType + "',UpTime='" + DateTime.Now.ToShortDateString() + "' where id=" + zoneid;
                        MysqlExecute(textstr);
                        Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                    }
                    else
                    {
                        string textstr = "insert into [AdZone] (ChannelID,ZoneName,ZoneJsName,ZoneIntro,ZoneType,ZoneTypeText,ZoneSetting,ZoneWidth,ZoneHeight,ZoneAction,ShowType,ShowTypeText,UpTime) values ('" + channelid + "','" + zonename + "','" + zonejsname + "','" + zoneintro + "','1','矩形横幅','','" + zonewidth + "','" + zoneheight + "','" + zoneaction + "','" + ShowTypeValue + "','" + readShowType + "','" + DateTime.Now.ToShortDateString() + "')";
                        MysqlExecute(textstr);
                        Response.Write("<script>alert('添加成功！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                    }
                }
                if (Radio2.Checked)
                {
                    string type = Select1.Value;
                    string left = Pop_Left.Value;
                    string top = Pop_Top.Value;
                    // Pop-up settings are stored as "select,left,top", for example "1,100,50",
                    // which is the order Page_Load splits back into the three controls. Quotes are
                    // doubled after joining.
                    string zonesetting = (type + "," + left + "," + top).Replace("'", "''");
                    if (action == "ModifyZone")
                    {
                        string textstr = "update [AdZone] set ChannelID='" + channelid + "',ZoneName='" + zonename + "',ZoneJsName='" + zonejsname + "',ZoneIntro='" + zoneintro + "',ZoneType='2',ZoneTypeText='弹出窗口',ZoneSetting='" + zonesetting + "',ZoneWidth='" + zonewidth + "',ZoneHeight='" + zoneheight + "',ZoneAction='" + zoneaction + "',ShowType='" + ShowTypeValue + "',ShowTypeText='" + readShowType + "',UpTime='" + DateTime.Now.ToShortDateString() + "' where id=" + zoneid;
                        MysqlExecute(textstr);
                        Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                    }
                    else
                    {
                        string textstr = "insert into [AdZone] (ChannelID,ZoneName,ZoneJsName,ZoneIntro,ZoneType,ZoneTypeText,ZoneSetting,ZoneWidth,ZoneHeight,ZoneAction,ShowType,ShowTypeText,UpTime) values ('" + channelid + "','" + zonename + "','" + zonejsname + "','" + zoneintro + "','2','弹出窗口','" + zonesetting + "','" + zonewidth + "','" + zoneheight + "','" + zoneaction + "','" + ShowTypeValue + "','" + readShowType + "','" + DateTime.Now.ToShortDateString() + "')";
                        MysqlExecute(textstr);
                        Response.Write("<script>alert('添加成功！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                    }
                }
                if (Radio3.Checked)
                {
                    string left = Move_Left.Value;
                    string top = Move_Top.Value;
                    string delta = Move_Delta.Value;
                    // Settings for this type are stored as "left,top,delta", in the order
                    // Page_Load reads them.
                    string zonesetting = (left + "," + top + "," + delta).Replace("'", "''");
                    if (action == "ModifyZone")
                    {
                        string textstr = "update [AdZone] set ChannelID='" + channelid + "',ZoneName='" + zonename + "',ZoneJsName='" + zonejsname + "',ZoneIntro='" + zoneintro + "',ZoneType='3',ZoneTypeText='随屏移动',ZoneSetting='" + zonesetting + "',ZoneWidth='" + zonewidth + "',ZoneHeight='" + zoneheight + "',ZoneAction='" + zoneaction + "',ShowType='" + ShowTypeValue + "',ShowTypeText='" + readShowType + "',UpTime='" + DateTime.Now.ToShortDateString() + "' where id=" + zoneid;
                        MysqlExecute(textstr);
                        Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                    }
                    else
                    {
                        string textstr = "insert into [AdZone] (ChannelID,ZoneName,ZoneJsName,ZoneIntro,ZoneType,ZoneTypeText,ZoneSetting,ZoneWidth,ZoneHeight,ZoneAction,ShowType,ShowTypeText,UpTime) values ('" + channelid + "','" + zonename + "','" + zonejsname + "','" + zoneintro + "','3','随屏移动','" + zonesetting + "','" + zonewidth + "','" + zoneheight + "','" + zoneaction + "','" + ShowTypeValue + "','" + readShowType + "','" + DateTime.Now.ToShortDateString() + "')";
                        MysqlExecute(textstr);
                        Response.Write("<script>alert('添加成功！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                    }
                }
                if (Radio4.Checked)
                {
                    string left = Fixed_Left.Value;
                    string top = Fixed_Top.Value;
                    // This type stores only two parts: "left,top".
                    string zonesetting = (left + "," + top).Replace("'", "''");
                    if (action == "ModifyZone")
                    {
                        string textstr = "update [AdZone] set ChannelID='" + channelid + "',ZoneName='" + zonename + "',ZoneJsName='" + zonejsname + "',ZoneIntro='" + zoneintro + "',ZoneType='4',ZoneTypeText='固定位置',ZoneSetting='" + zonesetting + "',ZoneWidth='" + zonewidth + "',ZoneHeight='" + zoneheight + "',ZoneAction='" + zoneaction + "',ShowType='" + ShowTypeValue + "',ShowTypeText='" + readShowType + "',UpTime='" + DateTime.Now.ToShortDateString() + "' where id=" + zoneid;
                        MysqlExecute(textstr);
                        Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                    }
                    else
                    {
                        string textstr = "insert into [AdZone] (ChannelID,ZoneName,ZoneJsName,ZoneIntro,ZoneType,ZoneTypeText,ZoneSetting,ZoneWidth,ZoneHeight,ZoneAction,ShowType,ShowTypeText,UpTime) values ('" + channelid + "','" + zonename + "','" + zonejsname + "','" + zoneintro + "','4','固定位置','" + zonesetting + "','" + zonewidth + "','" + zoneheight + "','" + zoneaction + "','" + ShowTypeValue + "','" + readShowType + "','" + DateTime.Now.ToShortDateString() + "')";
                        MysqlExecute(textstr);
                        Response.Write("<script>alert('添加成功！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                    }
                }
                if (Radio5.Checked)
                {
                    string type = Select2.Value;
                    string left = Float_Left.Value;
                    string top = Float_Top.Value;
                    // Same layout as the pop-up branch: "select,left,top".
                    string zonesetting = (type + "," + left + "," + top).Replace("'", "''");
                    if (action == "ModifyZone")
                    {
                        string textstr = "update [AdZone] set ChannelID='" + channelid + "',ZoneName='" + zonename + "',ZoneJsName='" + zonejsname + "',ZoneIntro='" + zoneintro + "',ZoneType='5',ZoneTypeText='漂浮移动',ZoneSetting='" + zonesetting + "',ZoneWidth='" + zonewidth + "',ZoneHeight='" + zoneheight + "',ZoneAction='" + zoneaction + "',ShowType='" + ShowTypeValue + "',ShowTypeText='" + readShowType + "',UpTime='" + DateTime.Now.ToShortDateString() + "' where id=" + zoneid;
                        MysqlExecute(textstr);
                        Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                    }
                    else
                    {
                        string textstr = "insert into [AdZone] (ChannelID,ZoneName,ZoneJsName,ZoneIntro,ZoneType,ZoneTypeText,ZoneSetting,ZoneWidth,ZoneHeight,ZoneAction,ShowType,ShowTypeText,UpTime) values ('" + channelid + "','" + zonename + "','" + zonejsname + "','" + zoneintro + "','5','漂浮移动','" + zonesetting + "','" + zonewidth + "','" + zoneheight + "','" + zoneaction + "','" + ShowTypeValue + "','" + readShowType + "','" + DateTime.Now.ToShortDateString() + "')";
                        MysqlExecute(textstr);
                        Response.Write("<script>alert('添加成功！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                    }
                }
                if (Radio6.Checked)
                {
                    if (action == "ModifyZone")
                    {
                        string textstr = "update [AdZone] set ChannelID='" + channelid + "',ZoneName='" + zonename + "',ZoneJsName='" + zonejsname + "',ZoneIntro='" + zoneintro + "',ZoneType='6',ZoneTypeText='文字代码',ZoneSetting='',ZoneWidth='" + zonewidth + "',ZoneHeight='" + zoneheight + "',ZoneAction='" + zoneaction + "',ShowType='" + ShowTypeValue + "',ShowTypeText='" + readShowType + "',UpTime='" + DateTime.Now.ToShortDateString() + "' where id=" + zoneid;
                        MysqlExecute(textstr);
                        Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                    }
                    else
                    {
                        string textstr = "insert into [AdZone] (ChannelID,ZoneName,ZoneJsName,ZoneIntro,ZoneType,ZoneTypeText,ZoneSetting,ZoneWidth,ZoneHeight,ZoneAction,ShowType,ShowTypeText,UpTime) values ('" + channelid + "','" + zonename + "','" + zonejsname + "','" + zoneintro + "','6','文字代码',' ','" + zonewidth + "','" + zoneheight + "','" + zoneaction + "','" + ShowTypeValue + "','" + readShowType + "','" + DateTime.Now.ToShortDateString() + "')";
                        MysqlExecute(textstr);
                        Response.Write("<script>alert('添加成功！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                    }
                }
                // The JS file is handled after the database write. The first six characters are
                // the yyyyMM folder, and the part from the last '/' is the file name with its
                // slash: "yyyyMM/3.js" gives folder yyyyMM and "/3.js", written to
                // ~/AD/yyyyMM/3.js.
                string JsDir = MyFormatstr(ZoneJSName.Text.Substring(0,6));
                string JsName = MyFormatstr(ZoneJSName.Text);
                int NeedNum= JsName.LastIndexOf('/');
                string JsNewName = JsName.Substring(NeedNum);
                string JsPath = Server.MapPath("~/AD/" + JsDir);
                StreamWriter sw;
                // StreamWriter with append set to false truncates an existing file, so saving an
                // existing zone also leaves its JS file empty. The folder is created first because
                // StreamWriter does not create directories.
                if (!Directory.Exists(JsPath))
                {
                    Directory.CreateDirectory(JsPath);
                    sw = new StreamWriter(JsPath + JsNewName, false, System.Text.Encoding.GetEncoding("UTF-8"));
                }
                else
                    sw = new StreamWriter(JsPath + JsNewName, false, System.Text.Encoding.GetEncoding("UTF-8"));
                // Nothing is written; flushing and closing just leaves a zero-length file.
                sw.Flush();
                sw.Close();
            }
        }
        /// <summary>
        /// Returns true only when the JS name resolves inside ~/AD. The name needs at least six
        /// characters and a '/' after formatting. The folder and file paths are then built exactly
        /// as Button1_Click builds them and normalised with Path.GetFullPath, so ".." segments are
        /// resolved before the comparison.
        /// </summary>
        private bool JsNameSafe(string jsname)
        {
            if (jsname == null || jsname.Length < 6 || MyFormatstr(jsname).LastIndexOf('/') < 0)
                return false;
            try
            {
                // The root gets exactly one trailing separator, so a sibling folder such as ~/ADX
                // does not match the prefix of ~/AD.
                string root = Path.GetFullPath(Server.MapPath("~/AD")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string dir = Server.MapPath("~/AD/" + MyFormatstr(jsname.Substring(0, 6)));
                string name = MyFormatstr(jsname);
                string file = Path.GetFullPath(dir + name.Substring(name.LastIndexOf('/')));
                string fulldir = Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                // Both the folder and the file must start with the root, compared
                // case-insensitively.
                return fulldir.StartsWith(root, StringComparison.OrdinalIgnoreCase) && file.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Any exception from MapPath, Substring or GetFullPath, for example invalid path
                // characters, makes the name count as invalid.
                return false;
            }
        }
    }
}
