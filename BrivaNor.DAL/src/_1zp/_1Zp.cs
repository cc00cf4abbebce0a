/*
 * Inserts job-posting rows into table Pgzp and deletes them by id, each through a single
 * DbHelper.ExecuteNonQuery call that returns nothing to the caller.
 */
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;
using BrivaNor.Model;
using System.Data.Sql;
namespace BrivaNor.DAL._1zp
{
    public class _1Zp
    {
        public static void Add(string Zw, string Company, int PCount, string Yaoqiu, string Lxr, string Mobile, string Dizhi)
        {
            // Each argument binds to the placeholder of the same name in the insert text below.
            SqlParameter[] para ={

                 new SqlParameter("@Zw",Zw),
                 new SqlParameter("@Company",Company),
                 new SqlParameter("@PCount",PCount),
                 new SqlParameter("@Yaoqiu",Yaoqiu),
                 new SqlParameter("@Lxr",Lxr),
                 new SqlParameter("@Mobile",Mobile),
                 new SqlParameter("@Dizhi",Dizhi)
                                 };
            // addtime comes from the database server's getdate() at insert time, so callers never
            // supply it.
            string sb = "insert into Pgzp (Zw,Company,PCount,Yaoqiu,Lxr,Mobile,Dizhi,addtime) values(@Zw,@Company,@PCount,@Yaoqiu,@Lxr,@Mobile,@Dizhi,getdate());";
            DbHelper.ExecuteNonQuery(CommandType.Text, sb, para);
        }

        public static void Delete(int ID)
        {
            // An id that matches no row deletes nothing.
            string sb = "delete from Pgzp where id=" + ID + ";";
            DbHelper.ExecuteNonQuery(CommandType.Text, sb);
        }
    }
}
