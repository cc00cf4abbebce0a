// Model.System.Admin stands in the web assembly: in BrivaNor.Model it would hide System for the model's own code
namespace BrivaNor.Model.System.Admin.Enums
{
    /// <summary>
    /// 管理员登录结果（AdminLoginBll.Login的返回值）
    /// </summary>
    public enum Result
    {
        Success = 1,
        NoExist = 2,
        Locked = 3,
        WrongPassword = 4,
        YouCanNotLoginFromThisIP = 5
    }
}

namespace BrivaNor.Model.System.Admin
{
    /// <summary>
    /// 管理员信息
    /// </summary>
    public class Info
    {
        /// <summary>
        /// 管理地区（Admin_Login.Purview的第一项）
        /// </summary>
        public string addressID { get; set; }
    }
}
