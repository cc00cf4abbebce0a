using System;
using System.Data;
using System.Web.Security;
using System.Web;



using BrivaNor.Model.Person.Resume.Enums;
using BrivaNor.BLL.CommonFunction.Safe;
using BrivaNor.BLL.CommonFunction.Str;

namespace BrivaNor.BLL.Person
{
    public partial class Account
    {
        /// <summary>
        /// 电话号码是否已经被使用
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public static bool IsPhoneExist(string arg)
        {
            //初始化
            arg = StrEncode.FormatStr(arg).ToLower().Trim();

            //操作
            return DAL.Person.Account.isPhoneExist(arg);
        }
    }
}
