namespace BrivaNor
{
    /// <summary>
    /// 页面基类：网站各页面以Class1称呼ClassLibrary1.Class1
    /// </summary>
    public class Class1 : ClassLibrary1.Class1
    {
    }
}
