/*
 * Part of the contact user control, declaring the label that shows the contact email; the rest of
 * the control lives in its other partial parts.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.Company.Profile
{
    /// <summary>
    /// 联系方式
    /// </summary>
    public partial class UC_Contact : System.Web.UI.UserControl
    {
        /// <summary>
        /// Label for the company contact email, bound by the page framework from the control's
        /// markup.
        /// </summary>
        protected Label l_Contact_Email;

        #region 设置属性
        #endregion
        #region 初始化
        #endregion

    }
}
