/*
 * A script-callable web service. Its two collection methods run Admin_Collection1 jobs and return
 * either a fixed completion message or the text of any exception thrown. HelloWorld returns a
 * constant string.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;

namespace BrivaNor
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ScriptService]
    [ToolboxItem(false)]
    public class WebService1 : System.Web.Services.WebService
    {

        [WebMethod]
        public string HelloWorld()
        {
            return "HelloWorld";
        }

        /// <summary>
        /// A single instance per service object, shared by both collection methods.
        /// </summary>
        Admin.Admin_Collection1 MAA = new Admin.Admin_Collection1();
        [WebMethod]
        public string jsMessage()
        {
            string Str = "采集完成，请进入企业管理页面查看结果";
            try
            {
                string msg = null;
                // The message filled through ref is not read; only success or an exception decides
                // the reply.
                MAA.Collection_Company(ref msg);
            }
            catch(Exception ex)
            {
                Str = ex.Message;
            }
            return Str;
        }

        [WebMethod]
        public string Aritcles()
        {
            string Str = "采集完成，请进入文章管理页面查看结果";
            try
            {
                MAA.Collection_News();
            }
            catch (Exception ex)
            {
                Str = ex.Message;
            }
            return Str;
        }
    }
}
