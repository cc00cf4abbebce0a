namespace BrivaNor.Code
{
    /// <summary>
    /// 后台会员中心页面基类（同Class1，页面自行检查管理员登录）
    /// </summary>
    public class usercenter_Admin : Class1
    {
    }
}
