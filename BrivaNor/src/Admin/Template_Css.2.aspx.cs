/*
 * Edits CSS files chosen from a drop-down whose value is a path under the site root. View loads
 * the file into the text box, and save overwrites it in UTF-8. Backup copies the box into
 * /HTML/HTMLTemplate/ under the item's display text, and restore loads that copy back into the
 * box. Page_Load refuses access when the AdminUser cookie is missing or the lookup for "37_0"
 * returns true, and sets a placeholder prompt on first load. Save checks "37_1" and skips text
 * that still contains the placeholder.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.IO;
using BrivaNor.Code;

namespace BrivaNor.Admin
{
    public partial class Template_Css : AdminPage
    {
        Code.Admin CA = new Code.Admin();
        private StreamReader sr;
        private StreamWriter sw;
        private string session;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            // The cookie is checked for null before its name value is read, because every later
            // permission lookup on this page uses that name.
            HttpCookie adminCookie = Request.Cookies["AdminUser"];
            if (adminCookie == null)
            {
                NoPurview();
                return;
            }
            session = adminCookie.Values["name"];
            if (!this.IsPostBack)
            {
                if (CA.Exists_Purview(session, "37_0"))
                {
                    NoPurview();
                    return;
                }
                else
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
            Literal1.Text = "您正在查看/修改 【" + DropDownList1.SelectedItem.Text + "】 CSS样式。";
            string strdirectory = Server.MapPath("/" + DropDownList1.SelectedValue);
            // Reads with encoding 0, the system default code page, while save and backup write
            // UTF-8.
            sr = new StreamReader(strdirectory, System.Text.Encoding.GetEncoding(0));
            Template_Text.Text = sr.ReadToEnd();
            sr.Close();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Checked on every click, using the name captured in Page_Load during the same
            // request.
            if (CA.Exists_Purview(session, "37_1"))
            {
                NoPurview();
                return;
            }
            else if (!Template_Text.Text.Contains("请选择相应"))
            {
                string strpage = Template_Text.Text;

                // Writes to the drop-down's current value. This can differ from the file that was
                // viewed if the selection changed since.
                string strdirectory = Server.MapPath("/" + DropDownList1.SelectedValue);
                try
                {
                    sw = new StreamWriter(strdirectory, false, System.Text.Encoding.GetEncoding("UTF-8"));
                    sw.Write(strpage);
                    sw.Flush();
                    sw.Close();
                    // With no Referer header, UrlReferrer is null and the catch shows that error
                    // in Literal1 after the file has already been saved.
                    JsWindows("修改成功", Request.UrlReferrer.AbsoluteUri);
                }
                catch (Exception ex)
                {
                    Literal1.Text = ex.Message;
                }
            }
            else
            {
                Literal1.Text = "<font color='red'>请问你到底要修改哪个CSS样式？你在掉我胃口吧！</font>";
            }
        }

        protected void BackUp_Button_Click(object sender, EventArgs e)
        {
            if (!Template_Text.Text.Contains("请选择相应模板"))
            {
                string strdirectory = Server.MapPath("/HTML/HTMLTemplate/");
                string strfilename = DropDownList1.SelectedItem.Text;
                if (!Directory.Exists(strdirectory))
                    Directory.CreateDirectory(strdirectory);

                // Uses the same backup folder and naming as the page-template editor, so a CSS
                // entry and a page entry with equal display text overwrite each other's backup.
                sw = new StreamWriter(strdirectory + strfilename, false, System.Text.Encoding.GetEncoding("UTF-8"));
                sw.Write(Template_Text.Text);
                sw.Close();
            }
            else
            {
                Literal1.Text = "<font color='red'>请问你到底要备份哪个CSS样式？！</font>";
            }
        }

        protected void Restore_Button_Click(object sender, EventArgs e)
        {
            if (this.DropDownList1.SelectedValue != "")
            {
                // Restore only fills the text box; saving is still needed to change the live CSS
                // file.
                string rdirectory = Server.MapPath("/HTML/HTMLTemplate/" + DropDownList1.SelectedItem.Text);
                if (File.Exists(rdirectory))
                {
                    sr = new StreamReader(rdirectory, System.Text.Encoding.GetEncoding("UTF-8"));
                    Template_Text.Text = sr.ReadToEnd();
                    sr.Close();
                }
                else
                {
                    // A missing backup shows this message and points the browser to Template.aspx.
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
