/*
 * Creates or edits one job fair record through Code.JobFair_Class. On the first GET, Page_Load
 * checks the zhAdd purview and, for Action=Edit, loads the record into the form and keeps its
 * three stored file names in static fields. On submit, LookCode_Button_Click copies the form into
 * the JobFair object, uploads any new top picture, map or receipt document, falls back to the kept
 * names for file boxes left empty, then calls Add or Update based on the same Action value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BrivaNor.Code;
using BrivaNor.BLL;
using BrivaNor.BLL.JobFair;
using BrivaNor.Model;

namespace BrivaNor.Admin
{
    public partial class JobFair_Add : Class1
    {
        /// <summary>
        /// A new instance for each request; it is the record buffer that GetModel fills and Add or
        /// Update read.
        /// </summary>
        Code.JobFair_Class JobFair = new Code.JobFair_Class();
        Code.Admin CA = new Code.Admin();
        /// <summary>
        /// Shared by the three upload helpers, each of which replaces it with its own posted file
        /// before checking it.
        /// </summary>
        private System.Web.HttpPostedFile File1;
        bool upload = false;
        /// <summary>
        /// Static, so these names belong to the class rather than the page instance: one value is
        /// shared by every request, and it is what carries the stored file names from the Edit GET
        /// to the later postback.
        /// </summary>
        private static string pic1;
        private static string pic2;
        private static string pic3;
        private string session;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            session = Request.Cookies["AdminUser"]["name"];//当前登录管理员[name]字段

            if (!IsPostBack)
            {
                // A true Exists_Purview result means the right is missing; zhAdd is checked even
                // for edits, and an edit then also needs zhEdit.
                if (CA.Exists_Purview(session, "zhAdd")) NoPurview();
                else if (q("Action") == "Edit")
                {
                    if (CA.Exists_Purview(session, "zhEdit")) NoPurview();
                    else
                    {
                        // int.Parse throws on a missing or non-numeric id.
                        JobFair.GetModel(int.Parse(q("id")));
                        TextBox1.Text = JobFair.title;
                        TitleColor.SelectedValue = JobFair.color;
                        editor_GG.Value = JobFair.content;
                        // ToString here and Convert.ToDateTime on submit both use the current
                        // culture, so the text round-trips back into the same date.
                        start_time.Text = JobFair.time_start.ToString();
                        end_time.Text = JobFair.time_end.ToString();
                        TextBox2.Text = JobFair.address;//2页url 路线导航
                        TextBox3.Text = JobFair.addressBus;//3页url 路线导航

                        time.Text = JobFair.time;//4招聘会举办时间

                        pic1 = JobFair.topPic;//5 顶部图片
                        pic2 = JobFair.zhPic; //zst2 洽谈会地图
                        pic3 = JobFair.yqh;   //yqh3 参会回执表格
                    }
                }
            }
        }

        protected void LookCode_Button_Click(object sender, EventArgs e)
        {

            string Action = q("Action");
            // Every save sets isPast to 1, for new and edited records alike.
            JobFair.isPast = 1;
            JobFair.title = TextBox1.Text.Trim();
            JobFair.color = TitleColor.SelectedValue;
            JobFair.content = editor_GG.Value;
            JobFair.time = time.Text.Trim();//招聘会时间
            // Convert.ToDateTime throws FormatException on text it cannot parse.
            JobFair.time_start = Convert.ToDateTime(start_time.Text.Trim());
            JobFair.time_end = Convert.ToDateTime(end_time.Text.Trim());
            // An empty FileName means no file was chosen, so the name kept in pic1 is reused; for
            // a new record pic1 holds whatever the last Edit load left, or null if none has run.
            if (!string.IsNullOrEmpty(FileUpload1.FileName))
            {
                upTopPic();
            }
            else
            {
                JobFair.topPic = pic1;
            }
            if (!string.IsNullOrEmpty(FileUpload2.FileName))
            {
                upzst();
            }
            else
            {
                JobFair.zhPic = pic2;
            }
            if (!string.IsNullOrEmpty(FileUpload3.FileName))
            {
                updoc();
            }
            else
            {
                JobFair.yqh = pic3;
            }
            JobFair.address = TextBox2.Text;//2页url 路线导航
            JobFair.addressBus = TextBox3.Text;//3页url 路线导航
            // Action decides the operation again here: anything other than Edit adds a new record,
            // and an Add result above zero counts as success.
            if (q("Action") != "Edit")
            {
                int result = JobFair.Add();
                if (result > 0)
                {
                    JsWindows("添加成功", "JobFair.aspx");
                }
                else
                {
                    JsWindows("添加失败", "JobFair.aspx");
                }
            }
            else
            {
                // The id is read from the query string, so the edit address must still carry it on
                // postback; Update's result is not checked and the success message is shown
                // regardless.
                JobFair.id = int.Parse(q("id"));
                JobFair.Update();
                JsWindows("修改完成", "JobFair.aspx");
            }


        }
        //顶部图片
        protected void upTopPic()
        {
            File1 = FileUpload1.PostedFile;
            // Passes the allowed MIME types, extensions and the limit 512000 to UpLoadFile; when
            // it returns false nothing is saved and topPic keeps the value it already had.
            upload = BrivaNor.Code.UpLoadFile.upLoadFile(File1, "image/jpeg,image/pjpeg,image/gif", "jpg,gif", 512000);
            if (upload)
            {
                string path = File1.FileName;//上传文件的全名（H:\1.jpg）
                string fileExtension = path.Substring(path.LastIndexOf("."));//上传文件的扩展名（返回：.jpg）
                // MapPath turns the app-relative folder into a disk path, and the folder is
                // created on first use.
                string destDir = Server.MapPath("~/jobFair/upfiles/topPic");
                if (!System.IO.Directory.Exists(destDir))
                    System.IO.Directory.CreateDirectory(destDir);
                // The stamp puts hour, second and minute after the date digits: at 14:05:30 the
                // time part is 143005, so the name is top, the date digits, 143005 and the
                // original extension.
                JobFair.topPic = "top" + DateTime.Now.ToString("yyyyMMddHHssmm") + fileExtension;
                File1.SaveAs(destDir + "/" + JobFair.topPic);
            }
        }
        protected void upzst()
        {
            // Same steps as upTopPic but for FileUpload2, saving under the map folder with a zst
            // prefix into zhPic.
            File1 = FileUpload2.PostedFile;
            upload = BrivaNor.Code.UpLoadFile.upLoadFile(File1, "image/jpeg,image/pjpeg,image/gif", "jpg,gif", 512000);
            if (upload)
            {
                string path = File1.FileName;//上传文件的全名（H:\1.jpg）
                string fileExtension = path.Substring(path.LastIndexOf("."));//上传文件的扩展名（返回：.jpg）
                string destDir = Server.MapPath("~/jobFair/upfiles/map");
                if (!System.IO.Directory.Exists(destDir))
                    System.IO.Directory.CreateDirectory(destDir);
                JobFair.zhPic = "zst" + DateTime.Now.ToString("yyyyMMddHHssmm") + fileExtension;
                File1.SaveAs(destDir + "/" + JobFair.zhPic);
            }
        }
        protected void updoc()
        {
            File1 = FileUpload3.PostedFile;
            // The receipt accepts only application/msword and .doc, with the larger limit 2097152
            // against 512000 for the pictures.
            upload = BrivaNor.Code.UpLoadFile.upLoadFile(File1, "application/msword", "doc", 2097152);
            if (upload)
            {
                string path = File1.FileName;
                string fileExtension = path.Substring(path.LastIndexOf("."));
                string destDir = Server.MapPath("~/jobFair/upfiles/doc");
                if (!System.IO.Directory.Exists(destDir))
                    System.IO.Directory.CreateDirectory(destDir);
                // No prefix here: the name is only the stamp and extension, stored in yqh.
                JobFair.yqh = DateTime.Now.ToString("yyyyMMddHHssmm") + fileExtension;
                File1.SaveAs(destDir + "/" + JobFair.yqh);
            }
        }
    }
}
