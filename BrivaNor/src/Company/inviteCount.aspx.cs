/*
 * Company page that calls MyqyLogin, reads the login name from the qyUser cookie, and stores in
 * the public _xml field the string that CsbFusion.CompanyGold.invite_info_Table returns for that
 * name.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BrivaNor.Code;


namespace BrivaNor.Company
{
    public class inviteCount : Class1
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected LeftDH LeftPage;
        protected ascx_PageFooter PageFooter;

        public string _xml;
        protected void Page_Load(object sender, EventArgs e)
        {
            MyqyLogin();
            string _zh = Request.Cookies["qyUser"]["name"];
            _xml = CsbFusion.CompanyGold.invite_info_Table(_zh);

        }
    }
}
