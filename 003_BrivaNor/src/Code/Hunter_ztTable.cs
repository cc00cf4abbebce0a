using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BrivaNor.Code
{
	/// <summary>
	/// 数据访问类:hunter_ztTable (猎头推荐简历的状态)
	/// </summary>
    [Serializable]
    public class Hunter_ztTable
    {
        #region Model
        public int id { set; get; }
        public int? status { set; get; }
        public bool downWillSure { set; get; }
        #endregion Model
        #region  BasicMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Hunter_ztTable(int id)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;
            DataSet ds = DbHelperSQL.Query("select id,status,downWillSure FROM [hunter_ztTable] where id=@id ", parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                this.id = int.Parse(row["id"].ToString());
                if (row["status"].ToString() != "")
                {
                    this.status = int.Parse(row["status"].ToString());
                }
                this.downWillSure = row["downWillSure"].ToString() == "True" || row["downWillSure"].ToString() == "1";
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update()
        {
            SqlParameter[] parameters = {
					new SqlParameter("@status", SqlDbType.Int,4),
					new SqlParameter("@downWillSure", SqlDbType.Bit,1),
					new SqlParameter("@id", SqlDbType.Int,4)};
            parameters[0].Value = (object)status ?? DBNull.Value;
            parameters[1].Value = downWillSure;
            parameters[2].Value = id;
            return DbHelperSQL.ExecuteSql("update [hunter_ztTable] set status=@status,downWillSure=@downWillSure where id=@id ", parameters) > 0;
        }
        #endregion  BasicMethod
    }
}
