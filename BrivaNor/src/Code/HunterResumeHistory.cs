/*
 * Records that a hunter viewed a resume. The caller sets hunterID, willJobID and looktime, then
 * Add inserts them as one hunterResumeHistory row through DbHelperSQL.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BrivaNor.Code;

namespace BrivaNor.Model.Message.Enums
{
	/// <summary>
	/// 数据访问类:hunterResumeHistory (猎头浏览简历记录)
	/// </summary>
    [Serializable]
    public class HunterResumeHistory
    {
        public HunterResumeHistory()
        { }
        #region Model
        public int hunterID { set; get; }
        public int willJobID { set; get; }
        public DateTime looktime { set; get; }
        #endregion Model
        #region  BasicMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [hunterResumeHistory](hunterID,willjobid,looktime)");
            strSql.Append(" values (@hunterID,@willjobid,@looktime)");
            SqlParameter[] parameters = {
					new SqlParameter("@hunterID", SqlDbType.Int,4),
					new SqlParameter("@willjobid", SqlDbType.Int,4),
					new SqlParameter("@looktime", SqlDbType.DateTime)};
            parameters[0].Value = hunterID;
            parameters[1].Value = willJobID;
            // looktime is sent as SqlDbType.DateTime, whose range starts in 1753. An unset
            // DateTime (year 1) cannot be stored, so callers must assign it before Add.
            parameters[2].Value = looktime;
            DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
        }
        #endregion  BasicMethod
    }
}
