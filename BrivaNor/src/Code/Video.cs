/*
 * Maps rows of the Video table. The id constructor loads one row, Add inserts a row and returns
 * its identity, and Update rewrites every column of the row with the current id. GetList returns
 * rows filtered by a where clause built by the caller. Add and Update share the parameter list
 * built by Parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace BrivaNor.Code
{
    /// <summary>
    /// 视频简历（Video表）：求职者、企业的视频地址，审核后展示
    /// </summary>
    [Serializable]
    public class Video
    {
        public Video()
        { }

        /// <summary>
        /// 取编号为id的视频
        /// </summary>
        public Video(int id)
        {
            // When no row matches, the object keeps its defaults and id stays 0.
            DataSet ds = DbHelperSQL.Query("select top 1 * from Video where id=@id", new SqlParameter("@id", id));
            if (ds.Tables[0].Rows.Count == 0)
            {
                return;
            }
            DataRow row = ds.Tables[0].Rows[0];
            // id is taken from the argument, not from the row.
            this.id = id;
            UserName = row["UserName"].ToString();
            UserClass = row["UserClass"].ToString();
            VideoClass = row["VideoClass"].ToString();
            VideoName = row["VideoName"].ToString();
            // Videotj is 0 for DBNull, and Approved is false for DBNull.
            Videotj = row["Videotj"] == DBNull.Value ? 0 : Convert.ToInt32(row["Videotj"]);
            VideoUrl = row["VideoUrl"].ToString();
            Approved = row["Approved"] != DBNull.Value && Convert.ToBoolean(row["Approved"]);
        }

        public int id { get; set; }
        public string UserName { get; set; }
        public string UserClass { get; set; }
        public string VideoClass { get; set; }
        public string VideoName { get; set; }
        public int Videotj { get; set; }
        public string VideoUrl { get; set; }
        public bool Approved { get; set; }

        /// <summary>
        /// 按条件取视频列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // Null or empty strWhere lists all rows. Any other text is appended as the SQL
            // condition.
            return DbHelperSQL.Query("select * from Video" + (string.IsNullOrEmpty(strWhere) ? "" : " where " + strWhere));
        }

        public int Add()
        {
            // select @@IDENTITY returns the new id, and null becomes 0. The @id parameter is
            // passed but not referenced by the insert.
            object obj = DbHelperSQL.GetSingle("insert into Video (UserName,UserClass,VideoClass,VideoName,Videotj,VideoUrl,Approved) values (@UserName,@UserClass,@VideoClass,@VideoName,@Videotj,@VideoUrl,@Approved);select @@IDENTITY", Parameters());
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        public bool Update()
        {
            // Every column is overwritten from the properties. Returns true when the row with this
            // id changed.
            return DbHelperSQL.ExecuteSql("update Video set UserName=@UserName,UserClass=@UserClass,VideoClass=@VideoClass,VideoName=@VideoName,Videotj=@Videotj,VideoUrl=@VideoUrl,Approved=@Approved where id=@id", Parameters()) > 0;
        }

        private SqlParameter[] Parameters()
        {
            // Null strings are sent as DBNull.Value. id is included for the Update where clause.
            return new SqlParameter[] {
                new SqlParameter("@UserName", (object)UserName ?? DBNull.Value), new SqlParameter("@UserClass", (object)UserClass ?? DBNull.Value),
                new SqlParameter("@VideoClass", (object)VideoClass ?? DBNull.Value), new SqlParameter("@VideoName", (object)VideoName ?? DBNull.Value),
                new SqlParameter("@Videotj", Videotj), new SqlParameter("@VideoUrl", (object)VideoUrl ?? DBNull.Value),
                new SqlParameter("@Approved", Approved), new SqlParameter("@id", id) };
        }
    }
}
