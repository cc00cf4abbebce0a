namespace BrivaNor
{
    /// <summary>
    /// 数据库操作：即Maticsoft.DBUtility.DbHelperSQL
    /// </summary>
    public class DbHelperSQL : Maticsoft.DBUtility.DbHelperSQL
    {
    }
}
