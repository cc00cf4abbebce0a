/*
 * Creates or edits a job fair record through the JobFair_Class model on an admin form. Page_Load
 * checks the admin login and permissions. For Action=Edit it also copies the stored record into
 * the controls and keeps the three stored file names in ViewState. LookCode_Button_Click copies
 * the controls back into the same model, calls one upload helper for each file box that has a file
 * chosen, and then calls Add or Update depending on Action. Each helper either saves the posted
 * file under ~/jobFair/upfiles with a time-based name or falls back to the name held in ViewState.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;
using ClassLibrary1;
using BrivaNor.Code;
using BrivaNor.Admin;
namespace BrivaNor.Admin
{
    public class JobFair_Add : Class1
    {
        /// <summary>
        /// There is one model instance per request: Page_Load fills it through GetModel, and the
        /// click handler sets its fields before calling Add or Update.
        /// </summary>
        BrivaNor.Code.JobFair_Class JobFair = new BrivaNor.Code.JobFair_Class();

        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        /// <summary>
        /// The three upload helpers share this field and upload; each helper overwrites them, so
        /// they hold only the last helper's file and result.
        /// </summary>
        HttpPostedFile File1;
        bool upload;
        /// <summary>
        /// The stored top picture, map and document names live in ViewState so they survive the
        /// postback. On a new record they are never set and read back as null.
        /// </summary>
        string pic1 { get { return (string)ViewState["pic1"]; } set { ViewState["pic1"] = value; } }
        string pic2 { get { return (string)ViewState["pic2"]; } set { ViewState["pic2"] = value; } }
        string pic3 { get { return (string)ViewState["pic3"]; } set { ViewState["pic3"] = value; } }

        String session;

        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected DropDownList TitleColor;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected HtmlTextArea editor_GG;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected FileUpload FileUpload1;
        protected FileUpload FileUpload2;
        protected FileUpload FileUpload3;
        protected TextBox start_time;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox end_time;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected TextBox time;
        protected RequiredFieldValidator RequiredFieldValidator7;
        protected TextBox TextBox2;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected TextBox TextBox3;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected Button LookCode_Button;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            // The admin name from the AdminUser cookie is read on every request, postbacks
            // included, and is the key for every Exists_Purview check below.
            session = Request.Cookies["AdminUser"]["name"];
            



            if (!IsPostBack)
            {
                // A true result from Exists_Purview calls NoPurview and stops the load, so editing
                // must get past both the zhAdd and the zhEdit checks.
                if (CA.Exists_Purview(session, "zhAdd"))
                {
                    NoPurview();
                    return;
                }

                if (q("Action") == "Edit")
                {
                    if (CA.Exists_Purview(session, "zhEdit"))
                    {
                        NoPurview();
                        return;
                    }
                    //读取显示内容

                    JobFair.GetModel(int.Parse(q("id").ToString()));
                    // GetModel has loaded the record with the id parsed from the query string into
                    // JobFair, and its fields are now copied into the form.
                    TextBox1.Text = JobFair.title;
                    TitleColor.SelectedValue = JobFair.color;
                    editor_GG.Value = JobFair.content;
                    start_time.Text = JobFair.time_start.ToString();
                    end_time.Text = JobFair.time_end.ToString();
                    TextBox2.Text = JobFair.address;
                    TextBox3.Text = JobFair.addressBus;

                    time.Text = JobFair.time;

                    // Only the stored names are kept here, because the file boxes stay empty. The
                    // click handler reuses these names unless a new file is chosen.
                    pic1 = JobFair.topPic;
                    pic2 = JobFair.zhPic;
                    pic3 = JobFair.yqh;


                }
            }
        }


        protected void LookCode_Button_Click(object sender, EventArgs e)
        {
            string action = q("Action");
            


           
            // Every save, whether add or edit, sets isPast to 1.
            JobFair.isPast = 1;
           


            JobFair.title = TextBox1.Text.Trim();
            JobFair.color = TitleColor .SelectedValue;
            JobFair.content = editor_GG.Value;

            JobFair.time = time.Text.Trim();
            // DateTime.Parse reads the text with the server's current culture and throws
            // FormatException on text it cannot read.
            JobFair.time_start = DateTime.Parse(start_time.Text.Trim());
            JobFair.time_end = DateTime.Parse(end_time.Text.Trim());

            // An empty FileName means no file was chosen in that box, so the stored name from
            // ViewState is kept instead.
            if (!String.IsNullOrEmpty(FileUpload1.FileName))
            {
                upTopPic();

            }
            else
            {
                JobFair.topPic = pic1;
            }

            if (!String.IsNullOrEmpty(FileUpload2.FileName))
            {
                upzst();

            }
            else
            {
                JobFair.zhPic = pic2;
            }

            if (!String.IsNullOrEmpty(FileUpload3.FileName))
            {
                updoc();

            }
            else
            {
                JobFair.yqh = pic3;
            }
            JobFair.address = TextBox2.Text;
            JobFair.addressBus = TextBox3.Text;

            // Any Action other than Edit, including no Action at all, adds a new record.
            if (action != "Edit")
            {
                int newId = JobFair.Add();
                // Add returns the new id. A value above 0 is taken as success and sends the admin
                // to that fair's company list.
                if (newId > 0)
                {
                    JsWindows("添加成功", "JobFair_Company.aspx?id=" + newId);
                }
                else
                {
                    JsWindows("添加失败", "JobFair_Company.aspx");
                }

            }
            else
            {
                // The id is read from the query string again rather than from the model, so the
                // postback URL must still carry the same id.
                JobFair.id = int.Parse(q("id").ToString());
                JobFair.Update();
                JsWindows("修改完成", "JobFair_Company.aspx?id=" + JobFair.id);
            }
            

            


        }

        /// <summary>
        /// Saves FileUpload1 as the top picture. The file goes through UpLoadFile.upLoadFile with
        /// the allowed content types, the extensions and a numeric limit. When that call returns
        /// false, the ViewState name pic1 is kept.
        /// </summary>
        protected void upTopPic()
        {
            File1 = FileUpload1.PostedFile;
            upload = UpLoadFile.upLoadFile(File1, "image/jpeg,image/pjpeg,image/gif", "jpg,gif", 512000);
            if (upload)
            {
                string File = File1.FileName;
                // The extension keeps its dot and the client's letter case: photo.JPG gives .JPG.
                string extension = File.Substring(File.LastIndexOf("."));

                string path = Server.MapPath("~/jobFair/upfiles/topPic");
                // The target folder is created on first use so that SaveAs has a folder to write
                // into on a fresh site.
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }



                // The name is "top", then the current time formatted with yyyyMMddHHssmm, then the
                // extension. Only this name is stored in the model, not the folder.
                JobFair.topPic = "top" + System.DateTime.Now.ToString("yyyyMMddHHssmm") + extension;
                File1.SaveAs(path + "/" + JobFair.topPic);
            }
            else
            {
                JobFair.topPic = pic1;
            }
        }

        /// <summary>
        /// Follows the same steps as upTopPic, but for FileUpload2: the file is saved under
        /// upfiles/map with the prefix zst, and pic2 is the fallback.
        /// </summary>
        protected void upzst()
        {
            File1 = FileUpload2.PostedFile;
            upload = UpLoadFile.upLoadFile(File1, "image/jpeg,image/pjpeg,image/gif", "jpg,gif", 512000);
            if (upload)
            {
                string File = File1.FileName;
                string extension = File.Substring(File.LastIndexOf("."));

                string path = Server.MapPath("~/jobFair/upfiles/map");
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }



                JobFair.zhPic = "zst" + System.DateTime.Now.ToString("yyyyMMddHHssmm") + extension;
                File1.SaveAs(path + "/" + JobFair.zhPic);
            }
            else
            {
                JobFair.zhPic = pic2;
            }
        }

        /// <summary>
        /// Follows the same steps for FileUpload3, but accepts application/msword with the doc
        /// extension and a larger limit (2097152 against 512000). It saves under upfiles/doc and
        /// uses pic3 as the fallback.
        /// </summary>
        protected void updoc()
        {
            File1 = FileUpload3.PostedFile;
            upload = UpLoadFile.upLoadFile(File1, "application/msword", "doc", 2097152);
            if (upload)
            {
                string File = File1.FileName;
                string extension = File.Substring(File.LastIndexOf("."));

                string path = Server.MapPath("~/jobFair/upfiles/doc");
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }



                // Unlike the two picture names, the document name has no prefix, only the
                // timestamp and the extension.
                JobFair.yqh = System.DateTime.Now.ToString("yyyyMMddHHssmm")  + extension;
                File1.SaveAs(path + "/" + JobFair.yqh);
            }
            else
            {
                JobFair.yqh = pic3;
            }
        }
    }
}
