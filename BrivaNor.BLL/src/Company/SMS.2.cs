namespace BrivaNor.BLL.Company
{
    public class SMS
    {
        /// <summary>
        /// 获取企业短信剩余条数
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static int GetRemain(string pname)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            return BrivaNor.DAL.Company.SMS.GetRemain(pname);
        }
        /// <summary>
        /// 获取短信来源设置
        /// 
        /// 聊天 1
        /// 留言 2
        /// Email订阅 4
        /// 在线简历企业主动投递 8
        /// 手机申请职位 16
        /// 在线简历求职者主动投递 32
        /// 
        /// 
        /// 	在线简历求职者主动投递	在线简历企业主动投递	求职者手机申请职位	Email订阅	留言	聊天
        /// 开启	0	0	0	0	1	0
        /// 关闭	1	1	1	1	0	1		
        /// 原数据	0	1	1	1	0	0 
        /// 
        /// 获取短信来源设置数字 
        /// 运算结果	0	2	22	26	10	58	54
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static string GetSMSSettings(string pname)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            return BrivaNor.DAL.Company.SMS.GetSMSSettings(pname);
        }
        /// <summary>
        /// 改写短信来源设置
        /// </summary>
        /// <param name="pname"></param>
        /// <param name="settings"></param>
        public static void UpdateSMSSettings(string pname, string settings)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            settings =CommonFunction.Str.StrEncode.FormatStr(settings);
            BrivaNor.DAL.Company.SMS.UpdateSMSSettings(pname, settings);
        }
    }
}
