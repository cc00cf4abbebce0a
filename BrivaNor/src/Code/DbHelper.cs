namespace BrivaNor.Code
{
    /// <summary>
    /// 数据库操作：即BrivaNor.DAL.Basic.DbHelper
    /// </summary>
    public class DbHelper : BrivaNor.DAL.Basic.DbHelper
    {
    }
}
