/*
 * Lets an administrator view and edit payment settings kept in two places: the 支付宝 row of the
 * InterBank table and the Pay.config XML file. On a first GET, Page_Load checks access and then
 * fills the form from the row's comma-packed BankSH column, its BankMS and Passed columns, and
 * four nodes of Pay.config. The save handler writes the four text boxes back into the XML file,
 * repacks three fields into BankSH, and inserts or updates the row depending on whether it exists.
 * Page_Load must run before the handler, because it sets the path and session fields the handler
 * reads.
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
using BrivaNor.Code;
using System.Xml;
using System.Data.SqlClient;
namespace BrivaNor.Admin
{
    public class ChinaBank : Class1
    {
        BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
        string mid,key;
        string session,path;
        string sql, sql2,sql_cft;
        string s_passed, s_passed2,s_passed_cft;
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Panel ChinaBank_Panel;
        protected TextBox zfbID;
        protected RadioButtonList RadioButtonList1;
        protected TextBox BankSH2;
        protected TextBox BankMS2;
        protected TextBox APPID;
        protected TextBox mchID;
        protected TextBox wxKey;
        protected TextBox AppSecret;
        protected CheckBox zfb_Check;
        protected Button ChinaBank_Button;

        /// <summary>
        /// Keeps nothing between requests, because each request builds a new page object, so
        /// Page_Load and the click handler each load Pay.config into it again before use.
        /// </summary>
        XmlDocument xml = new XmlDocument();
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            path = Server.MapPath("/Config/Pay.config");
            HttpCookie adminCookie = Request.Cookies["AdminUser"];
            if (adminCookie == null)
            {
                NoPurview();
                return;
            }
            session = adminCookie.Values["name"];
            // When Exists_Purview returns true the page calls NoPurview and stops; the save
            // handler repeats the check with its own code.
            if (CA.Exists_Purview(session, "38_0")) { NoPurview(); return; }
            if (!IsPostBack)
            {
                using (SqlDataReader dr_zfb = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select * from InterBank where BankName='支付宝'"))
                {
                    if (dr_zfb.Read())
                    {
                        // BankSH packs three values in the order mch,zfb,radio: "A,B,C" gives
                        // BankSH2 "A", zfbID "B" and the radio selection "C". With fewer than
                        // three parts the index throws, and a comma inside any value shifts the
                        // later parts.
                        zfbID.Text = dr_zfb["BankSH"].ToString().Split(',')[1];
                        BankSH2.Text = dr_zfb["BankSH"].ToString().Split(',')[0];
                        BankMS2.Text = dr_zfb["BankMS"].ToString();
                        if (dr_zfb["Passed"].ToString() == "1") { zfb_Check.Checked = true; }
                        else { zfb_Check.Checked = false; }
                        RadioButtonList1.SelectedValue = dr_zfb["BankSH"].ToString().Split(',')[2];
                    }
                }


                // Each path expects Pay as the root element with that child; if a node is missing,
                // SelectSingleNode returns null and reading InnerText throws.
                xml.Load(path);
                APPID.Text = xml.SelectSingleNode("Pay/wxAPPID").InnerText;
                mchID.Text = xml.SelectSingleNode("Pay/mchID").InnerText;
                wxKey.Text = xml.SelectSingleNode("Pay/Key").InnerText;
                AppSecret.Text= xml.SelectSingleNode("Pay/AppSecret").InnerText;
            }
        }

        #region // 更新数据库
        protected void ChinaBank_Button_Click(object sender, EventArgs e)
        {
            if(CA.Exists_Purview(session,"38_1")){NoPurview();return;}
            if (zfb_Check.Checked) { s_passed2 = "1";} else { s_passed2 = "0";}
            xml.Load(path);
            xml.SelectSingleNode("Pay/wxAPPID").InnerText =APPID.Text.Trim();
            xml.SelectSingleNode("Pay/mchID").InnerText = mchID.Text.Trim();
            xml.SelectSingleNode("Pay/Key").InnerText = wxKey.Text.Trim();
            xml.SelectSingleNode("Pay/AppSecret").InnerText = AppSecret.Text.Trim();
            xml.Save(path);

            // Rebuilds BankSH in the same order Page_Load splits it, then doubles single quotes so
            // each value stays inside its quoted SQL literal.
            mid = BankSH2.Text.Trim() + "," + zfbID.Text.Trim() + "," + RadioButtonList1.SelectedValue;
            key = BankMS2.Text.Trim();
            string safeMid = mid.Replace("'", "''");
            string safeKey = key.Replace("'", "''");
            // The existence check chooses between insert and update; the insert gives no column
            // list, so it depends on the column order of InterBank.
            using (SqlDataReader dr = (SqlDataReader)DbHelper.ExecuteReader(CommandType.Text, "select * from InterBank where BankName='支付宝'"))
            {
                if (!dr.Read())
                {
                    sql2 = "insert into interBank values ('支付宝','" + safeMid + "','" + safeKey + "','" + s_passed2 + "')";
                }
                else
                {
                    sql2 = "update interBank set BankSH='" + safeMid + "',BankMS='" + safeKey + "',Passed='" + s_passed2 + "' where BankName='支付宝'";
                }
            }
            MysqlExecute(sql + ";" + sql2 + sql_cft);
            JsWindows("接口设置成功", "ChinaBank.aspx");
        }


        #endregion
    }
}
