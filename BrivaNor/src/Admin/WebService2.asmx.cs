/*
 * Script-callable web service whose methods run MAA's Collection_Company and Collection_News and
 * report the outcome as text.
 */
using System;
using System.Web;
using System.Web.Services;

namespace BrivaNor.Admin
{
    /// <summary>
    /// WebService2 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService2 : System.Web.Services.WebService
    {
        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }

        [WebMethod]
        public string jsMessage()
        {
            // str starts as the success message and is replaced by the exception message if
            // Collection_Company throws. msg is passed by ref but not read afterwards.
            string str = "采集完成，请进入企业管理页面查看结果";
            try
            {
                string msg = null;
                this.MAA.Collection_Company(ref msg);
                
            }
            catch (Exception ex)
            {
                str = ex.Message;

            }
            return str;
          
        }

        [WebMethod]
        public string Aritcles()
        {

            string str = "采集完成，请进入文章管理页面查看结果";
            try
            {
                this.MAA.Collection_News();

            }
            catch (Exception ex)
            {
                str = ex.Message;

            }
            return str;

        }
        /// <summary>
        /// This field is created with each service instance, so each instance works with its own
        /// Admin_Collection1.
        /// </summary>
        Admin_Collection1 MAA = new Admin_Collection1();
    }
}
