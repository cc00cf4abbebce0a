using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BrivaNor.Code
{
	/// <summary>
	/// 数据访问类:JobFair (招聘会)
	/// </summary>
    [Serializable]
    public class JobFair_Class
    {
        public JobFair_Class()
        { }
        #region Model
        public int id { set; get; }
        public string title { set; get; }
        public string content { set; get; }
        public string topPic { set; get; }
        public string zhPic { set; get; }
        public string yqh { set; get; }
        #endregion Model
        #region  BasicMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public void GetModel(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,title,content,topPic,zhPic,yqh ");
            strSql.Append(" FROM [JobFair] ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                this.id = int.Parse(row["id"].ToString());
                this.title = row["title"].ToString();
                this.content = row["content"].ToString();
                this.topPic = row["topPic"].ToString();
                this.zhPic = row["zhPic"].ToString();
                this.yqh = row["yqh"].ToString();
            }
        }
        #endregion  BasicMethod
    }
}
