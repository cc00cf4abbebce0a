/*
 * Lets a logged-in company edit its Company_Basemeans profile. Page_Load calls MyqyLogin, takes
 * the company name from the qyUser cookie into qy_User, and on first load fills the industry list
 * from TradeTree. It then copies the stored row into the form controls, mostly by column position.
 * Button2_Click gathers and escapes the form values into private fields and resolves the region,
 * logo and show/hide flags. It then sends one batch of three UPDATE statements: profile, posting
 * company name and map coordinates. ss returns map script text chosen by
 * HHLimit.Command.s_copyright.
 */
namespace BrivaNor {
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using ClassLibrary1;
    using HHLimit;
    using BrivaNor.Code;

    public class Company_reg_Basemeans: Class1 {
        protected HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected BrivaNor.Company.LeftDH LeftPage;
        protected TextBox TextBox1;
        protected TextBox TextBox2;
        protected DropDownList DropDownList1;
        protected DropDownList DropDownList2;
        protected HtmlInputHidden workadd;
        protected TextBox TextBox4;
        protected HtmlInputFile File1;
        protected Label Label1;
        protected HtmlInputText mapkey_Text;
        protected TextBox TextBox5;
        protected RadioButtonList RadioButtonList1;
        protected HtmlInputText TextBox6;
        protected CheckBoxList CheckBoxList1;
        protected TextBox TextBox7;
        protected TextBox TextBox8;
        protected TextBox TextBox9;
        protected TextBox TextBox10;
        protected TextBox TextBox11;
        protected HtmlInputCheckBox yc_lxdh;
        protected TextBox TextBox12;
        protected TextBox TextBox13;
        protected HtmlInputCheckBox yc_email;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox TextBox14;
        protected TextBox TextBox15;
        protected TextBox TextBox16;
        protected Button Button2;
        protected Label Label2;
        protected ascx_PageFooter PageFooter;

        protected void Page_Load(object sender, System.EventArgs e) {
            MyqyLogin();
            // The cookie is read without a null check, so this relies on the qyUser cookie being
            // present after MyqyLogin. The name is URL-decoded and its quotes doubled, and every
            // query in the class uses it.
            qy_User = SqlText(Server.UrlDecode(Request.Cookies["qyUser"]["name"]));

            // On postback the controls keep the posted values; reloading the stored row here would
            // overwrite the user's edits.
            if (!IsPostBack) {
                string sql2 = "select * from [TradeTree]";
                DropDownList2.DataSource = MyDataSet(sql2, "Tb1").Tables["Tb1"].DefaultView;
                DropDownList2.DataTextField = "name";
                // Text and value are both the name, because the stored qyhy is selected by name
                // below. A stored value missing from the list makes SelectedValue throw
                // ArgumentOutOfRangeException.
                DropDownList2.DataValueField = "name";
                DropDownList2.DataBind();

                //从数据库中调出数据
                System.Data.SqlClient.SqlDataReader dataread = MyDataReader("select * from [Company_Basemeans] where pname='" + qy_User + "'");
                if (!IsPostBack && dataread.Read()) {
                    // Columns are read by ordinal (2, 3, 5, 6, 9 and 11 to 23). Reordering or
                    // inserting columns in Company_Basemeans would put data into the wrong boxes.
                    TextBox1.Text = dataread[2].ToString();
                    TextBox2.Text = dataread[3].ToString();
                    DropDownList1.SelectedValue = dataread[5].ToString();
                    DropDownList2.SelectedValue = dataread[6].ToString();
                    // s_from takes the form "region,regionId", the same shape Button2_Click splits
                    // from workadd.
                    s_from = dataread["qyfrom"].ToString() + "," + dataread["qyfromid"].ToString();
                    _mapkey = mapkey_Text.Value = dataread["mapKey"].ToString();
                    TextBox4.Text = dataread[9].ToString();
                    TextBox5.Text = dataread[11].ToString();
                    RadioButtonList1.SelectedValue = dataread[12].ToString();
                    TextBox6.Value = dataread[13].ToString();
                    TextBox7.Text = dataread[14].ToString();
                    TextBox8.Text = dataread[15].ToString();
                    TextBox9.Text = dataread[16].ToString();
                    TextBox10.Text = dataread[17].ToString();
                    string strbzzx = dataread["bztx"].ToString();
                    for (int j = 0; j < CheckBoxList1.Items.Count; j++) {
                        // A box is checked when its value occurs anywhere in the stored
                        // comma-joined bztx text.
                        if (strbzzx.Contains(CheckBoxList1.Items[j].Value)) {
                            CheckBoxList1.Items[j].Selected = true;
                        }
                    }
                    TextBox11.Text = dataread[18].ToString();
                    TextBox12.Text = dataread[19].ToString();
                    TextBox13.Text = dataread[20].ToString();
                    TextBox14.Text = dataread[21].ToString();
                    TextBox15.Text = dataread[22].ToString();
                    TextBox16.Text = dataread[23].ToString();
                    _ShoworDisable = dataread["ShowOrDisable"].ToString();
                    if (!string.IsNullOrEmpty(_ShoworDisable)) {
                        // An "s_" entry means shown, so its hide box is left unchecked; anything
                        // else checks it. For example, "s_lxdh,d_email" unchecks yc_lxdh and
                        // checks yc_email, and a one-element value checks yc_email.
                        string[] tempArray = _ShoworDisable.Split(',');
                        yc_lxdh.Checked = (tempArray[0] == "s_lxdh") ? false : true;
                        yc_email.Checked = (tempArray.Length > 1 && tempArray[1] == "s_email") ? false : true;
                    }
                }
                dataread.Close();
            }
        }

