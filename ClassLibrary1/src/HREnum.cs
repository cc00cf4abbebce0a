/*
 * Groups integer status codes under named enum members, each with an explicit number that code
 * compares against and stores. Renumbering a member changes how any stored value is read. Casting
 * an unlisted integer, such as -1 to invite_ispast, does not fail but matches no member.
 */
namespace ClassLibrary1
{
    /// <summary>
    /// 猎头相关状态
    /// </summary>
    public class HREnum
    {
        /// <summary>
        /// 猎头顾问审核状态（Hunter_Person.sure）
        /// </summary>
        public enum hunter_sure
        {
            shenhezhong = 0,
            shenhetongguo = 1
        }

        /// <summary>
        /// 猎头职位置顶（invite_info.hot）
        /// </summary>
        public enum invite_hot
        {
            po = 0,
            ding = 1
        }

        /// <summary>
        /// 猎头职位状态（invite_info.ispast）
        /// </summary>
        public enum invite_ispast
        {
            finish9 = -9,
            finish = -2,
            ok = 0
        }
    }

    /// <summary>
    /// 猎头金币记录类型（Qygoldmanage.hunterType）
    /// </summary>
    public enum Log_hunterType
    {
        chongzhi = 0,
        xiaofei = 1
    }
}
