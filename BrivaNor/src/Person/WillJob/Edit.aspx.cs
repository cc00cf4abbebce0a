/*
 * Opens an existing job preference for editing by passing the "id" query-string value to UC_Edit1
 * on the first load.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace BrivaNor.Person.WillJob
{
    public partial class Edit : Page
    {
        protected UC_Edit UC_Edit1;

        #region 加载事件
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Person.Account.CheckLogin();
            if (!Page.IsPostBack)
            {
                try
                {
                    // A missing id is null, which Convert.ToInt32 turns into 0 without throwing;
                    // only non-numeric or out-of-range text reaches the catch.
                    UC_Edit1.ResumeID = Convert.ToInt32(Request.QueryString["id"]);
                }
                catch (Exception)
                {
                    BLL.CommonFunction.WebPage.Js.JsWindows("简历不存在！", "/person");
                    Response.End();
                }
            }
        }
        #endregion
    }
}
