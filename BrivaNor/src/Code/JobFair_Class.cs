/*
 * Reads and writes one job-fair row in JobFair. GetModel, also run by the id constructor, fills
 * the properties. Add and Update send them back through one shared Parameters list. time_start and
 * time_end map to the StartDate and EndDate columns, so the names differ between the object and
 * the table.
 */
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
        public JobFair_Class(int id)
        {
            GetModel(id);
        }
        #region Model
        public int id { set; get; }
        public string title { set; get; }
        public string color { set; get; }
        public string content { set; get; }
        public DateTime time_start { set; get; }
        public DateTime time_end { set; get; }
        /// <summary>
        /// A free-text time column, separate from time_start and time_end.
        /// </summary>
        public string time { set; get; }
        public string address { set; get; }
        public string addressBus { set; get; }
        public string topPic { set; get; }
        public string zhPic { set; get; }
        public string yqh { set; get; }
        public int isPast { set; get; }
        /// <summary>
        /// 展位安排（JSON）
        /// </summary>
        public string zhanweiJson { set; get; }
        #endregion Model
        #region  BasicMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public void GetModel(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,title,color,content,StartDate,EndDate,time,address,addressBus,topPic,zhPic,yqh,isPast,zhanweiJson ");
            strSql.Append(" FROM [JobFair] ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Without a row, every property keeps its current value.
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                // The id is parsed from its text form; it equals the argument because the query
                // matched on it.
                this.id = int.Parse(row["id"].ToString());
                this.title = row["title"].ToString();
                this.color = row["color"].ToString();
                this.content = row["content"].ToString();
                // Null dates become DateTime.MinValue. Sending that value back would fall outside
                // the SQL datetime range, so both dates must be set before Add or Update.
                this.time_start = row["StartDate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["StartDate"]);
                this.time_end = row["EndDate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["EndDate"]);
                this.time = row["time"].ToString();
                this.address = row["address"].ToString();
                this.addressBus = row["addressBus"].ToString();
                this.topPic = row["topPic"].ToString();
                this.zhPic = row["zhPic"].ToString();
                this.yqh = row["yqh"].ToString();
                // A null isPast reads as 0.
                this.isPast = row["isPast"] == DBNull.Value ? 0 : Convert.ToInt32(row["isPast"]);
                this.zhanweiJson = row["zhanweiJson"].ToString();
            }
        }

        private SqlParameter[] Parameters()
        {
            return new SqlParameter[] {
                new SqlParameter("@title", (object)title ?? DBNull.Value), new SqlParameter("@color", (object)color ?? DBNull.Value),
                new SqlParameter("@content", (object)content ?? DBNull.Value), new SqlParameter("@StartDate", time_start),
                new SqlParameter("@EndDate", time_end), new SqlParameter("@time", (object)time ?? DBNull.Value),
                new SqlParameter("@address", (object)address ?? DBNull.Value), new SqlParameter("@addressBus", (object)addressBus ?? DBNull.Value),
                new SqlParameter("@topPic", (object)topPic ?? DBNull.Value), new SqlParameter("@zhPic", (object)zhPic ?? DBNull.Value),
                new SqlParameter("@yqh", (object)yqh ?? DBNull.Value), new SqlParameter("@isPast", isPast),
                new SqlParameter("@zhanweiJson", (object)zhanweiJson ?? DBNull.Value), new SqlParameter("@id", id) };
        }

        /// <summary>
        /// 增加一条数据，返回新编号
        /// </summary>
        public int Add()
        {
            // The trailing select @@IDENTITY returns the new id, or 0 when the result is null. Add
            // does not store the new id in this.id.
            object obj = DbHelperSQL.GetSingle("insert into [JobFair] (title,color,content,StartDate,EndDate,time,address,addressBus,topPic,zhPic,yqh,isPast,zhanweiJson) values (@title,@color,@content,@StartDate,@EndDate,@time,@address,@addressBus,@topPic,@zhPic,@yqh,@isPast,@zhanweiJson);select @@IDENTITY", Parameters());
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update()
        {
            // Returns true when a row with this id changed. An object that was never loaded has id
            // 0.
            return DbHelperSQL.ExecuteSql("update [JobFair] set title=@title,color=@color,content=@content,StartDate=@StartDate,EndDate=@EndDate,time=@time,address=@address,addressBus=@addressBus,topPic=@topPic,zhPic=@zhPic,yqh=@yqh,isPast=@isPast,zhanweiJson=@zhanweiJson where id=@id", Parameters()) > 0;
        }
        #endregion  BasicMethod
    }
}
