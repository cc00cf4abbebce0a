namespace ClassLibrary1
{
    /// <summary>
    /// 后台操作页基类
    /// </summary>
    public class ActionPage : Class1
    {
    }
}
