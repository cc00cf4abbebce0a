/*
 * Lets a company replace the image file named in the yyzz column of its Company_Basemeans row.
 * Page_Load shows the stored name without its last four characters and sends users with no profile
 * row to Default.aspx. Button1_Click refuses changes once isPast marks the company approved. It
 * then validates the upload, saves it under UpImage/yyzz with a new GUID name, scans it with
 * netHack, deletes the previous file and stores the new name.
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
using HHLimit;
using System.IO;
using ClassLibrary1;
using BrivaNor.Code;

namespace BrivaNor.Company
{
    public class upyyzz : Class1
    {
        /// <summary>
        /// The dr field is reused for every query; each reader is closed before the next one is
        /// opened.
        /// </summary>
        public string imgName, qyUser; System.Data.SqlClient.SqlDataReader dr;

        protected HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected LeftDH LeftPage;
        protected TextBox TextBox1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected HtmlInputFile File1;
        protected Button Button1;
        protected ascx_PageFooter PageFooter;

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyqyLogin();
            HHLimit.Model_Time.StartTime = DateTime.Now;
            qyUser = Request.Cookies["qyUser"]["name"];
            if (!IsPostBack)
            {
                dr = DbHelper.ExecuteReader(CommandType.Text, "select yyzz from [Company_Basemeans] where pname='" + SqlText(qyUser) + "'", null);
                if (dr.Read())
                {
                    imgName = dr["yyzz"].ToString();
                    // Removes the last four characters: for example, abcd.jpg is shown as abcd,
                    // and an empty value is shown as empty.
                    TextBox1.Text = string.IsNullOrEmpty(dr["yyzz"].ToString()) ? "" : dr["yyzz"].ToString().Substring(0, dr["yyzz"].ToString().Length - 4);
                    dr.Close();
                }
                else
                {
                    dr.Close();
                    Response.Redirect("Default.aspx", true);
                }
            }
        }

        protected void Button1_Click1(object sender, EventArgs e)
        {
            string strMsg = MyFormatstr(TextBox1.Text.Trim());

            // Approved companies are stopped before any file work, so this page never changes an
            // approved record's image.
            dr = DbHelper.ExecuteReader(CommandType.Text, "select id from [Company_Basemeans] where pname='" + SqlText(qyUser) + "' and isPast='通过'", null);
            if (dr.Read())
            {
                dr.Close();
                JsWindows("您已经通过审核，无权更改营业执照，请联系客服处理。", "Default.aspx");
                return;
            }
            dr.Close();


            if (File1.PostedFile.FileName != "")
            {
                // The old name is read before the upload so the previous file can be removed once
                // the new one is saved.
                string oldimageName = "";
                dr = DbHelper.ExecuteReader(CommandType.Text, "select yyzz from [Company_Basemeans] where pname='" + SqlText(qyUser) + "'", null);
                if (dr.Read())
                {
                    oldimageName = dr["yyzz"].ToString();
                }
                dr.Close();

                BrivaNor.BLL.Config.SizeConfig sizecs = new BrivaNor.BLL.Config.SizeConfig();
                // The check is given the allowed MIME types, the allowed extensions and the size
                // limit from SizeConfig.C_YYZZ, which int.Parse requires to be numeric.
                bool b = UpLoadFile.upLoadFile(this.File1, "image/jpeg,image/pjpeg,image/gif", "jpg,gif", int.Parse(sizecs.C_YYZZ));
                if (b)
                {
                    string str = File1.PostedFile.FileName;
                    // The extension keeps its dot (photo.jpg gives .jpg) and is appended to a
                    // 32-character GUID to form the new name.
                    string extensions = str.Substring(str.LastIndexOf("."));


                    if (!System.IO.Directory.Exists(Server.MapPath("UpImage/yyzz")))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath("UpImage/yyzz"));
                    }

                    imgName = Guid.NewGuid().ToString("N") + extensions;
                    string saveUrl = Server.MapPath("UpImage/yyzz/" + imgName);

                    File1.PostedFile.SaveAs(saveUrl);

                    //检测后门木马
                    netHack nethack = new netHack();
                    // The scan reads the file from disk, so it runs after saving. A positive
                    // result deletes the file and sends the user to Login_Out.aspx before the
                    // database is touched.
                    bool isHack = nethack.ReadFile(saveUrl, "企业用户：" + qyUser, Server.MapPath("/hacktxt.txt"));
                    if (isHack)
                    {
                        System.IO.File.Delete(saveUrl);
                        JsWindows("【警告】检测到非法文件，已删除文件。系统将强行退出该帐号状态！【警告】", "Login_Out.aspx");
                        return;
                    }
                    //删除原图
                    if (System.IO.File.Exists(Server.MapPath("UpImage/yyzz/") + oldimageName)) { System.IO.File.Delete(Server.MapPath("UpImage/yyzz/") + oldimageName); }

                }
                else
                {
                    JsWindows("检测到上传的文件不符合标准，请上传jpg gif类型的图片，大小不应超过50K", "Default.aspx");
                    return;
                }
                
                // Reached only after a successful upload and scan, because the rejected-file
                // branch and the scan failure both return first.
                string sql = "update Company_Basemeans set yyzz='" + SqlText(imgName) + "' where pname='" + SqlText(qyUser) + "'";

                MysqlExecute(sql);

                JsWindows("操作完成。", "Default.aspx");
            }
            else
            {
                JsWindows("必须上传营业执照图片", "");
            }
        }

    }
}
