/*
 * Stores and reads social-app login token records in the Weixin_Login table, with one static
 * method per SQL statement, each building named SqlParameters and passing them to DbHelper. Add
 * inserts a new row. Update overwrites every column of the row matched by Weixin_Login_ID, so a
 * record should be read with Get before it is changed. Rows can be found or deleted either by
 * numeric ID or by openid. UserType is stored as its integer value and cast back to the enum on
 * read, and no state is kept between calls.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;

using BrivaNor.DAL.Basic;
using BrivaNor.Model.Weixin;

namespace BrivaNor.DAL.WeiXin
{
    public class Login
    {
        /// <summary>
        /// Inserts one row from every field of the model except Weixin_Login_ID, which is not part
        /// of the insert. It returns true whenever the call returns without throwing, because the
        /// affected row count is not checked.
        /// </summary>
        public static bool Add(Weixin_Login_Model o)
        {
            string sql = "insert into Weixin_Login (UserType,access_token,refresh_token,openid,CreateDate,UpdateDate,LatestRefreshDate,Data,UserPname ) values (@UserType,@access_token,@refresh_token,@openid,@CreateDate,@UpdateDate,@LatestRefreshDate,@Data,@UserPname )";
            // UserType is sent as its integer value, so an enum member with value 2 is stored as
            // 2, which is what both Get overloads cast back.
            DbParameter[] param ={
                                     new SqlParameter("@UserType",(int)o.UserType),
                                     new SqlParameter("@UserPname",o.UserPname),
                                     new SqlParameter("@access_token",o.access_token),
                                     new SqlParameter("@refresh_token",o.refresh_token),
                                     new SqlParameter("@openid",o.openid),
                                     new SqlParameter("@CreateDate",o.CreateDate),
                                     new SqlParameter("@UpdateDate",o.UpdateDate),
                                     new SqlParameter("@LatestRefreshDate",o.LatestRefreshDate),
                                     new SqlParameter("@Data",o.Data),
                                 };

            DbHelper.ExecuteNonQuery(CommandType.Text, sql, param);
            return true;
        }
        /// <summary>
        /// Overwrites every column of the row whose Weixin_Login_ID equals o.Weixin_Login_ID,
        /// CreateDate included. A model built fresh instead of loaded through Get would replace the
        /// stored creation time. It returns true even when no row matched.
        /// </summary>
        public static bool Update(Weixin_Login_Model o)
        {
            string sql = "update Weixin_Login set UserType=@UserType,access_token=@access_token,refresh_token=@refresh_token,openid=@openid,CreateDate=@CreateDate,UpdateDate=@UpdateDate,LatestRefreshDate=@LatestRefreshDate,Data=@Data,UserPname=@UserPname where Weixin_Login_ID=@Weixin_Login_ID";
            DbParameter[] param ={
                                     new SqlParameter("@UserType",(int)o.UserType),
                                     new SqlParameter("@UserPname",o.UserPname),
                                     new SqlParameter("@access_token",o.access_token),
                                     new SqlParameter("@refresh_token",o.refresh_token),
                                     new SqlParameter("@openid",o.openid),
                                     new SqlParameter("@CreateDate",o.CreateDate),
                                     new SqlParameter("@UpdateDate",o.UpdateDate),
                                     new SqlParameter("@LatestRefreshDate",o.LatestRefreshDate),
                                     new SqlParameter("@Weixin_Login_ID",o.Weixin_Login_ID),
                                    new SqlParameter("@Data",o.Data),
                                 };

            DbHelper.ExecuteNonQuery(CommandType.Text, sql, param);
            return true;
        }
        /// <summary>
        /// Removes the row with this ID and returns true whether or not such a row existed.
        /// </summary>
        public static bool Delete(int Weixin_Login_ID)
        {
            string sql = "delete from Weixin_Login where Weixin_Login_ID=@Weixin_Login_ID";
            DbParameter[] param ={
                                     new SqlParameter("@Weixin_Login_ID",Weixin_Login_ID),
                                 };

            DbHelper.ExecuteNonQuery(CommandType.Text, sql, param);
            return true;
        }
        /// <summary>
        /// Removes every row with this openid, which can be more than one, whereas Get(string)
        /// returns only one of them.
        /// </summary>
        public static bool Delete(string OpenID)
        {
            string sql = "delete from Weixin_Login where OpenID=@OpenID";
            DbParameter[] param ={
                                     new SqlParameter("@OpenID",OpenID),
                                 };

            DbHelper.ExecuteNonQuery(CommandType.Text, sql, param);
            return true;
        }
        public static Weixin_Login_Model Get(string OpenID)
        {
            // top 1 caps the result at one row, so the Count == 1 test below means a match was
            // found. There is no order by, so which of several rows sharing an openid comes back
            // is not fixed.
            string sql = "select top 1 * from Weixin_Login where OpenID=@OpenID";
            DbParameter[] param ={
                                     new SqlParameter("@OpenID",OpenID),
                                    };

            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, param);
            // NULL text columns become empty strings through ToString. The three date columns, the
            // ID and UserType must hold values, because Convert throws on DBNull.
            if (dt.Rows.Count == 1)
            {
                return new Weixin_Login_Model()
                {
                    access_token = dt.Rows[0]["access_token"].ToString(),
                    CreateDate = Convert.ToDateTime(dt.Rows[0]["CreateDate"]),
                    Data = dt.Rows[0]["Data"].ToString(),
                    LatestRefreshDate = Convert.ToDateTime(dt.Rows[0]["LatestRefreshDate"]),
                    openid = dt.Rows[0]["openid"].ToString(),
                    refresh_token = dt.Rows[0]["refresh_token"].ToString(),
                    UserPname = dt.Rows[0]["UserPname"].ToString(),
                    Weixin_Login_ID = Convert.ToInt32(dt.Rows[0]["Weixin_Login_ID"]),
                    UpdateDate = Convert.ToDateTime(dt.Rows[0]["UpdateDate"]),
                    UserType = (Model.User.Enums.UserType)Convert.ToInt32(dt.Rows[0]["UserType"]),
                };
            }

            // null is the only sign that no row matched, so callers must check for it before use.
            return null;
        }
        /// <summary>
        /// Same read and mapping as Get(string), keyed on the numeric ID instead of openid.
        /// </summary>
        public static Weixin_Login_Model Get(int Weixin_Login_ID)
        {
            string sql = "select top 1 * from Weixin_Login where Weixin_Login_ID=@Weixin_Login_ID";
            DbParameter[] param ={
                                     new SqlParameter("@Weixin_Login_ID",Weixin_Login_ID),
                                    };

            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, param);
            if (dt.Rows.Count == 1)
            {
                return new Weixin_Login_Model()
                {
                    access_token = dt.Rows[0]["access_token"].ToString(),
                    CreateDate = Convert.ToDateTime(dt.Rows[0]["CreateDate"]),
                    Data = dt.Rows[0]["Data"].ToString(),
                    LatestRefreshDate = Convert.ToDateTime(dt.Rows[0]["LatestRefreshDate"]),
                    openid = dt.Rows[0]["openid"].ToString(),
                    refresh_token = dt.Rows[0]["refresh_token"].ToString(),
                    UserPname = dt.Rows[0]["UserPname"].ToString(),
                    Weixin_Login_ID = Convert.ToInt32(dt.Rows[0]["Weixin_Login_ID"]),
                    UpdateDate = Convert.ToDateTime(dt.Rows[0]["UpdateDate"]),
                    UserType = (Model.User.Enums.UserType)Convert.ToInt32(dt.Rows[0]["UserType"]),
                };
            }

            return null;
        }
    }
}
