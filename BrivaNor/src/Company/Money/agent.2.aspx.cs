/*
 * Company-side page that checks the company login and marks the Money navigation item. On the
 * first request, it binds the result of Code.agent's GetList("") to the list repeater.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// 会员积分兑换幽兰币(业务员)
/// </summary>
namespace BrivaNor.Company.Money
{
    public class agent : System.Web.UI.Page
    {
        protected UserControls.Nav Nav2;
        protected Recruitment.Menu Menu1;
        protected Repeater list;

        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Company.Account.CheckLogin();
            Nav2.CurrentNavItem = UserControls.NavItem.Money;

            if (!Page.IsPostBack)
            {
                Code.agent agentCode = new Code.agent();
                list.DataSource = agentCode.GetList("");
                list.DataBind();
            }
        }
    }
}
