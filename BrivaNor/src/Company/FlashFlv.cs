/*
 * Serves a logged-in company user: it loads the configured video size limit, then checks that the
 * company has a basic-profile row. The name from the qyUser cookie has its quotes escaped and is
 * used to look up Company_Basemeans. With no matching row, the user is sent back to Default.aspx
 * with a message.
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
using HHLimit;

namespace BrivaNor.Company
{
    public class FlashFlv : Class1
    {
        protected HtmlHead Head1;
        protected ascx_PageTop2 PageTop2;
        protected LeftDH LeftPage;
        protected ascx_PageFooter PageFooter;

        public String names; public String FlvSize;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            MyqyLogin();
            BrivaNor.BLL.Config.SizeConfig sizecs = new BrivaNor.BLL.Config.SizeConfig();
            FlvSize = sizecs.C_Flv;
            names = Request.Cookies["qyUser"]["name"];

            SqlDataReader dr = MyDataReader("select pname from Company_Basemeans where pname = '" + (names == null ? null : names.Replace("'", "''")) + "'");
            bool hasData;
            // The reader is closed in finally, so it is released even when Read throws.
            try
            {
                hasData = dr.Read();
            }
            finally
            {
                dr.Close();
            }
            if (!hasData)
            {
                JsWindows("数据未填写完整，不能使用该功能。", "Default.aspx");
            }
        }

    }
}
