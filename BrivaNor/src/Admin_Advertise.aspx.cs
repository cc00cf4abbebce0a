/*
 * Edits or adds a single advertisement row and then rebuilds the script file for the ad's zone. On
 * first load, Page_Load fills the zone list and, in ModifyAD mode, copies the stored row into the
 * controls of the matching ad type. Submit1_ServerClick reads those controls back and writes the
 * row through ExecuteAdSql with named parameters. It then picks a zone template by the zone's
 * ZoneType and passes it to WriteJs. The two upload handlers save a posted image or Flash file
 * under a timestamp name and put its URL into the form, so a later submit stores it.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor
{
    public partial class Admin_Advertise : Class1
    {
        /// <summary>
        /// Only used for the purview checks against the admin name held in session.
        /// </summary>
        private BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        /// <summary>
        /// Admin name read from the AdminUser cookie on each load.
        /// </summary>
        string session;
        protected void Page_Load(object sender, EventArgs e)
        {
            // AdminLogin runs before the cookie is read. If the AdminUser cookie is absent, the
            // indexer at the next line returns null and the Values access throws.
            AdminLogin();
            session = Request.Cookies["AdminUser"].Values["name"];
            // When Exists_Purview returns true for code "22", NoPurview is called and none of the
            // form is filled.
            if (CA.Exists_Purview(session, "22"))
                NoPurview();
            else
            {
                // Runs only on the first request. On postback the controls keep their posted and
                // ViewState values, and rebinding here would reset the zone choice before the
                // submit handler reads it.
                if (!IsPostBack)
                {
                    // Binding must come before SelectedValue is set below. Setting a ListBox
                    // SelectedValue that matches no item throws ArgumentOutOfRangeException, so a
                    // ZoneID or stored zone missing from AdZone fails there.
                    Select1.DataSource = MyDataSet("select [id],[ZoneName] from [AdZone]", "tb1").Tables[0].DefaultView;
                    Select1.DataTextField = "ZoneName";
                    Select1.DataValueField = "id";
                    Select1.DataBind();
                    string action = q("Action");
                    string ZoneID = q("ZoneID");
                    // Add mode only preselects the zone passed in the query string. Every other
                    // field stays empty.
                    if (action == "AddAD")
                    {
                        Select1.SelectedValue = ZoneID;
                    }
                    if (action == "ModifyAD")
                    {
                        // ToSafeId turns any non-integer ADID into "0" before it is joined into
                        // the query text, so no row is found for it.
                        string ADID = ToSafeId(q("ADID"));
                        DataTable dtEdit = MyDataSet("select * from Advertisement where id =" + ADID, "drEdit").Tables[0];
                        // No matching row shows an alert and sends the browser back to the ad
                        // list.
                        if (dtEdit.Rows.Count == 0)
                        {
                            Response.Write("<script>alert('出现非法错误，请联系管理员');window.location='Advertise_AddAD_Manage.aspx'</script>");
                            return;
                        }
                        DataRow drEdit = dtEdit.Rows[0];
                        Select1.SelectedValue = drEdit["ZoneID"].ToString();
                        ADName.Value = drEdit["ADName"].ToString();
                        // ADType values 1 to 5 choose the radio button and the field group. Flash
                        // reuses the ImgUrl, ImgWidth and ImgHeight columns for its own URL and
                        // size. Text, code and page ads keep their body in ADIntro.
                        switch (drEdit["ADType"].ToString())
                        {
                            case "1":
                                Radio1.Checked = true;
                                ImgUrl.Value = drEdit["ImgUrl"].ToString();
                                ImgWidth.Value = drEdit["ImgWidth"].ToString();
                                ImgHeight.Value = drEdit["ImgHeight"].ToString();
                                LinkUrl.Value = drEdit["LinkUrl"].ToString();
                                LinkAlt.Value = drEdit["LinkAlt"].ToString();
                                LinkTarget.SelectedValue = drEdit["LinkTarget"].ToString();
                                ADIntro.Value = drEdit["ADIntro"].ToString();
                                break;
                            case "2":
                                Radio2.Checked = true;
                                FlashUrl.Value = drEdit["ImgUrl"].ToString();
                                FlashWidth.Value = drEdit["ImgWidth"].ToString();
                                FlashHeight.Value = drEdit["ImgHeight"].ToString();
                                FlashWmode.SelectedValue = drEdit["FlashWmode"].ToString();
                                break;
                            case "3":
                                Radio3.Checked = true;
                                ADText.Value = drEdit["ADIntro"].ToString();
                                break;
                            case "4":
                                Radio4.Checked = true;
                                ADCode.Value = drEdit["ADIntro"].ToString();
                                break;
                            case "5":
                                Radio5.Checked = true;
                                WebFileUrl.Value = drEdit["ADIntro"].ToString();
                                break;
                            // An unknown ADType writes the alert script, but the method carries on
                            // and still fills the shared fields below.
                            default:
                                Response.Write("<script>alert('出现非法错误，请联系管理员');window.location='Advertise_AddAD_Manage.aspx'</script>");
                                break;
                        }
                        Priority.Value = drEdit["Priority"].ToString();
                        Views.Value = drEdit["Views"].ToString();
                        Clicks.Value = drEdit["Clicks"].ToString();
                        // Passed is stored as a "√" or "×" mark. Any value other than "√" leaves
                        // the box unchecked.
                        string iPassed = drEdit["Passed"].ToString();
                        if (iPassed == "√")
                        {
                            Passed.Checked = true;
                        }
                        else
                        {
                            Passed.Checked = false;
                        }
                    }
                }

            }
        }

        protected void Submit1_ServerClick(object sender, EventArgs e)
        {
            // Only the image and Flash types get an up-front empty-URL check. Text, code and page
            // bodies may be saved empty.
            if (ImgUrl.Value == "" && Radio1.Checked)
            {
                Response.Write("<script>alert('图片地址不能为空')</script>");
                return;
            }
            if (FlashUrl.Value == "" && Radio2.Checked)
            {
                Response.Write("<script>alert('动画地址不能为空')</script>");
                return;
            }

            string ZoneID, ADName, Priority, Views, Clicks;
            // Starts as the not-approved mark and becomes "√" only when the Passed box is checked.
            string Passed = "×";
            string sql;
            string action = q("Action");
            // In add mode this is usually "0". It is still bound as @ADID, which the insert
            // statement does not reference.
            string ADID = ToSafeId(q("ADID"));
            if (Select1.SelectedValue != "")
            {
                // For a ListBox, Text returns the selected value, so this reads the chosen zone
                // row. ZoneID is then taken from the row's first column.
                DataRow drAdZoneJs = MyDataSet("select * from AdZone where id='" + ToSafeId(Select1.Text) + "'", "sAdZoneJs").Tables[0].Rows[0];
                ZoneID = drAdZoneJs[0].ToString();
                ADName = MyFormatstr(this.ADName.Value);
                Priority = MyFormatstr(this.Priority.Value);
                Views = MyFormatstr(this.Views.Value);
                Clicks = MyFormatstr(this.Clicks.Value);
                if (this.Passed.Checked)
                    Passed = "√";
                // Each type branch is a separate if. If no radio is checked, no row is written,
                // but the zone script is still rebuilt below.
                if (Radio1.Checked)
                {
                    //图片类型
                    string ImgUrl = MyFormatstr(this.ImgUrl.Value);
                    string ImgWidth = MyFormatstr(this.ImgWidth.Value);
                    string ImgHeight = MyFormatstr(this.ImgHeight.Value);
                    string LinkUrl = MyFormatstr(this.LinkUrl.Value);
                    string LinkAlt = MyFormatstr(this.LinkAlt.Value);
                    string LinkTarget = this.LinkTarget.SelectedValue;
                    // The intro goes through FormatJsBody instead of MyFormatstr, so spaces, line
                    // breaks and quotes are turned into HTML-safe forms.
                    string ADIntro = FormatJsBody(this.ADIntro.Value);
                    if (action == "ModifyAD")//修改模式
                    {
                        sql = "update [Advertisement] set ZoneID=@ZoneID,ADType=@ADType,ADTypeText=@ADTypeText,ADName=@ADName,ImgUrl=@ImgUrl,ImgWidth=@ImgWidth,ImgHeight=@ImgHeight,FlashWmode=@FlashWmode,ADIntro=@ADIntro,LinkUrl=@LinkUrl,LinkTarget=@LinkTarget,Priority=@Priority,Views=@Views,Clicks=@Clicks,Passed=@Passed where id=@ADID";
                        // Arguments follow the ExecuteAdSql parameter order. FlashWmode is fixed
                        // at "0" for image ads.
                        ExecuteAdSql(sql, ZoneID, "1", "图片", ADName, ImgUrl, ImgWidth, ImgHeight, "0", ADIntro, LinkUrl, LinkTarget, Priority, Views, Clicks, Passed, ADID);
                        Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddAD_Manage.aspx'</script>");
                    }
                    else//添加模式
                    {
                        sql = "insert into [Advertisement] (ZoneID,ADType,ADTypeText,ADName,ImgUrl,ImgWidth,ImgHeight,FlashWmode,ADIntro,LinkUrl,LinkTarget,Priority,Views,Clicks,Passed) values (@ZoneID,@ADType,@ADTypeText,@ADName,@ImgUrl,@ImgWidth,@ImgHeight,@FlashWmode,@ADIntro,@LinkUrl,@LinkTarget,@Priority,@Views,@Clicks,@Passed)";
                        ExecuteAdSql(sql, ZoneID, "1", "图片", ADName, ImgUrl, ImgWidth, ImgHeight, "0", ADIntro, LinkUrl, LinkTarget, Priority, Views, Clicks, Passed, ADID);
                        Response.Write("<script>alert('添加成功！');window.location='Advertise_AddAD_Manage.aspx'</script>");
                    }
                }
                if (Radio2.Checked)
                {
                    //动画类型
                    string FlashUrl = MyFormatstr(this.FlashUrl.Value);
                    string FlashWidth = MyFormatstr(this.FlashWidth.Value);
                    string FlashHeight = MyFormatstr(this.FlashHeight.Value);
                    string FlashWmode = this.FlashWmode.SelectedValue;
                    if (action == "ModifyAD")//修改模式
                    {
                        sql = "update [Advertisement] set ZoneID=@ZoneID,ADType=@ADType,ADTypeText=@ADTypeText,ADName=@ADName,ImgUrl=@ImgUrl,ImgWidth=@ImgWidth,ImgHeight=@ImgHeight,FlashWmode=@FlashWmode,ADIntro=@ADIntro,LinkUrl=@LinkUrl,LinkTarget=@LinkTarget,Priority=@Priority,Views=@Views,Clicks=@Clicks,Passed=@Passed where id=@ADID";
                        // The Flash URL, width and height go into the image columns. Intro, link
                        // URL and link target are bound as empty strings.
                        ExecuteAdSql(sql, ZoneID, "2", "动画", ADName, FlashUrl, FlashWidth, FlashHeight, FlashWmode, "", "", "", Priority, Views, Clicks, Passed, ADID);
                        Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddAD_Manage.aspx'</script>");
                    }
                    else//添加模式
                    {
                        sql = "insert into [Advertisement] (ZoneID,ADType,ADTypeText,ADName,ImgUrl,ImgWidth,ImgHeight,FlashWmode,ADIntro,LinkUrl,LinkTarget,Priority,Views,Clicks,Passed) values (@ZoneID,@ADType,@ADTypeText,@ADName,@ImgUrl,@ImgWidth,@ImgHeight,@FlashWmode,@ADIntro,@LinkUrl,@LinkTarget,@Priority,@Views,@Clicks,@Passed)";
                        ExecuteAdSql(sql, ZoneID, "2", "动画", ADName, FlashUrl, FlashWidth, FlashHeight, FlashWmode, "", "", "", Priority, Views, Clicks, Passed, ADID);
                        Response.Write("<script>alert('添加成功！');window.location='Advertise_AddAD_Manage.aspx'</script>");
                    }
                }
                if (Radio3.Checked)
                {
                    //文本类型
                    string ADText = FormatJsBody(this.ADText.Value);
                    if (action == "ModifyAD")//修改模式
                    {
                        sql = "update [Advertisement] set ZoneID=@ZoneID,ADType=@ADType,ADTypeText=@ADTypeText,ADName=@ADName,ImgUrl=@ImgUrl,ImgWidth=@ImgWidth,ImgHeight=@ImgHeight,FlashWmode=@FlashWmode,ADIntro=@ADIntro,LinkUrl=@LinkUrl,LinkTarget=@LinkTarget,Priority=@Priority,Views=@Views,Clicks=@Clicks,Passed=@Passed where id=@ADID";
                        // Text ads store their formatted body in ADIntro. Image URL is empty and
                        // the size and wmode fields are "0".
                        ExecuteAdSql(sql, ZoneID, "3", "文本", ADName, "", "0", "0", "0", ADText, "", "", Priority, Views, Clicks, Passed, ADID);
                        Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddAD_Manage.aspx'</script>");
                    }
                    else//添加模式
                    {
                        sql = "insert into [Advertisement] (ZoneID,ADType,ADTypeText,ADName,ImgUrl,ImgWidth,ImgHeight,FlashWmode,ADIntro,LinkUrl,LinkTarget,Priority,Views,Clicks,Passed) values (@ZoneID,@ADType,@ADTypeText,@ADName,@ImgUrl,@ImgWidth,@ImgHeight,@FlashWmode,@ADIntro,@LinkUrl,@LinkTarget,@Priority,@Views,@Clicks,@Passed)";
                        ExecuteAdSql(sql, ZoneID, "3", "文本", ADName, "", "0", "0", "0", ADText, "", "", Priority, Views, Clicks, Passed, ADID);
                        Response.Write("<script>alert('添加成功！');window.location='Advertise_AddAD_Manage.aspx'</script>");
                    }
                }
                if (Radio4.Checked)
                {
                    //代码类型
                    string ADCode = FormatJsBody(this.ADCode.Value);
                    if (action == "ModifyAD")//修改模式
                    {
                        sql = "update [Advertisement] set ZoneID=@ZoneID,ADType=@ADType,ADTypeText=@ADTypeText,ADName=@ADName,ImgUrl=@ImgUrl,ImgWidth=@ImgWidth,ImgHeight=@ImgHeight,FlashWmode=@FlashWmode,ADIntro=@ADIntro,LinkUrl=@LinkUrl,LinkTarget=@LinkTarget,Priority=@Priority,Views=@Views,Clicks=@Clicks,Passed=@Passed where id=@ADID";
                        // Code ads use the same layout as text ads, with the type "4" and the
                        // formatted code in ADIntro.
                        ExecuteAdSql(sql, ZoneID, "4", "代码", ADName, "", "0", "0", "0", ADCode, "", "", Priority, Views, Clicks, Passed, ADID);
                        Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddAD_Manage.aspx'</script>");
                    }
                    else//添加模式
                    {
                        sql = "insert into [Advertisement] (ZoneID,ADType,ADTypeText,ADName,ImgUrl,ImgWidth,ImgHeight,FlashWmode,ADIntro,LinkUrl,LinkTarget,Priority,Views,Clicks,Passed) values (@ZoneID,@ADType,@ADTypeText,@ADName,@ImgUrl,@ImgWidth,@ImgHeight,@FlashWmode,@ADIntro,@LinkUrl,@LinkTarget,@Priority,@Views,@Clicks,@Passed)";
                        ExecuteAdSql(sql, ZoneID, "4", "代码", ADName, "", "0", "0", "0", ADCode, "", "", Priority, Views, Clicks, Passed, ADID);
                        Response.Write("<script>alert('添加成功！');window.location='Advertise_AddAD_Manage.aspx'</script>");
                    }
                }
                if (Radio5.Checked)
                {
                    //文件类型
                    string WebFileUrl = FormatJsBody(this.WebFileUrl.Value);
                    if (action == "ModifyAD")//修改模式
                    {
                        sql = "update [Advertisement] set ZoneID=@ZoneID,ADType=@ADType,ADTypeText=@ADTypeText,ADName=@ADName,ImgUrl=@ImgUrl,ImgWidth=@ImgWidth,ImgHeight=@ImgHeight,FlashWmode=@FlashWmode,ADIntro=@ADIntro,LinkUrl=@LinkUrl,LinkTarget=@LinkTarget,Priority=@Priority,Views=@Views,Clicks=@Clicks,Passed=@Passed where id=@ADID";
                        // Page-type ads keep the file URL in ADIntro after FormatJsBody, with the
                        // type text "页面".
                        ExecuteAdSql(sql, ZoneID, "5", "页面", ADName, "", "0", "0", "0", WebFileUrl, "", "", Priority, Views, Clicks, Passed, ADID);
                        Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddAD_Manage.aspx'</script>");
                    }
                    else//添加模式
                    {
                        sql = "insert into [Advertisement] (ZoneID,ADType,ADTypeText,ADName,ImgUrl,ImgWidth,ImgHeight,FlashWmode,ADIntro,LinkUrl,LinkTarget,Priority,Views,Clicks,Passed) values (@ZoneID,@ADType,@ADTypeText,@ADName,@ImgUrl,@ImgWidth,@ImgHeight,@FlashWmode,@ADIntro,@LinkUrl,@LinkTarget,@Priority,@Views,@Clicks,@Passed)";
                        ExecuteAdSql(sql, ZoneID, "5", "页面", ADName, "", "0", "0", "0", WebFileUrl, "", "", Priority, Views, Clicks, Passed, ADID);
                        Response.Write("<script>alert('添加成功！');window.location='Advertise_AddAD_Manage.aspx'</script>");
                    }
                }
            }
            else
            {
                Response.Write("<script>alert('请选择此广告所属版位')</script>");
                return;
            }
            // Runs after any branch above, including the update and insert paths. The zone row is
            // read again so its ZoneType can select the template.
            DataRow drGetZoneType = MyDataSet("select * from AdZone where id='" + ToSafeId(Select1.Text) + "'", "sAdZoneJs").Tables[0].Rows[0];
            // ZoneType 1 to 6 maps to one template file each. WriteJs gets the template path and
            // the zone id.
            switch (drGetZoneType["ZoneType"].ToString())
            {
                case "1":
                    WriteJs("/AD/ADTemplate/Template_Banner.js", drGetZoneType["id"].ToString());
                    break;
                case "2":
                    WriteJs("/AD/ADTemplate/Template_Pop.js", drGetZoneType["id"].ToString());
                    break;
                case "3":
                    WriteJs("/AD/ADTemplate/Template_Move.js", drGetZoneType["id"].ToString());
                    break;
                case "4":
                    WriteJs("/AD/ADTemplate/Template_Fixed.js", drGetZoneType["id"].ToString());
                    break;
                case "5":
                    WriteJs("/AD/ADTemplate/Template_Float.js", drGetZoneType["id"].ToString());
                    break;
                case "6":
                    WriteJs("/AD/ADTemplate/Template_Code.js", drGetZoneType["id"].ToString());
                    break;
                // Any other ZoneType writes a plain notice and no script is rebuilt.
                default:
                    Response.Write("模板未找到");
                    break;
            }

        }

        /// <summary>
        /// Accepts only bmp, jpeg, pjpeg or gif content types up to 2048000 bytes. Empty file name,
        /// wrong type and oversize each end with an alert and nothing saved.
        /// </summary>
        protected void UpImgButton_Click(object sender, EventArgs e)
        {
            if (FileUpload1.PostedFile.FileName != "")
            {
                if (FileUpload1.PostedFile.ContentType == "image/bmp" || FileUpload1.PostedFile.ContentType == "image/jpeg" || FileUpload1.PostedFile.ContentType == "image/pjpeg" || FileUpload1.PostedFile.ContentType == "image/gif")
                {
                    int iFileBytes = FileUpload1.PostedFile.ContentLength;
                    if (iFileBytes <= 2048000)
                    {
                        string FileName = FileUpload1.PostedFile.FileName;
                        int i = FileName.LastIndexOf(".");
                        // The extension comes from the content type, not the uploaded name:
                        // "image/bmp" gives .bmp, "image/gif" gives .gif, and both jpeg types give
                        // .jpg.
                        string fileExtension = FileUpload1.PostedFile.ContentType == "image/bmp" ? ".bmp" : FileUpload1.PostedFile.ContentType == "image/gif" ? ".gif" : ".jpg";
                        // The name is the current time to the second plus the extension. Two
                        // uploads of the same type within one second get the same name and the
                        // second overwrites the first.
                        string MyFileName = System.DateTime.Now.ToString("yyyyMMddHHmmss") + fileExtension;
                        // Putting the URL into the ImgUrl field lets the next Submit1 click pass
                        // the empty-URL check and store this path.
                        ImgUrl.Value = "/AD/UploadAdPic/" + MyFileName;
                        FileUpload1.PostedFile.SaveAs(Server.MapPath("~/AD/UploadAdPic/" + MyFileName));
                    }
                    else
                    {
                        Response.Write("<script>alert('文件大了，请勿超过2M')</script>");
                    }
                }
                else
                {
                    Response.Write("<script>alert('文件格式被禁止，只支持jpeg bmp gif格式的图片')</script>");
                }
            }
            else
            {
                Response.Write("<script>alert('图片地址不能为空')</script>");
            }
        }

        /// <summary>
        /// Same flow as the image upload, limited to the "application/x-shockwave-flash" content
        /// type and 4096000 bytes, and always saved as .swf.
        /// </summary>
        protected void UpFlashButton_Click(object sender, EventArgs e)
        {
            if (FileUpload_Flash.PostedFile.FileName != "")
            {
                if (FileUpload_Flash.PostedFile.ContentType == "application/x-shockwave-flash")
                {
                    int iFileBytes = FileUpload_Flash.PostedFile.ContentLength;
                    if (iFileBytes <= 4096000)
                    {
                        string FileName = FileUpload_Flash.PostedFile.FileName;
                        int i = FileName.LastIndexOf(".");
                        string fileExtension = ".swf";
                        string MyFileName = System.DateTime.Now.ToString("yyyyMMddHHmmss") + fileExtension;
                        // Filling FlashUrl lets the later submit save this path in the ImgUrl
                        // column for Flash ads.
                        FlashUrl.Value = "/AD/UploadAdFlash/" + MyFileName;
                        FileUpload_Flash.PostedFile.SaveAs(Server.MapPath("/AD/UploadAdFlash/" + MyFileName));
                    }
                    else
                    {
                        Response.Write("<script>alert('文件大了，请勿超过4M')</script>");
                    }
                }
                else
                {
                    Response.Write("<script>alert('文件格式被禁止，只支持SWF动画格式')</script>");
                }
            }
            else
            {
                Response.Write("<script>alert('动画地址不能为空')</script>");
            }
        }

        /// <summary>
        /// Replacements are plain, case-sensitive string swaps. For example, "it's a\r\nselect"
        /// becomes "it＇s&amp;nbsp;a&lt;br&gt;Ｓelect", while "SELECT" is left as is.
        /// </summary>
        protected string FormatJsBody(string strbody)
        {
            strbody = strbody.Replace(" ", "&nbsp;");
            strbody = strbody.Replace("\r\n", "<br>");
            strbody = strbody.Replace("'", "＇");
            strbody = strbody.Replace("select", "Ｓelect");
            return strbody;
        }

        /// <summary>
        /// Normalises a query or control value to an integer string. "12" and " 012 " give "12".
        /// "12abc", "" and out-of-range values such as "99999999999" give "0".
        /// </summary>
        private static string ToSafeId(string value)
        {
            int id;
            return int.TryParse(value, out id) ? id.ToString() : "0";
        }

        /// <summary>
        /// Binds all sixteen named parameters whatever the statement uses, so one method serves
        /// both the update and the insert. Null text values become "", except adType, adTypeText,
        /// passed and adId. The using blocks close the connection after the single ExecuteNonQuery.
        /// </summary>
        private void ExecuteAdSql(string sql, string zoneId, string adType, string adTypeText, string adName, string imgUrl, string imgWidth, string imgHeight, string flashWmode, string adIntro, string linkUrl, string linkTarget, string priority, string views, string clicks, string passed, string adId)
        {
            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["0745Job"].ToString()))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                cmd.Parameters.AddWithValue("@ZoneID", zoneId ?? "");
                cmd.Parameters.AddWithValue("@ADType", adType);
                cmd.Parameters.AddWithValue("@ADTypeText", adTypeText);
                cmd.Parameters.AddWithValue("@ADName", adName ?? "");
                cmd.Parameters.AddWithValue("@ImgUrl", imgUrl ?? "");
                cmd.Parameters.AddWithValue("@ImgWidth", imgWidth ?? "");
                cmd.Parameters.AddWithValue("@ImgHeight", imgHeight ?? "");
                cmd.Parameters.AddWithValue("@FlashWmode", flashWmode ?? "");
                cmd.Parameters.AddWithValue("@ADIntro", adIntro ?? "");
                cmd.Parameters.AddWithValue("@LinkUrl", linkUrl ?? "");
                cmd.Parameters.AddWithValue("@LinkTarget", linkTarget ?? "");
                cmd.Parameters.AddWithValue("@Priority", priority ?? "");
                cmd.Parameters.AddWithValue("@Views", views ?? "");
                cmd.Parameters.AddWithValue("@Clicks", clicks ?? "");
                cmd.Parameters.AddWithValue("@Passed", passed);
                cmd.Parameters.AddWithValue("@ADID", adId);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }
    }
}
