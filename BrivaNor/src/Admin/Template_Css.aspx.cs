/*
 * Runs the same view, save, backup and restore flow as the page template editor, but for the CSS
 * files listed in the drop-down. Code 37_0 guards the first view and code 37_1 guards saving.
 * Backups go to the same /HTML/HTMLTemplate/ folder, named by the drop-down display text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Data.SqlClient;
using System.Text;


namespace BrivaNor.Admin
{
    public partial class Template_Css : Class1
    {
        StreamReader sr;
        StreamWriter sw;
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        String session;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            // A missing AdminUser cookie ends the request with NoPurview before any of its values
            // are read.
            HttpCookie adminCookie = Request.Cookies["AdminUser"];
            if (adminCookie == null)
            {
                NoPurview();
                return;
            }
            // Kept in a field because Button1_Click, which runs after Page_Load on postback,
            // checks 37_1 with it.
            session = adminCookie.Values["name"];
            if (!IsPostBack)
            {
                if (CA.Exists_Purview(session, "37_0"))
                {
                    NoPurview();
                    return;
                }
                this.Template_Text.Text = "请选择相应模板，点击查看";
            }
        }
        protected void LookCode_Button_Click(object sender, EventArgs e)
        {
            if (this.DropDownList1.SelectedValue == "")
            {
                Literal1.Text = "<font color='red'>请问你到底要查看哪个CSS样式？你在掉我胃口吧！</font>";
                return;
            }
            Literal1.Text = "您正在查看/修改 【" + this.DropDownList1.SelectedItem.Text + "】 CSS样式。";
            String path = Server.MapPath("/" + this.DropDownList1.SelectedValue);
            // Reads with the system default code page; Button1_Click writes UTF-8.
            sr = new StreamReader(path, Encoding.GetEncoding(0));
            this.Template_Text.Text = sr.ReadToEnd();
            sr.Close();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (CA.Exists_Purview(session, "37_1"))
            {
                NoPurview();
                return;
            }
            // No write happens while the placeholder from Page_Load is still in the box.
            if (!this.Template_Text.Text.Contains("请选择相应"))
            {
                String txt = this.Template_Text.Text;
                String path = Server.MapPath("/" + this.DropDownList1.SelectedValue);
                try
                {
                    sw = new StreamWriter(path, false, Encoding.GetEncoding("UTF-8"));
                    sw.Write(txt);
                    // Flush pushes buffered text to the file before Close releases it.
                    sw.Flush();
                    sw.Close();
                    // The alert sends the browser to the referring page; a write failure shows its
                    // message in Literal1 instead.
                    JsWindows("修改成功", Request.UrlReferrer.AbsoluteUri);
                }
                catch (Exception Err)
                {
                    Literal1.Text = Err.Message;
                }
            }
            else
            {
                Literal1.Text = "<font color='red'>请问你到底要修改哪个CSS样式？你在掉我胃口吧！</font>";
            }
        }

        protected void BackUp_Button_Click(object sender, EventArgs e)
        {
            if (!this.Template_Text.Text.Contains("请选择相应模板"))
            {
                String path = Server.MapPath("/HTML/HTMLTemplate/");
                String FileName = this.DropDownList1.SelectedItem.Text;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // The backup file takes the display text as its name and is overwritten on each
                // click.
                sw = new StreamWriter(path + FileName, false, Encoding.GetEncoding("UTF-8"));
                sw.Write(this.Template_Text.Text);
                sw.Close();
            }
            else
            { Literal1.Text = "<font color='red'>请问你到底要备份哪个CSS样式？！</font>"; }
        }

        protected void Restore_Button_Click(object sender, EventArgs e)
        {
            if (this.DropDownList1.SelectedValue != "")
            {
                String path = Server.MapPath("/HTML/HTMLTemplate/" + this.DropDownList1.SelectedItem.Text);
                if (File.Exists(path))
                {
                    // Only fills the text box; Save must be clicked to write the content back.
                    sr = new StreamReader(path, Encoding.GetEncoding("UTF-8"));
                    this.Template_Text.Text = sr.ReadToEnd();
                    sr.Close();
                }
                else
                {
                    // When no backup exists, the alert sends the browser to Template.aspx.
                    JsWindows("还原失败，请确认文件是否备份过。", "Template.aspx");
                }
            }
            else
            {
                Literal1.Text = "<font color='red'>请问你到底要还原哪个CSS样式？！</font>";
            }
        }
    }
}
