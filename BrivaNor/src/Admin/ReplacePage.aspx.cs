/*
 * Edits two XML settings files, ReplaceText.config and IPText.config. Each holds an on/off flag in
 * Note/OnOff and a comma-separated list. The page shows each list one entry per line and turns the
 * line breaks back into commas on save. Each save reloads its file, sets the flag from its check
 * box, writes the list, saves the file and reloads the page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ClassLibrary1;
using BrivaNor.Code;
using System.Xml;
namespace BrivaNor.Admin
{
    public class ReplacePage : Class1
    {
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        string file = System.Web.HttpContext.Current.Server.MapPath("~/Config/ReplaceText.config");
        string ipfile = System.Web.HttpContext.Current.Server.MapPath("~/Config/IPText.config");
        /// <summary>
        /// XmlResolver is null, so loading these files fetches no external entities or DTDs. Both
        /// documents are new on each request, so every handler loads its file again.
        /// </summary>
        XmlDataDocument xml = new XmlDataDocument { XmlResolver = null };
        XmlDataDocument IPxml = new XmlDataDocument { XmlResolver = null };

        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected CheckBox CheckBox1;
        protected Button Button1;
        protected TextBox IPText;
        protected CheckBox IPCheckBox;
        protected Button ButtonIP;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            String session = Request.Cookies["AdminUser"]["name"];
            // Access needs the permission code "30". A true result from Exists_Purview calls
            // NoPurview and stops the load.
            if (CA.Exists_Purview(session, "30"))
            {
                NoPurview();
                return;
            }

            if (!IsPostBack)
            {
                xml.Load(file);
                // Only the text "1" checks the box; any other value leaves it unchecked.
                if (xml.SelectSingleNode("Note/OnOff").InnerText == "1")
                {
                    CheckBox1.Checked = true;
                }
                TextBox1.Text = xml.SelectSingleNode("Note/ReplaceText").InnerText.Replace(",", "\r\n");


                IPxml.Load(ipfile);
                if (IPxml.SelectSingleNode("Note/OnOff").InnerText == "1")
                {
                    IPCheckBox.Checked = true;
                }
                IPText.Text = IPxml.SelectSingleNode("Note/IPText").InnerText.Replace(",", "\r\n");
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string userCode = "0";

            if (CheckBox1.Checked)
            {
                userCode = "1";
            }
            try
            {
                xml.Load(file);
                xml.SelectSingleNode("Note/OnOff").InnerText = userCode;
                String mystr = TextBox1.Text.Trim();
                // The keywords, comma, semicolon, asterisk and digits are removed by a plain,
                // case-sensitive substring Replace. So "reset" becomes "re", "abc12" becomes
                // "abc", and "Insert" stays as it is.
                string[] strlist ={ "insert", "delete", "update", ",", "set", ";", "*", "values", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
                for (int c = 0; c < strlist.Length; c++)
                {
                    if (mystr.Contains(strlist[c]))
                    {
                        mystr = mystr.Replace(strlist[c], "");
                    }
                }
                // Commas were removed above, so only line breaks separate entries: "a,b\r\nc" is
                // saved as "ab,c".
                xml.SelectSingleNode("Note/ReplaceText").InnerText = mystr.Replace("\r\n", ",");
                xml.Save(file);

                JsWindows("保存成功", "ReplacePage.aspx");
            }
            catch (Exception err)
            {
                JsWindows(err.Message + " 请联系管理人员");
            }
        }



        protected void ButtonIP_Click(object sender, EventArgs e)
        {
            string userCode = "0";

            if (IPCheckBox.Checked)
            {
                userCode = "1";
            }
            try
            {
                IPxml.Load(ipfile);
                IPxml.SelectSingleNode("Note/OnOff").InnerText = userCode;
                // The IP list is saved without the keyword filtering applied to the replace list.
                IPxml.SelectSingleNode("Note/IPText").InnerText = IPText.Text.Replace("\r\n", ",");
                IPxml.Save(ipfile);
                JsWindows("保存成功", "ReplacePage.aspx");
            }
            catch (Exception err)
            {
                JsWindows(err.Message + " 请联系管理人员");
            }
        }
    }
}
