/*
 * Adds or edits an ad zone row in the AdZone table and prepares the zone's script file under ~/AD.
 * On the first load, Page_Load fills the form from an existing row when Action is ModifyZone.
 * Otherwise it proposes the next free numbered script name in the current year-month folder.
 * Button1_Click checks permission and input, packs the chosen zone type's position fields into a
 * comma-separated ZoneSetting string, runs an insert or update built from the form, and then
 * creates or truncates the zone's script file as an empty file. Page_Load splits ZoneSetting back
 * apart in the same layout, so the two must change together.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using BrivaNor.Code;

namespace BrivaNor
{
    /// <summary>
    /// Login, permission redirects, database access and text formatting all go through members
    /// inherited from Class1 (AdminLogin, NoPurview, MyDataSet, MyDataReader, MysqlExecute,
    /// MyFormatstr, MyListDDLTree).
    /// </summary>
    public class Admin_Advertise_AddZone : Class1
    {
        protected HtmlForm myform;
        /// <summary>
        /// Channel picker filled from the FromTree table on first load; its selected value is saved
        /// as ChannelID and its text is embedded in the stored zone name.
        /// </summary>
        protected DropDownList ChannelID;
        protected Literal LT1;
        protected HtmlInputText ZoneName;
        /// <summary>
        /// Path of the zone's script relative to ~/AD, in the form yyyyMM/n.js; its first six
        /// characters are used as the folder name when the file is written, and it is locked when
        /// editing.
        /// </summary>
        protected TextBox ZoneJSName;
        protected HtmlTextArea ZoneIntro;
        /// <summary>
        /// Radio1 through Radio6 pick zone types 1 to 6, which decide both the ZoneType code saved
        /// and which position fields go into ZoneSetting.
        /// </summary>
        protected HtmlInputRadioButton Radio1;
        protected HtmlInputRadioButton Radio2;
        protected HtmlInputRadioButton Radio3;
        protected HtmlInputRadioButton Radio4;
        protected HtmlInputRadioButton Radio5;
        protected HtmlInputRadioButton Radio6;
        protected HtmlInputRadioButton Radio7;
        protected HtmlInputRadioButton Radio8;
        /// <summary>
        /// Select1 with Pop_Left and Pop_Top describe a type 2 zone and are saved in that order as
        /// ZoneSetting.
        /// </summary>
        protected HtmlSelect Select1;
        protected HtmlInputText Pop_Left;
        protected HtmlInputText Pop_Top;
        /// <summary>
        /// Move_Left, Move_Top and Move_Delta describe a type 3 zone; Fixed_Left and Fixed_Top
        /// belong to type 4, and Select2 with Float_Left and Float_Top to type 5.
        /// </summary>
        protected HtmlInputText Move_Left;
        protected HtmlInputText Move_Top;
        protected HtmlInputText Move_Delta;
        protected HtmlInputText Fixed_Left;
        protected HtmlInputText Fixed_Top;
        protected HtmlSelect Select2;
        protected HtmlInputText Float_Left;
        protected HtmlInputText Float_Top;
        protected HtmlInputRadioButton Radio9;
        /// <summary>
        /// Set to width "x" height when editing, e.g. 468 and 60 give "468x60"; the size that gets
        /// saved comes from ZoneWidth and ZoneHeight, not from this list.
        /// </summary>
        protected HtmlSelect ZoneSize;
        protected HtmlInputRadioButton Radio10;
        protected HtmlInputText ZoneWidth;
        protected HtmlInputText ZoneHeight;
        /// <summary>
        /// Values "1", "2" and "3" are the only ones Button1_Click accepts; any other value aborts
        /// the save before SQL runs.
        /// </summary>
        protected RadioButtonList ShowType;
        /// <summary>
        /// Checked saves ZoneAction as "√", unchecked as "×"; the management page treats "√" as an
        /// active zone.
        /// </summary>
        protected HtmlInputCheckBox Active;
        protected Button Button1;

        /// <summary>
        /// Reduces an id from the request to digits so it can be placed in SQL unquoted: "42" stays
        /// "42", while a missing value, an empty one or "12abc" fails long.TryParse and becomes
        /// "0".
        /// </summary>
        private static string ToSqlId(string id)
        {
            long value;
            return long.TryParse(id, out value) ? value.ToString() : "0";
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null passes through as null.
        /// </summary>
        private static string ToSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Accepts a script name only if it is longer than six characters, contains a slash, has no
        /// ".." and no backslash, and ends with ".js" in any case. "202401/1.JS" passes, while
        /// "1.js" and "202401\1.js" fail. Button1_Click later takes the first six characters as the
        /// folder and the part from the last slash as the file name, relying on this shape.
        /// </summary>
        private static bool IsZoneJsName(string name)
        {
            return name != null && name.Length > 6 && name.IndexOf('/') >= 0 && name.IndexOf("..") < 0 && name.IndexOf('\\') < 0
                && name.EndsWith(".js", StringComparison.OrdinalIgnoreCase);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            Code.Admin A = new Code.Admin();
            // The admin name from the AdminUser cookie feeds every permission check below.
            string AdminName = Request.Cookies["AdminUser"].Values["name"];
            // A true result from Exists_Purview sends the user to NoPurview and stops the load;
            // editing an existing zone also needs code "23" on top of "22".
            if (A.Exists_Purview(AdminName, "22"))//权限检查
            {
                NoPurview();
                return;//权限验证
            }
            if (!IsPostBack)
            {
                // The channel list is filled only on the first load, so the user's choice survives
                // a postback.
                MyListDDLTree(0,"FromTree",ChannelID);
                string Action = q("Action");
                string ZoneID = ToSqlId(q("ZoneID"));
                if(Action =="ModifyZone")
                {
                    if (A.Exists_Purview(AdminName, "23"))//权限检查
                    {
                        NoPurview();
                        return;//权限验证
                    }
                    // ZoneID has already been reduced to digits by ToSqlId; when no row matches,
                    // an alert and redirect back to the management list are written and loading
                    // stops.
                    DataTable dtEdit = MyDataSet("select * from [AdZone] where id='" + ZoneID + "'", "drEdit").Tables[0];
                    if (dtEdit.Rows.Count == 0)
                    {
                        Response.Write("<script>alert('出现非法错误，请联系管理员');window.location='Advertise_AddZone_Manage.aspx'</script>");
                        return;
                    }
                    DataRow drEdit = dtEdit.Rows[0];
                    // Columns 1 and 2 are read by position, so this depends on the column order
                    // that select * returns for AdZone.
                    ChannelID.SelectedValue = drEdit[1].ToString();
                    string FullName = drEdit[2].ToString();
                    // Button1_Click stores the name prefixed with the channel in 【】 brackets, and
                    // only the text after the closing bracket is shown here. If no bracket is
                    // found, IndexOf gives -1, Index becomes 0 and the whole name is shown.
                    int Index = FullName.IndexOf("】")+1;
                    ZoneName.Value = FullName.Substring(Index);
                    // Disabled so the path, which names a file already on disk, cannot be changed
                    // while editing.
                    ZoneJSName.Enabled = false;//禁止修改路径
                    ZoneJSName.Text = drEdit["ZoneJsName"].ToString();
                    ZoneIntro.Value = drEdit["ZoneIntro"].ToString();
                    string EditZoneType = drEdit["ZoneType"].ToString();
                    // ZoneSetting holds the comma-separated values Button1_Click wrote for the
                    // type: types 2, 3 and 5 read three parts, type 4 reads two, and types 1 and 6
                    // read none.
                    string[] tmp = drEdit["ZoneSetting"].ToString().Split(',');
                    switch (EditZoneType)
	                {
                        case "1":
                            Radio1.Checked = true;
                        break;
                        case "2":
                            Radio2.Checked = true;
                            
                            Select1.Value=tmp[0].ToString();
                            Pop_Left.Value=tmp[1].ToString();
                            Pop_Top.Value=tmp[2].ToString();
                        break;
                        case "3":
                            Radio3.Checked=true;
                            Move_Left.Value=tmp[0].ToString();
                            Move_Top.Value=tmp[1].ToString();
                            Move_Delta.Value=tmp[2].ToString();
                        break;
                        case "4":
                            Radio4.Checked = true;
                            Fixed_Left.Value=tmp[0].ToString();
                            Fixed_Top.Value=tmp[1].ToString();
                        break;
                        case "5":
                            Radio5.Checked = true;
                            Select2.Value=tmp[0].ToString();
                            Float_Left.Value=tmp[1].ToString();
                            Float_Top.Value=tmp[2].ToString();
                        break;
                        case "6":
                            Radio6.Checked = true;
                        break;
                        // An unknown ZoneType writes the alert and redirect script, but the
                        // remaining fields below are still filled.
                        default:
                            Response.Write("<script>alert('出现非法错误，请联系管理员');window.location='Advertise_AddZone_Manage.aspx'</script>");
                        break;
	                }
                   
                    string SizeX = drEdit["ZoneWidth"].ToString();
                    string SizeY = drEdit["ZoneHeight"].ToString();
                    // Width 300 and height 250 give "300x250" for the size list, while the two
                    // text boxes get the raw numbers.
                    ZoneSize.Value = SizeX + "x" + SizeY;
                    ZoneWidth.Value = SizeX;
                    ZoneHeight.Value = SizeY;
                    ShowType.SelectedValue = drEdit["ShowType"].ToString();
                    // Only the exact "√" marker counts as active; any other stored value leaves
                    // the box unchecked.
                    if(drEdit["ZoneAction"].ToString()=="√")
                    {
                        Active.Checked = true;
                    }
                    else
                    {
                        Active.Checked = false;
                    }
                   
                }
                else//文件名自动获取，如果当月的1文件存在，自动检测文件夹内是否有2,3.以此类推         
                {
                    // For a new zone, if 1.js does not exist in the current month's folder under
                    // ~/AD, yyyyMM/1.JS is proposed; IsZoneJsName ignores case, so the upper-case
                    // extension still passes.
                    if (!File.Exists(Server.MapPath("~/AD/"+DateTime.Now.ToString("yyyyMM")+"/1.js")))
                    {
                        ZoneJSName.Text = DateTime.Now.ToString("yyyyMM") + "/1.JS";
                    }
                    else
                    {
                        int i = 1;//从1开始做初始
                        // The loop bound i grows each time file i.js exists, so the loop walks
                        // 1.js, 2.js and so on, stopping at the first missing number. With 1.js
                        // and 2.js present, i ends at 3 and the box shows yyyyMM/3.js. The file
                        // itself is only created later by Button1_Click.
                        for (int j = 0; j < i; j++)
                        {
                            //检测文件是否存在
                            if(File.Exists(Server.MapPath("~/AD/"+DateTime.Now.ToString("yyyyMM")+ "/"+i.ToString()+".js")))
                            {
                                 i+=1;//如果文件存在，变量+1
                                 if (!IsPostBack)
                                 {
                                     ZoneJSName.Text = (DateTime.Now.ToString("yyyyMM") + "/" + i.ToString() + ".js");
                                 }
                            }
                        }
                    }   
                }
               
            }
        }
        /// <summary>
        /// Saves the form. Each failing check shows a message and returns before any database
        /// write, and the empty script file is written only after the SQL step.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
             
            // Page_Load's edit-permission check runs only on the first load, so the postback
            // repeats it here.
            if (q("Action") == "ModifyZone" && new Code.Admin().Exists_Purview(Request.Cookies["AdminUser"].Values["name"], "23"))//权限检查
            {
                NoPurview();
                return;//权限验证
            }
            if (!IsZoneJsName(this.ZoneJSName.Text))
            {
                Response.Write("<script>alert('JS文件名格式不正确')</script>");
                return;
            }
            // The selected channel is rejected if any FromTree row has it as pid; zones can only
            // be attached to a channel that has no children.
            SqlDataReader drChild = MyDataReader("select pid from [FromTree] where pid='"+ToSqlText(ChannelID.SelectedValue.Trim())+"'");
            bool hasChild = drChild.Read();
            drChild.Close();
            if(hasChild)
            {
                LT1.Text = "←请选择子目录";
                return;
            }
            string Channelid,ZoneName, ZoneJSName, ZoneIntro, ZoneSourceSet, ZoneWidth, ZoneHeight;
            Channelid = ToSqlText(ChannelID.SelectedItem.Value);
            // The stored name is "【channel text】 " followed by the entered name; Page_Load strips
            // the bracketed prefix when editing.
            ZoneName = MyFormatstr("【" + ChannelID.SelectedItem.Text.Trim()+"】 ") + MyFormatstr(this.ZoneName.Value);//为栏目的描述添加标记，方便统计时识别
            ZoneJSName = MyFormatstr(this.ZoneJSName.Text);
            ZoneIntro = MyFormatstr(this.ZoneIntro.Value);
            // Stays empty for types 1 and 6, which store no position settings.
            ZoneSourceSet = "";
            ZoneWidth = ToSqlText(this.ZoneWidth.Value);
            ZoneHeight = ToSqlText(this.ZoneHeight.Value);
            string ShowType = this.ShowType.SelectedValue;
            string ShowText = null;
            // Maps the display mode to the text stored in ShowTypeText; the default case returns
            // before any SQL is run.
            switch (ShowType)
            {
                case "1":
                    ShowText = "随机";
                    break;
                case "2":
                    ShowText = "优先";
                    break;
                case "3":
                    ShowText = "循环";
                    break;
                default:
                    Response.Write("<script>alert('系统错误，请联系管理员')</script>");
                    return;
            }


            string ZoneAction = null;       
            if (Active.Checked == true)
            {
                ZoneAction = "√";
            }
            else
            {
                ZoneAction = "×";
            }

            string DATA1;
            string PopType, PopLeft, PopTop, MoveLeft, MoveTop, MoveDelta, FixedLeft, FixedTop, FloatType, FloatLeft, FloatTop;
            string Action = q("Action");
            // This is the same digit-only conversion as in Page_Load, and the result is used
            // unquoted in the update's where clause.
            string ZoneID = ToSqlId(q("ZoneID"));
            // Each zone type has its own block, written as a separate if rather than an else
            // branch. A block builds an update when Action is ModifyZone and an insert otherwise,
            // with ZoneType and ZoneTypeText fixed for that block.
            if (Radio1.Checked)
            {
                if (Action == "ModifyZone")
                {
                    // UpTime is written with ToShortDateString, so its format follows the server's
                    // current culture.
                    DATA1 = "update [AdZone] set ChannelID='" + Channelid + "',ZoneName='" + ZoneName + "',ZoneJsName='" + ZoneJSName + "',ZoneIntro='" + ZoneIntro + "',ZoneType='1'," +
                   "ZoneTypeText='矩形横幅',ZoneSetting='" + ZoneSourceSet + "',ZoneWidth='" + ZoneWidth + "'," +
                   "ZoneHeight='" + ZoneHeight + "',ZoneAction='" + ZoneAction + "',ShowType='" + ShowType + "',ShowTypeText='" + ShowText + "'," +
                    "UpTime='" + DateTime.Now.ToShortDateString() + "' where id=" + ZoneID;
                    MysqlExecute(DATA1);
                    // The alert and redirect take effect in the browser only after the response
                    // ends; the file step at the end of this method still runs in this request.
                    Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                }
                else
                {
                    DATA1 = "insert into [AdZone] (ChannelID,ZoneName,ZoneJsName,ZoneIntro,ZoneType,ZoneTypeText,ZoneSetting,ZoneWidth," +
                     "ZoneHeight,ZoneAction,ShowType,ShowTypeText,UpTime) values ('" + Channelid + "','" + ZoneName + "','" + ZoneJSName + "','" + ZoneIntro +
                     "','1','矩形横幅','" + ZoneSourceSet + "','" + ZoneWidth + "','" + ZoneHeight + "','" + ZoneAction + "','" + ShowType + "','" + ShowText + "'," +
                     "'" + DateTime.Now.ToShortDateString() + "')";
                    MysqlExecute(DATA1);
                    Response.Write("<script>alert('添加成功！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                }
               
            }
            if (Radio2.Checked)
            {  
                PopType=Select1.Value;
                PopLeft=Pop_Left.Value;
                PopTop=Pop_Top.Value;
                // Saved as "PopType,PopLeft,PopTop", the order Page_Load reads back into Select1,
                // Pop_Left and Pop_Top; quotes are doubled by ToSqlText.
                ZoneSourceSet = ToSqlText(PopType + "," + PopLeft + "," + PopTop);
                if (Action == "ModifyZone")
                {
                    DATA1 = "update [AdZone] set ChannelID='" + Channelid + "',ZoneName='" + ZoneName + "',ZoneJsName='" + ZoneJSName + "',ZoneIntro='" + ZoneIntro + "',ZoneType='2'," +
                    "ZoneTypeText='弹出窗口',ZoneSetting='" + ZoneSourceSet + "',ZoneWidth='" + ZoneWidth + "'," +
                    "ZoneHeight='" + ZoneHeight + "',ZoneAction='" + ZoneAction + "',ShowType='" + ShowType + "',ShowTypeText='" + ShowText + "'," +
                    "UpTime='" + DateTime.Now.ToShortDateString() + "' where id=" + ZoneID;
                    MysqlExecute(DATA1);
                    Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                }
                else
                {
                    DATA1 = "insert into [AdZone] (ChannelID,ZoneName,ZoneJsName,ZoneIntro,ZoneType,ZoneTypeText,ZoneSetting,ZoneWidth," +
                     "ZoneHeight,ZoneAction,ShowType,ShowTypeText,UpTime) values ('" + Channelid + "','" + ZoneName + "','" + ZoneJSName + "','" + ZoneIntro +
                     "','2','弹出窗口','" + ZoneSourceSet + "','" + ZoneWidth + "','" + ZoneHeight + "','" + ZoneAction + "','" + ShowType + "','" + ShowText + "'," +
                     "'" + DateTime.Now.ToShortDateString() + "')";
                    MysqlExecute(DATA1);
                    Response.Write("<script>alert('添加成功！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                }
               
            }
            if (Radio3.Checked)
            {
                MoveLeft = Move_Left.Value;
                MoveTop = Move_Top.Value;
                MoveDelta = Move_Delta.Value;
                // Saved as "left,top,delta" for a moving zone, matching the order Page_Load reads.
                ZoneSourceSet = ToSqlText(MoveLeft + "," + MoveTop + "," + MoveDelta);
                if (Action == "ModifyZone")
                {
                    DATA1 = "update [AdZone] set ChannelID='" + Channelid + "',ZoneName='" + ZoneName + "',ZoneJsName='" + ZoneJSName + "',ZoneIntro='" + ZoneIntro + "',ZoneType='3'," +
                     "ZoneTypeText='随屏移动',ZoneSetting='" + ZoneSourceSet + "',ZoneWidth='" + ZoneWidth + "'," +
                     "ZoneHeight='" + ZoneHeight + "',ZoneAction='" + ZoneAction + "',ShowType='" + ShowType + "',ShowTypeText='" + ShowText + "'," +
                     "UpTime='" + DateTime.Now.ToShortDateString() + "' where id=" + ZoneID;
                    MysqlExecute(DATA1);
                    Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                }
                else
                {
                    DATA1 = "insert into [AdZone] (ChannelID,ZoneName,ZoneJsName,ZoneIntro,ZoneType,ZoneTypeText,ZoneSetting,ZoneWidth," +
                   "ZoneHeight,ZoneAction,ShowType,ShowTypeText,UpTime) values ('" + Channelid + "','" + ZoneName + "','" + ZoneJSName + "','" + ZoneIntro +
                   "','3','随屏移动','" + ZoneSourceSet + "','" + ZoneWidth + "','" + ZoneHeight + "','" + ZoneAction + "','" + ShowType + "','" + ShowText + "'," +
                   "'" + DateTime.Now.ToShortDateString() + "')";
                    MysqlExecute(DATA1);
                    Response.Write("<script>alert('添加成功！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                }
               
            }
            if (Radio4.Checked)
            {
                 FixedLeft = Fixed_Left.Value;
                 FixedTop = Fixed_Top.Value;
                // A fixed zone stores only two values, so Page_Load reads two parts for type 4.
                ZoneSourceSet = ToSqlText(FixedLeft + "," + FixedTop);
                if (Action == "ModifyZone")
                {
                    DATA1 = "update [AdZone] set ChannelID='" + Channelid + "',ZoneName='" + ZoneName + "',ZoneJsName='" + ZoneJSName + "',ZoneIntro='" + ZoneIntro + "',ZoneType='4'," +
                           "ZoneTypeText='固定位置',ZoneSetting='" + ZoneSourceSet + "',ZoneWidth='" + ZoneWidth + "'," +
                           "ZoneHeight='" + ZoneHeight + "',ZoneAction='" + ZoneAction + "',ShowType='" + ShowType + "',ShowTypeText='" + ShowText + "'," +
                            "UpTime='" + DateTime.Now.ToShortDateString() + "' where id=" + ZoneID;
                    MysqlExecute(DATA1);
                    Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                }
                else
                {
                    DATA1 = "insert into [AdZone] (ChannelID,ZoneName,ZoneJsName,ZoneIntro,ZoneType,ZoneTypeText,ZoneSetting,ZoneWidth," +
                     "ZoneHeight,ZoneAction,ShowType,ShowTypeText,UpTime) values ('" + Channelid + "','" + ZoneName + "','" + ZoneJSName + "','" + ZoneIntro +
                     "','4','固定位置','" + ZoneSourceSet + "','" + ZoneWidth + "','" + ZoneHeight + "','" + ZoneAction + "','" + ShowType + "','" + ShowText + "'," +
                     "'" + DateTime.Now.ToShortDateString() + "')";
                    MysqlExecute(DATA1);
                    Response.Write("<script>alert('添加成功！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                }
               
            }
            if (Radio5.Checked)
            {
                 FloatType=Select2.Value;
                 FloatLeft=Float_Left.Value;
                FloatTop = Float_Top.Value;
                // Saved as "type,left,top" for a floating zone and read back into Select2,
                // Float_Left and Float_Top.
                ZoneSourceSet = ToSqlText(FloatType + "," + FloatLeft + "," + FloatTop);
                if (Action == "ModifyZone")
                {
                    DATA1 = "update [AdZone] set ChannelID='" + Channelid + "',ZoneName='" + ZoneName + "',ZoneJsName='" + ZoneJSName + "',ZoneIntro='" + ZoneIntro + "',ZoneType='5'," +
                    "ZoneTypeText='漂浮移动',ZoneSetting='" + ZoneSourceSet + "',ZoneWidth='" + ZoneWidth + "'," +
                    "ZoneHeight='" + ZoneHeight + "',ZoneAction='" + ZoneAction + "',ShowType='" + ShowType + "',ShowTypeText='" + ShowText + "'," +
                    "UpTime='" + DateTime.Now.ToShortDateString() + "' where id=" + ZoneID;
                    MysqlExecute(DATA1);
                    Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                }
                else
                {
                    DATA1 = "insert into [AdZone] (ChannelID,ZoneName,ZoneJsName,ZoneIntro,ZoneType,ZoneTypeText,ZoneSetting,ZoneWidth," +
                     "ZoneHeight,ZoneAction,ShowType,ShowTypeText,UpTime) values ('" + Channelid + "','" + ZoneName + "','" + ZoneJSName + "','" + ZoneIntro +
                     "','5','漂浮移动','" + ZoneSourceSet + "','" + ZoneWidth + "','" + ZoneHeight + "','" + ZoneAction + "','" + ShowType + "','" + ShowText + "'," +
                     "'" + DateTime.Now.ToShortDateString() + "')";
                    MysqlExecute(DATA1);
                    Response.Write("<script>alert('添加成功！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                }
               
            }
            if (Radio6.Checked)
            {
                if (Action == "ModifyZone")
                {
                    // Text-code zones keep no position settings.
                    DATA1 = "update [AdZone] set ChannelID='" + Channelid + "',ZoneName='" + ZoneName + "',ZoneJsName='" + ZoneJSName + "',ZoneIntro='" + ZoneIntro + "',ZoneType='6'," +
                   "ZoneTypeText='文字代码',ZoneSetting='',ZoneWidth='" + ZoneWidth + "'," +
                   "ZoneHeight='" + ZoneHeight + "',ZoneAction='" + ZoneAction + "',ShowType='" + ShowType + "',ShowTypeText='" + ShowText + "'," +
                    "UpTime='" + DateTime.Now.ToShortDateString() + "' where id=" + ZoneID;
                    MysqlExecute(DATA1);
                    Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                }
                else
                {
                    DATA1 = "insert into [AdZone] (ChannelID,ZoneName,ZoneJsName,ZoneIntro,ZoneType,ZoneTypeText,ZoneSetting,ZoneWidth," +
                    "ZoneHeight,ZoneAction,ShowType,ShowTypeText,UpTime) values ('" + Channelid + "','" + ZoneName + "','" + ZoneJSName + "','" + ZoneIntro +
                    "','6','文字代码',' ','" + ZoneWidth + "','" + ZoneHeight + "','" + ZoneAction + "','" + ShowType + "','" + ShowText + "'," +
                    "'" + DateTime.Now.ToShortDateString() + "')";
                    MysqlExecute(DATA1);
                    Response.Write("<script>alert('添加成功！');window.location='Advertise_AddZone_Manage.aspx'</script>");
                }
               
            }

            StreamWriter sw;
            // Takes the folder from the first six characters and the file name from the last slash
            // onward, leading slash included. For example, "202401/3.js" gives folder "202401" and
            // file "/3.js", which is appended to the mapped ~/AD/202401 path.
            string DirTemp = MyFormatstr(this.ZoneJSName.Text.Substring(0, 6));//年月
            string ShortName = MyFormatstr(this.ZoneJSName.Text);//完全的路径 
           int last= ShortName.LastIndexOf('/');//找出末尾出现／的位置，
            string filename=ShortName.Substring(last); //下面传输url需要文件名，所以再截取一次
            // The month folder is created only when it is missing; both branches then open the
            // same file path.
            string ji = Server.MapPath("~/AD/" + DirTemp);//路径变量
            //判断文件夹是否存在，文件夹不存在为创建文件夹，同时创建文件，存在则直接创建文件。
            if (!Directory.Exists(ji))
            {
                Directory.CreateDirectory(ji);
               
                // Opening with append set to false creates the file or truncates an existing one,
                // so the zone's script is left empty until it is regenerated from the management
                // page.
                sw = new StreamWriter(ji+filename, false, Encoding.GetEncoding("UTF-8"));        
            }
            else
            {
              
                sw = new StreamWriter(ji + filename, false, Encoding.GetEncoding("UTF-8"));
            }
          // Nothing is written, so flushing and closing just leaves an empty file on disk and
          // releases the handle.
          sw.Flush();
          sw.Close();
            
        
            
        }
    }
}
