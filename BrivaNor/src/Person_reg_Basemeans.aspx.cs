/*
 * Edits the signed-in person's basic profile. On first load it fills the language list from
 * [language] and copies the user's Person_Basemeans row into the form by column position. On
 * submit it reads the form and then handles the photo: it saves a new photo under UpImage with a
 * time-plus-GUID name, or else keeps the stored picture, falling back to nohead.jpg. It then runs
 * one batch that updates Person_Basemeans and copies the name, sex, year and study fields into
 * willjob. Contact visibility is stored as a two-part comma string built from two checkboxes.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.IO;
using ClassLibrary1;
using HHLimit;
using BrivaNor.Code;

namespace BrivaNor
{
    public class Person_reg_Basemeans : Class1
    {
        protected HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected BrivaNor.Person.LeftDH LeftPage;
        protected TextBox TextBox1;
        protected RadioButtonList RadioButtonList3;
        protected HtmlInputText shengao_txt;
        protected HtmlInputText TextBox3;
        protected RadioButtonList RadioButtonList1;
        protected TextBox TextBox19;
        protected TextBox TextBox20;
        protected TextBox TextBox4;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox TextBox5;
        protected TextBox TextBox6;
        protected HtmlInputFile File1;
        protected Label Label2;
        protected TextBox TextBox18;
        protected DropDownList DropDownList1;
        protected DropDownList DropDownList2;
        protected RadioButtonList RadioButtonList2;
        protected TextBox TextBox8;
        protected TextBox TextBox9;
        protected TextBox TextBox7;
        protected TextBox TextBox10;
        protected TextBox TextBox11;
        protected TextBox TextBox2;
        protected TextBox TextBox12;
        protected TextBox TextBox13;
        protected TextBox TextBox14;
        protected TextBox TextBox15;
        protected HtmlInputCheckBox yc_lxdh;
        protected TextBox TextBox16;
        protected TextBox TextBox17;
        protected HtmlInputCheckBox yc_email;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Button Button2;
        protected ascx_PageFooter PageFooter;

        string s_User;//定义变量。
        //---------------------------------------
        string srealname,sSex,sYear,sJob,shuji,sxianjudi,sIdcode,sRace,sPolity;
        //帐号安全
        string sstudy;
        string sstudylevel, slang, slangid, slanglevel, sschool, sstudyhis, snengli;
        string sworktime, sworkhis, spersonintro, saddress, szip, stel, smobile, soicq, semail;
        string newfilename, saddtime, shengao;
        String userName, userque, userans;
        public string _Show1, _Show2, _ShoworDisable; 

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal. A null input is
        /// returned as null, which then concatenates as an empty string.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
       
        protected void Page_Load(object sender, EventArgs e)
        {
            MyUserLogin();//检查用户是否登陆。
            s_User = Server.UrlDecode(Request.Cookies["User"].Values["name"]);//用户变量。
            if (!IsPostBack)//返回某方法以防止代码不必要地运行。
            {
                //下拉菜单外来数据$
                this.DropDownList2.DataSource = MyDataSet("select * from [language]", "langtb").Tables[0].DefaultView;//外来语言。
                this.DropDownList2.DataTextField = "langname";//外来语言：文本。
                this.DropDownList2.DataValueField = "id";//外来语言：值。
                // The list is bound before the profile row is read, so setting SelectedValue from
                // column 15 below finds a matching item.
                this.DropDownList2.DataBind();

                string str2 = "select * from [Person_Basemeans] where pname='" + SqlStr(s_User) + "'";//查询个人基本信息资料内容。
                using (SqlDataReader sdr = MyDataReader(str2))
                if (sdr.Read())
                {
                    // Columns are read by ordinal, so this mapping depends on the column order of
                    // Person_Basemeans; ordinals 11 and 14 are not copied into the form.
                    TextBox1.Text = sdr[2].ToString();
                    // Setting SelectedValue on a list control to a value that is not one of its
                    // items throws, so the stored values must match the list items.
                    RadioButtonList3.SelectedValue = sdr[3].ToString();
                    TextBox3.Value = sdr[4].ToString();
                    RadioButtonList1.SelectedValue = sdr[5].ToString();
                    TextBox19.Text = sdr[6].ToString();
                    TextBox20.Text = sdr[7].ToString();
                    TextBox4.Text = sdr[8].ToString();
                    TextBox5.Text = sdr[9].ToString();
                    TextBox6.Text = sdr[10].ToString();
                    TextBox18.Text = sdr[12].ToString();
                    DropDownList1.SelectedValue = sdr[13].ToString();
                    DropDownList2.SelectedValue = sdr[15].ToString();
                    RadioButtonList2.SelectedValue = sdr[16].ToString();
                    TextBox8.Text = sdr[17].ToString();
                    TextBox9.Text = sdr[18].ToString();
                    TextBox7.Text = sdr[19].ToString();
                    TextBox10.Text = sdr[20].ToString();
                    TextBox11.Text = sdr[21].ToString();
                    TextBox2.Text = sdr[22].ToString();
                    TextBox12.Text = sdr[23].ToString();
                    TextBox13.Text = sdr[24].ToString();
                    TextBox14.Text = sdr[25].ToString();
                    TextBox15.Text = sdr[26].ToString();
                    _ShoworDisable = sdr["ShowOrDisable"].ToString();
                    shengao_txt.Value = sdr["shengao"].ToString();
                    // Button2_Click writes two comma-separated parts. For example,
                    // "s_lxdh,d_email" leaves yc_lxdh unchecked and yc_email checked.
                    if (!string.IsNullOrEmpty(_ShoworDisable))
                    {
                        string[] shows = _ShoworDisable.Split(',');
                        yc_lxdh.Checked = shows[0] != "s_lxdh";
                        yc_email.Checked = shows[1] != "s_email";
                    }
                    TextBox16.Text = sdr[27].ToString();
                    TextBox17.Text = sdr[28].ToString();
                }
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // The ID code is taken without MyFormatstr, unlike the other text fields; in the
            // update it is quoted through SqlStr instead.
            sIdcode = TextBox4.Text;

            DataSet myds0 = MyDataSet("select [username],[question],[answer] from [Person_Login] where username='" + SqlStr(s_User) + "'", "tb0");
            // Rows[0] requires a Person_Login row for the current user; if there is none, the
            // indexer throws before anything is saved.
            DataRow dr0 = myds0.Tables["tb0"].Rows[0];

            userName = dr0[0].ToString();
            userque = dr0[1].ToString();
            userans = dr0[2].ToString();

            srealname = MyFormatstr(TextBox1.Text);
            sSex = RadioButtonList3.SelectedValue;
            sYear = MyFormatstr(TextBox3.Value);
            sJob = RadioButtonList1.SelectedValue;
            shuji = MyFormatstr(TextBox19.Text);
            sxianjudi = MyFormatstr(TextBox20.Text);
            sRace = MyFormatstr(TextBox5.Text);
            sPolity = MyFormatstr(TextBox6.Text);

            /*上传照片*/
            if (File1.PostedFile.FileName != "")
            {
                // This branch is reached only when a file was chosen. PersonZP is the size limit
                // passed to upLoadFile, and it is also used, divided by 1000, in the KB message
                // below.
                BrivaNor.BLL.Config.SizeConfig sc = new BrivaNor.BLL.Config.SizeConfig();
                Boolean blnResize = UpLoadFile.upLoadFile(File1, "image/bmp,image/jpeg,image/pjpeg,image/gif,image/x-png,image/png", "gif,bmp,jpg,png", int.Parse(sc.PersonZP));
                if (blnResize == true)
                {
                    //获取系统当前时间加唯一标识,用来做照片名称
                    string filename = File1.PostedFile.FileName;
                    // The extension is taken from the last dot, so "me.photo.JPG" gives ".jpg".
                    // The stored name then becomes the yyyyMMddHHmmss timestamp, then 32 hex
                    // digits, then ".jpg".
                    int n = filename.LastIndexOf(".");
                    string fileCz = filename.Substring(n).ToLower();
                    // The GUID part keeps names distinct when two uploads land in the same second.
                    newfilename = System.DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N") + fileCz;

                    //上传图片
                    File1.PostedFile.SaveAs(Server.MapPath("UpImage\\" + newfilename));

                    // The same path is rebuilt so the saved file can be handed to the netHack
                    // check and deleted if that check flags it.
                    string sOldFileName = Server.MapPath("UpImage\\" + newfilename);

                    netHack HackControl = new netHack();
                    // ReadFile receives the saved file path, a label naming this user, and the
                    // path of hacktxt.txt at the site root.
                    bool isHack = HackControl.ReadFile(sOldFileName, "个人用户：" + s_User + "", Server.MapPath("\\hacktxt.txt"));

                    if (isHack)
                    {
                        // The file is removed and the user is sent to Login_Out.aspx before any
                        // profile field is written.
                        File.Delete(sOldFileName);
                        JsWindows("【警告】检测到非法文件，已删除文件。系统将强行退出该帐号状态！【警告】", "Login_Out.aspx");
                        return;
                    }
                }
                else
                {
                    // For example, a PersonZP of 200000 shows 200KB; integer division drops any
                    // remainder.
                    Label2.Text = "图片不要超过" + int.Parse(sc.PersonZP) / 1000 + "KB。或文件格式被禁止，只支持jpeg bmp gif png格式的图片";
                    return;
                }
            }
            else {
                // Without a new upload the current picture name is carried into the update so it
                // is not cleared; a user with no profile row gets nohead.jpg.
                string str1 = "select [picture] from [Person_Basemeans] where pname='" + SqlStr(s_User) + "'";
                using (SqlDataReader sdra = MyDataReader(str1))
                if (sdra.Read())
                {
                    newfilename = sdra[0].ToString();
                }
                else {
                    newfilename = "nohead.jpg";
                }
            }

            sstudy = MyFormatstr(TextBox18.Text);
            sstudylevel = DropDownList1.SelectedValue;
            // The language is stored both as its display text and as its id.
            slang = DropDownList2.SelectedItem.Text.Trim();
            slangid = DropDownList2.SelectedValue;
            slanglevel = RadioButtonList2.SelectedValue;
            sschool = MyFormatstr(TextBox8.Text);
            sstudyhis = MyFormatstr(TextBox9.Text);
            snengli = MyFormatstr(TextBox7.Text);
            sworktime = MyFormatstr(TextBox10.Text);
            // Work history and personal intro are HTML-encoded and then quoted with SqlStr, while
            // most other text fields go through MyFormatstr only.
            sworkhis = Server.HtmlEncode(TextBox11.Text);
            spersonintro = Server.HtmlEncode(TextBox2.Text);
            saddress = MyFormatstr(TextBox12.Text);
            szip = MyFormatstr(TextBox13.Text);
            stel = MyFormatstr(TextBox14.Text);
            smobile = MyFormatstr(TextBox15.Text);
            shengao = shengao_txt.Value;
            // An unchecked box yields the s_ prefix and a checked one the d_ prefix; Page_Load
            // reads the same prefixes back to restore the boxes.
            if (!this.yc_lxdh.Checked)
            {
                _Show1 = "s_lxdh";
            }
            else
            {
                _Show1 = "d_lxdh";
            }
            if (!this.yc_email.Checked)
            {
                _Show2 = "s_email";
            }
            else
            {
                _Show2 = "d_email";
            }
            _ShoworDisable = _Show1 + "," + _Show2;
            // An empty value after MyFormatstr is stored as "0".
            soicq = MyFormatstr(TextBox16.Text) == "" ? "0" : MyFormatstr(TextBox16.Text);
            semail = MyFormatstr(TextBox17.Text);
            // The stored date text follows the short date format of the server's current culture.
            saddtime = System.DateTime.Today.ToShortDateString();
            try
            {
                // Both updates are sent as one command text joined by a semicolon, and the willjob
                // statement keys on the same pname.
                string sqlinsert = "update Person_Basemeans set realname='" + srealname + "',Sex='" + SqlStr(sSex) + "',[Year]='" + sYear + "',Job='" + SqlStr(sJob) + "',huji='" + shuji + "',xianjudi='" + sxianjudi + "',Idcode='" + SqlStr(sIdcode) + "',Race='" + sRace + "',Polity='" + sPolity + "',picture='" + SqlStr(newfilename) + "',study='" + sstudy + "',studylevel='" + SqlStr(sstudylevel) + "',lang='" + SqlStr(slang) + "',langid='" + SqlStr(slangid) + "',langlevel='" + SqlStr(slanglevel) + "',school='" + sschool + "',studyhis='" + sstudyhis + "',nengli='" + snengli + "',worktime='" + sworktime + "',workhis='" + SqlStr(sworkhis) + "',personintro='" + SqlStr(spersonintro) + "',address='" + saddress + "',zip='" + szip + "',tel='" + stel + "',mobile='" + smobile + "',oicq='" + soicq + "',email='" + semail + "',showordisable='" + SqlStr(_ShoworDisable) + "',shengao='" + SqlStr(shengao) + "' where pname='" + SqlStr(s_User) + "';" +
                "update willjob set prealname='" + srealname + "',psex='" + SqlStr(sSex) + "',pyear='" + sYear + "',pstudy='" + sstudy + "',pstudylevel='" + SqlStr(sstudylevel) + "'where pname='" + SqlStr(s_User) + "'";                                
                MysqlExecute(sqlinsert);
                JsWindows("个人基本资料修改完成。", "Default.aspx");
            }
            catch (Exception ex)
            {
                // Any exception's message is shown to the user, who is then sent to Default.aspx
                // just as on success.
                JsWindows("个人基本资料提交出错！" + ex.Message, "Default.aspx");
            }
        }
    }
}
