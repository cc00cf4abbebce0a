using System.Web;
using System.Data.Common;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.Person
{
    /// <summary>
    /// 暂时废弃
    /// </summary>
    public class Email
    {
    }
}
