using BrivaNor.Model.Person.Resume;
using BrivaNor.Model.Person;
using BrivaNor.Model.Common;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.Person
{
    /// <summary>
    /// 邮箱验证激活类
    /// </summary>
    public class Email
    {

    }
}
