using System.Web.UI;

namespace BrivaNor.BLL.Ctrls
{
    /// <summary>
    /// 手机版分页控件
    /// </summary>
    [ToolboxData("<{0}:MobilePager runat=server></{0}:MobilePager>")]
    public class MobilePager : Pager
    {
    }
}
