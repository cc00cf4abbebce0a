namespace BrivaNor.ascx
{
    /// <summary>
    /// 猎头频道页脚（只有页面内容）
    /// </summary>
    public class LPFooter : System.Web.UI.UserControl
    {
    }
}
