/*
 * Holds the default map point for companies as a static shared string.
 */
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.Model.Dictionary.Model;
using System.Web.UI.WebControls;
using System.Web;
namespace BrivaNor.BLL.Map
{
    /// <summary>
    /// 百度坐标配置
    /// </summary>
    public class Config
    {
        public Config()
        { }
        /// <summary>
        /// Two comma-separated decimal numbers; readers must split on the comma to use them.
        /// </summary>
        public static string company_default_map_point = "117.35603213310242,32.94167284951311";
    }
}
