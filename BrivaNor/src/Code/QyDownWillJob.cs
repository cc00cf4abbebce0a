/*
 * Maps one row of the QyDownWillJob table to an object. The id constructor loads a row, and Add
 * and Update write every field back through the shared Parameters array. The other methods run
 * targeted group updates, deletes, existence checks and filtered listings against the same table.
 * Nullable columns are read as null or 0 and written back as DBNull when the property is null. Add
 * returns the new row's identity, while Update and Delete return true when at least one row
 * changed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace BrivaNor
{
    /// <summary>
    /// 猎头收到/下载的简历（QyDownWillJob表）：CompanyPName为猎头编号，type 1应聘意向 2委托意向，status为处理状态
    /// </summary>
    [Serializable]
    public class QyDownWillJob
    {
        public QyDownWillJob()
        {
            // A new record's download time defaults to now. The loading constructor does not chain
            // to this one, so when its row is missing, DownloadDate stays DateTime.MinValue.
            DownloadDate = DateTime.Now;
        }

        public QyDownWillJob(int id)
        {
            // Only the first matching row is read. When no row exists, every property keeps its
            // default (id 0, strings null), so callers can test id to see whether the row was
            // found.
            DataSet ds = DbHelperSQL.Query("select top 1 * from QyDownWillJob where id=@id", new SqlParameter("@id", id));
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                this.id = Convert.ToInt32(row["id"]);
                qyname = row["qyname"].ToString();
                // userid, HunterJobID and WillJobClassID stay null for DBNull. WillJobID, status
                // and type fall back to 0, and a missing DownloadDate becomes the current time.
                userid = row["userid"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["userid"]);
                msg = row["msg"].ToString();
                CompanyPName = row["CompanyPName"].ToString();
                WillJobID = row["WillJobID"] == DBNull.Value ? 0 : Convert.ToInt32(row["WillJobID"]);
                DownloadDate = row["DownloadDate"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(row["DownloadDate"]);
                HunterJobID = row["HunterJobID"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["HunterJobID"]);
                status = row["status"] == DBNull.Value ? 0 : Convert.ToInt32(row["status"]);
                type = row["type"] == DBNull.Value ? 0 : Convert.ToInt32(row["type"]);
                WillJobClassID = row["WillJobClassID"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["WillJobClassID"]);
            }
        }

        public int id { get; set; }
        public string qyname { get; set; }
        public int? userid { get; set; }
        public string msg { get; set; }
        public string CompanyPName { get; set; }
        public int WillJobID { get; set; }
        public DateTime DownloadDate { get; set; }
        public int? HunterJobID { get; set; }
        public int status { get; set; }
        public int type { get; set; }
        public int? WillJobClassID { get; set; }

        private SqlParameter[] Parameters()
        {
            // Shared by Add and Update. Null references and empty nullables are sent as
            // DBNull.Value so the column gets SQL NULL. @id is in the list for Add too, although
            // the insert text does not use it.
            return new SqlParameter[] {
                new SqlParameter("@qyname", (object)qyname ?? DBNull.Value),
                new SqlParameter("@userid", (object)userid ?? DBNull.Value),
                new SqlParameter("@msg", (object)msg ?? DBNull.Value),
                new SqlParameter("@CompanyPName", (object)CompanyPName ?? DBNull.Value),
                new SqlParameter("@WillJobID", WillJobID),
                new SqlParameter("@DownloadDate", DownloadDate),
                new SqlParameter("@HunterJobID", (object)HunterJobID ?? DBNull.Value),
                new SqlParameter("@status", status),
                new SqlParameter("@type", type),
                new SqlParameter("@WillJobClassID", (object)WillJobClassID ?? DBNull.Value),
                new SqlParameter("@id", id) };
        }

        public int Add()
        {
            // The trailing select @@IDENTITY in the same batch returns the identity created by the
            // insert. A null result is returned as 0.
            object obj = DbHelperSQL.GetSingle("insert into QyDownWillJob (qyname,userid,msg,CompanyPName,WillJobID,DownloadDate,HunterJobID,status,type,WillJobClassID) values (@qyname,@userid,@msg,@CompanyPName,@WillJobID,@DownloadDate,@HunterJobID,@status,@type,@WillJobClassID);select @@IDENTITY", Parameters());
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        public bool Update()
        {
            // Every column is overwritten from the current properties, so load the row first or
            // set all fields before calling.
            return DbHelperSQL.ExecuteSql("update QyDownWillJob set qyname=@qyname,userid=@userid,msg=@msg,CompanyPName=@CompanyPName,WillJobID=@WillJobID,DownloadDate=@DownloadDate,HunterJobID=@HunterJobID,status=@status,type=@type,WillJobClassID=@WillJobClassID where id=@id", Parameters()) > 0;
        }

        /// <summary>
        /// 猎头（编号CompanyPName）已有的简历WillJobID改到分组WillJobClassID
        /// </summary>
        public bool Update(int WillJobID, string CompanyPName, string WillJobClassID)
        {
            // WillJobClassID is converted with Convert.ToInt32: a non-numeric string throws
            // FormatException and null becomes 0. Every row matching both the resume and the
            // hunter is changed, not just one.
            return DbHelperSQL.ExecuteSql("update QyDownWillJob set WillJobClassID=@WillJobClassID where WillJobID=@WillJobID and CompanyPName=@CompanyPName",
                new SqlParameter("@WillJobClassID", Convert.ToInt32(WillJobClassID)), new SqlParameter("@WillJobID", WillJobID), new SqlParameter("@CompanyPName", CompanyPName)) > 0;
        }

        public bool Delete(int id)
        {
            return DbHelperSQL.ExecuteSql("delete from QyDownWillJob where id=@id", new SqlParameter("@id", id)) > 0;
        }

        /// <summary>
        /// 猎头（编号CompanyPName）是否已有简历WillJobID
        /// </summary>
        public bool ExistsWillJob(int WillJobID, int CompanyPName)
        {
            // The int is sent in its string form, the same type the CompanyPName property holds,
            // so it matches rows written by Add.
            return DbHelperSQL.Exists("select count(1) from QyDownWillJob where WillJobID=@WillJobID and CompanyPName=@CompanyPName",
                new SqlParameter("@WillJobID", WillJobID), new SqlParameter("@CompanyPName", CompanyPName.ToString()));
        }

        /// <summary>
        /// 把简历WillJobID移到分组WillJobClassID
        /// </summary>
        public bool MoveGroup()
        {
            // Unlike the three-argument Update, this is keyed only on WillJobID. The group
            // therefore changes on the rows of every hunter holding that resume, and a null
            // WillJobClassID clears the group.
            return DbHelperSQL.ExecuteSql("update QyDownWillJob set WillJobClassID=@WillJobClassID where WillJobID=@WillJobID",
                new SqlParameter("@WillJobClassID", (object)WillJobClassID ?? DBNull.Value), new SqlParameter("@WillJobID", WillJobID)) > 0;
        }

        public DataSet GetList(string strWhere)
        {
            string sql = "select * from QyDownWillJob";
            // strWhere is appended as SQL text after "where". A blank string lists the whole
            // table, and null throws on Trim.
            if (strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            return DbHelperSQL.Query(sql);
        }
    }
}