        /// <summary>
        /// Saves the edited profile, redirecting to issuejob.aspx on success or showing the error
        /// and returning to Default.aspx on failure.
        /// </summary>
        protected void Button2_Click(object sender, System.EventArgs e) {
            //编制特性
            string strbzzx = "";
            // For example, selecting A and B builds "A,B,", which TrimEnd turns into "A,B", the
            // form Page_Load reads back.
            foreach (ListItem li in CheckBoxList1.Items) {
                if (li.Selected) {
                    strbzzx = strbzzx + li.Value + ",";
                }
            }
            strbzzx = strbzzx.TrimEnd(',');

            // Requires a Company_Login row for qy_User, since Rows[0] is taken directly.
            DataRow dr = MyDataSet("select [qyname],[question],[answer] from [Company_Login] where qyname='" + qy_User + "'", "tb0").Tables["tb0"].Rows[0];
            s_name = dr[0].ToString();
            s_que = dr[1].ToString();
            s_ans = dr[2].ToString();

            TB1 = MyFormatstr(TextBox1.Text);
            TB2 = MyFormatstr(TextBox2.Text);
            DDL1 = SqlText(DropDownList1.SelectedValue);
            DDL2 = SqlText(DropDownList2.SelectedValue);

            // When workadds holds the literal "选择", no region was picked and the stored one is
            // kept. Otherwise workadd must split into at least two parts, for example "X,12" gives
            // DDL3 "X" and DDL3ID "12".
            if (!Request["workadds"].ToString().Contains("选择")) {
                string[] arr = Request["workadd"].Split(',');
                DDL3 = SqlText(arr[0]);
                DDL3ID = SqlText(arr[1]);
            } else {
                System.Data.SqlClient.SqlDataReader structread = MyDataReader("select qyfrom,qyfromid from Company_Basemeans where pname='" + qy_User + "'");
                if (structread.Read()) {
                    DDL3 = SqlText(structread["qyfrom"].ToString());
                    DDL3ID = SqlText(structread["qyfromid"].ToString());
                    // The reader is closed in both branches, before JsWindows and return.
                    structread.Close();
                } else {
                    structread.Close();
                    JsWindows("请选择公司所在区域");
                    return;
                }
            }

            TB4 = MyFormatstr(TextBox4.Text);

            if (File1.PostedFile.FileName != "") {
                BrivaNor.BLL.Config.SizeConfig size = new BrivaNor.BLL.Config.SizeConfig();
                // Checks the posted file against the MIME list, the extension list and the C_Logo
                // size limit.
                bool isupload = BrivaNor.Code.UpLoadFile.upLoadFile(File1, "image/bmp,image/jpeg,image/pjpeg,image/gif,image/x-png,image/png", "gif,bmp,jpg,png", int.Parse(size.C_Logo));
                if (isupload) {
                    string filename = File1.PostedFile.FileName;
                    int subLocation = filename.LastIndexOf(".");
                    // The extension is taken from the last dot and lowercased. For example,
                    // "Logo.PNG" becomes ".png", saved as 32 hex digits (Guid "N" format) plus
                    // ".png".
                    string subName = filename.Substring(subLocation).ToLower();
                    newfilename = Guid.NewGuid().ToString("N") + subName;
                    File1.PostedFile.SaveAs(Server.MapPath("UpImage\\" + newfilename));
                    string relativeFilePath = Server.MapPath("UpImage\\" + newfilename);
                    netHack hackfile = new netHack();
                    // When ReadFile returns true, the saved file is deleted and the user is sent
                    // to Login_Out.aspx without saving anything.
                    bool isHack = hackfile.ReadFile(relativeFilePath, "企业用户：" + qy_User, Server.MapPath("\\hacktxt.txt"));
                    if (isHack) {
                        System.IO.File.Delete(relativeFilePath);
                        JsWindows("【警告】检测到非法文件，已删除文件。系统将强行退出该帐号状态！【警告】", "Login_Out.aspx");
                        return;
                    }
                } else {
                    // Integer division, so for example a C_Logo of 204800 shows as 204KB.
                    Label1.Text = "图片不要超过" + int.Parse(size.C_Logo) / 1000 + "KB。或文件格式被禁止，只支持jpeg bmp gif png格式的图片";
                    return;
                }
            } else {
                // Without an upload the stored qyimg is kept, or "nologo.gif" is used when there
                // is no row.
                System.Data.SqlClient.SqlDataReader imgDR = MyDataReader("select [qyimg] from [Company_Basemeans] where pname='" + qy_User + "'");
                if (imgDR.Read()) {
                    newfilename = imgDR[0].ToString();
                } else {
                    newfilename = "nologo.gif";
                }
                imgDR.Close();
            }

            mapKey = SqlText(mapkey_Text.Value.Trim());
            TB5 = MyFormatstr(TextBox5.Text);
            RB1 = SqlText(RadioButtonList1.SelectedValue);
            TB6 = MyFormatstr(TextBox6.Value);
            TB7 = MyFormatstr(TextBox7.Text);
            TB8 = MyFormatstr(TextBox8.Text);
            TB9 = MyFormatstr(TextBox9.Text);
            TB10 = MyFormatstr(TextBox10.Text);
            TB11 = MyFormatstr(TextBox11.Text);
            TB12 = MyFormatstr(TextBox12.Text);
            TB13 = MyFormatstr(TextBox13.Text);
            TB14 = MyFormatstr(TextBox14.Text);
            TB15 = MyFormatstr(TextBox15.Text);
            TB16 = MyFormatstr(TextBox16.Text);

            // Checking a box means hide. Unchecked gives the "s_" form and checked gives "d_", for
            // example "s_lxdh,d_email".
            if (!yc_lxdh.Checked) {
                _Show1 = "s_lxdh";
            } else {
                _Show1 = "d_lxdh";
            }

            if (!yc_email.Checked) {
                _Show2 = "s_email";
            } else {
                _Show2 = "d_email";
            }
            _ShoworDisable = _Show1 + "," + _Show2;

            if (string.IsNullOrEmpty(mapKey)) {//默认地图经纬度
                // This default coordinate pair is stored when the map field is left empty.
                mapKey = "112.873138,28.168011";
            }

            try {
                // mapKey needs a comma; without one, keyArray[1] throws and the catch below
                // reports the error.
                string[] keyArray = mapKey.Split(',');//分离经纬度
                // All three statements go in one MysqlExecute call. invite_info.qyname2 follows
                // the new company name, and the mapkey UPDATE changes nothing if that user has no
                // row there.
                string s = "update Company_Basemeans set qyname='" + TB1 + "',qyname_en='" + TB2 + "',qytype='" + DDL1 + "',qyhy='" + DDL2 + "',qyfrom='" + DDL3 + "',qyfromid='" + DDL3ID + "',qymoney='" + TB4 + "',qyimg='" + newfilename + "',qyfrdb='" + TB5 + "',qyrycount='" + RB1 + "',qycltime='" + TB6 + "',qyjj='" + TB7 + "',qylxbm='" + TB8 + "',qylxr='" + TB9 + "',qylxrzw='" + TB10 + "',qylxmobile='" + TB11 + "',qyqq='" + TB12 + "',qyemail='" + TB13 + "',qycz='" + TB14 + "',qydizhi='" + TB15 + "',qyhttp='" + TB16 + "',mapKey='" + mapKey + "',showordisable='" + _ShoworDisable + "',bztx='" + strbzzx + "' where pname='" + qy_User + "';";
                s += "update invite_info set qyname2='" + TB1 + "' where qyname='" + qy_User + "';";
                s += "update mapkey set map_x='" + keyArray[0] + "', map_y='" + keyArray[1] + "' where username='" + qy_User + "'";
                MysqlExecute(s);
                JsWindows("基本资料修改成功，请发布您需要招聘的岗位！", "issuejob.aspx");
            } catch (Exception ex) {
                // Any exception from building or running the batch is shown with its message,
                // followed by a redirect to Default.aspx.
                JsWindows("基本资料提交出错！" + ex.Message, "Default.aspx");
            }
        }

