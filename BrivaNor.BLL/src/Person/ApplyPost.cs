/*
 * Returns the application count the data layer reports for a person, after passing the name
 * through StrEncode.FormatStr.
 */
using BrivaNor.DAL.Person;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.Model.PersonYPmanage.Models;
using BrivaNor.Model.PersonYPmanage.Enums;

namespace BrivaNor.BLL.Person
{
    //投递简历数量
    public class ApplyPost
    {
        //投递简历数量
        public static int ApplyNum(string pname)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            return BrivaNor.DAL.Person.ApplyPost.ApplyNum(pname);
        }
    }
}
