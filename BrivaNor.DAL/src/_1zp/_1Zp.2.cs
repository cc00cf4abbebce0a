/*
 * Inserts and deletes Pgzp rows through DbHelper.ExecuteNonQuery, using two static methods that
 * share no state.
 */
using System.Data;
using System.Data.SqlClient;

using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL._1zp
{
    /// <summary>
    /// 招聘信息操作类
    /// </summary>
    public class _1Zp
    {
        /// <summary>
        /// 增加
        /// </summary>
        public static void Add(string Zw, string Company, int PCount,string Yaoqiu, string Lxr, string Mobile, string Dizhi)
        {
            // Values are bound by name to the @ placeholders in strSql, so the array order need
            // not follow the column order.
            SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@Zw",Zw),
new SqlParameter("@Company",Company),
new SqlParameter("@PCount",PCount),
new SqlParameter("@Yaoqiu",Yaoqiu),
new SqlParameter("@Lxr",Lxr),
new SqlParameter("@Mobile",Mobile),
new SqlParameter("@Dizhi",Dizhi)
                };
            // addtime is filled by the database server's getdate(), not by the caller.
            string strSql = "insert into Pgzp (Zw,Company,PCount,Yaoqiu,Lxr,Mobile,Dizhi,addtime) " +
                            "values(@Zw,@Company,@PCount,@Yaoqiu,@Lxr,@Mobile,@Dizhi,getdate());";
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public static void Delete(int ID)
        {
            // An ID that matches no row deletes nothing and raises no error here, and any result
            // of ExecuteNonQuery is not used, so callers cannot tell whether a row was removed.
            string strSql = @"delete from Pgzp where id=" + ID+";";
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql);
        }

    }
}
