/*
 * Lets a logged-in company switch SMS notices on or off with a two-item checkbox list, stored as a
 * short code in Company_Basemeans.smsSwitch. On first load, Page_Load reads the stored code and
 * the value from Company_Class.qySMSCount, then ticks the matching boxes. Button1_Click rebuilds
 * the code from the ticked items' values and writes it back for the same pname.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace BrivaNor.Company
{
    public class smsSend : Class1
    {
        public string session;
        public string smssyCount;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected LeftDH LeftPage;
        protected CheckBoxList CheckBoxList1;
        protected Button Button1;
        protected ascx_PageFooter PageFooter;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyqyLogin();
            // The cookie name set by the login check keys both the read and the update.
            session = Request.Cookies["qyUser"]["name"];
            if (!IsPostBack)
            {
                string smsSwitch = null;
                using (SqlDataReader sqlreader = MyDataReader("select smsSwitch from Company_Basemeans where pname='" + (session ?? "").Replace("'", "''") + "'")) {
                    if (sqlreader.Read()) {
                        smsSwitch = sqlreader[0].ToString();
                    }
                }
                int temp = BrivaNor.Code.Company_Class.qySMSCount(session);
                smssyCount = temp.ToString();
                // "s" ticks the first item, "f" the second and "sf" both. Null or any other value
                // leaves both boxes unticked.
                switch (smsSwitch) {
                    case "s":
                        CheckBoxList1.Items[0].Selected = true;
                        break;
                    case "f":
                        CheckBoxList1.Items[1].Selected = true;
                        break;
                    case "sf":
                        CheckBoxList1.Items[0].Selected = true;
                        CheckBoxList1.Items[1].Selected = true;
                        break;
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Values are appended in list order, so the order of the items decides the code. With
            // nothing ticked, Switch stays null and the update stores an empty string.
            string Switch = null;
            for (int i = 0; i < CheckBoxList1.Items.Count; i++) {
                if (CheckBoxList1.Items[i].Selected) {
                    Switch += CheckBoxList1.Items[i].Value;
                }
            }
            MysqlExecute("update Company_Basemeans set smsSwitch='"+ Switch +"' where pname='"+ (session ?? "").Replace("'", "''") +"'");
            JsWindows("手机短信设置保存成功");
        }
    }
}
