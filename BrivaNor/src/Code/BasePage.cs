namespace BrivaNor
{
    /// <summary>
    /// 页面基类（同Class1）
    /// </summary>
    public class BasePage : Class1
    {
    }
}