        public static string ss() {
            if (HHLimit.Command.s_copyright().Contains("未")) {
                return @"var myCopyright = new BMap.CopyrightControl({ offset: new BMap.Size(155, -2) }) //设置版权信息偏移量    
            map.addControl(myCopyright); //为地图添加版权控件    
            myCopyright.addCopyright({ id: 1, 
            content: '<a href=""http://www.www.vendor.example"" target=_blank><img src=""http://www.vendor.example/images/logo.gif"" /> 星河人才系统，为大型招聘网站及政府人事局所推荐的专业安全的人才系统平台。</a>' })
            var contextMenu = new BMap.ContextMenu();";
            } else {
                return "var contextMenu = new BMap.ContextMenu();";
            }
        }

        /// <summary>
        /// Doubles single quotes for use inside SQL literals; null stays null.
        /// </summary>
        private static string SqlText(string value) {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// These are set in Button2_Click and used only to build its UPDATE. A new page instance is
        /// created per request, so they hold nothing between requests.
        /// </summary>
        string TB1;
        string TB2;
        string TB3;
        string TB4;
        string TB5;
        string TB6;
        string TB7;
        string TB8;
        string TB9;
        string TB10;
        string TB11;
        string TB12;
        string TB13;
        string TB14;
        string TB15;
        string TB16;
        string mapKey;
        string _ShoworDisable;
        string DDL1;
        string DDL2;
        string DDL3;
        string DDL3ID;
        string RB1;
        string newfilename;
        /// <summary>
        /// Read by the markup: s_from and _mapkey are set on first load, and s_name, s_que and
        /// s_ans in Button2_Click.
        /// </summary>
        public string s_from;
        public string s_name;
        public string s_ans;
        public string s_que;
        public string s_qyEmail;
        public string _Show1;
        public string _Show2;
        public string _mapkey;
        /// <summary>
        /// Page_Load sets this on every request before postback event handlers run, so
        /// Button2_Click can rely on it.
        /// </summary>
        string qy_User;
    }
}
