namespace BrivaNor.BLL.Config
{
    /// <summary>
    /// 手机版页面基类（同ClassLibrary1.Class1）
    /// </summary>
    public class Page_Base : ClassLibrary1.Class1
    {
    }
}
