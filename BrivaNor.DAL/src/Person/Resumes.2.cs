/*
 * Manages a person's resume rows in the WillJob table, keyed by id and pname: counting, adding,
 * updating, deleting, flag changes and reads. Deleting a resume also removes the Person_YPmanage
 * rows that point at it through WillJobID. SetDefaultResume and AutoSetDefaultResume both clear
 * the person's DefaultResume flags before setting one. So whenever they change anything, the
 * person is left with at most one flagged resume. Reads return the DataRow or DataTable from the
 * query, or null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;


namespace BrivaNor.DAL.Person
{
    public class Resumes
    {
        /// <summary>
        /// 得到简历数量
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static int PersonResumeNum(string pname)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@pname",pname)
            };
            // count(id) returns 0 rather than NULL for a person without resumes.
            string sql = "select count(id) from willjob where pname=@pname";
            return Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text,sql,parameters));
        }

        /// <summary>
        /// 添加用户简历
        /// </summary>
        /// <param name="pname"></param>
        /// <param name="Jobtype"></param>
        /// <param name="TradeID"></param>
        /// <param name="JobID"></param>
        /// <param name="SalaryTypeID"></param>
        /// <param name="CanGoWorkStatus"></param>
        /// <param name="NeedRoom"></param>
        /// <param name="WorkCityID"></param>
        /// <param name="CompanyTypeID"></param>
        /// <param name="Status"></param>
        public static void Add(string pname, int Jobtype, int TradeID, int JobID, int SalaryTypeID, int CanGoWorkStatus, bool NeedRoom, int WorkCityID, int CompanyTypeID, Model.Person.Resume.Enums.ResumeStatus Status)
        {
            // The Status enum is stored as its integer value, the same way ChangeStatus writes it.
            SqlParameter[] parameters =
                                        {
                                            new SqlParameter ("@pname",pname),
                                            new SqlParameter("@Jobtype",Jobtype),
                                            new SqlParameter("@TradeID",TradeID),
                                            new SqlParameter("@JobID",JobID),
                                            new SqlParameter("@SalaryTypeID",SalaryTypeID),
                                            new SqlParameter("@CanGoWorkStatus",CanGoWorkStatus),
                                            new SqlParameter("@NeedRoom",NeedRoom),
                                            new SqlParameter("@WorkCityID",WorkCityID),
                                            new SqlParameter("@CompanyTypeID",CompanyTypeID),
                                            new SqlParameter("@Status",(int)Status)
                                        };
            // AddTime and LatestUpdate both start at the server's current time. DefaultResume,
            // IsStop and money are not written here, so they take the table's defaults.
            string sql = "insert into willjob (pname,Jobtype,TradeID,JobID,SalaryTypeID,CanGoWorkStatus,NeedRoom,WorkCityID,CompanyTypeID,Status,AddTime,LatestUpdate) values (@pname, @Jobtype,@TradeID,@JobID,@SalaryTypeID,@CanGoWorkStatus,@NeedRoom,@WorkCityID,@CompanyTypeID,@Status,getdate(),getdate())";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// 更新用户简历
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="Jobtype"></param>
        /// <param name="TradeID"></param>
        /// <param name="SalaryTypeID"></param>
        /// <param name="CanGoWorkStatus"></param>
        /// <param name="NeedRoom"></param>
        /// <param name="WorkCityID"></param>
        public static void Update(int ID, int Jobtype, string TradeID, string JobID, int SalaryTypeID, int CanGoWorkStatus, bool NeedRoom, string WorkCityID, int CompanyTypeID)
        {
            SqlParameter[] parameters =
                                    {
                                        new SqlParameter ("@ID",ID),
                                        new SqlParameter("@Jobtype",Jobtype),
                                        new SqlParameter("@TradeID",TradeID),
                                        new SqlParameter("@JobID",JobID),
                                        new SqlParameter("@SalaryTypeID",SalaryTypeID),
                                        new SqlParameter("@CanGoWorkStatus",CanGoWorkStatus),
                                        new SqlParameter("@NeedRoom",NeedRoom),
                                        new SqlParameter("@WorkCityID",WorkCityID),
                                        new SqlParameter("@CompanyTypeID",CompanyTypeID)
                                    };
            // Every editable field is overwritten and LatestUpdate is stamped, while pname, Status
            // and AddTime keep their values. The row is matched by id alone, so the update applies
            // to whichever person owns that id.
            string sql = "update WillJob set "
                                + "  Jobtype=@Jobtype," +
                                 "  TradeID=@TradeID," +
                                 "  JobID=@JobID," +
                                 "  SalaryTypeID=@SalaryTypeID," +
                                 "  CanGoWorkStatus=@CanGoWorkStatus," +
                                 "  NeedRoom=@NeedRoom," +
                                 "  WorkCityID=@WorkCityID," +
                                 "  CompanyTypeID=@CompanyTypeID," +
                                 "  LatestUpdate=getdate() " +
                                "where id=@id";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// 删除用户某条简历
        /// </summary>
        /// <param name="ID"></param>
        public static void Delete(int ID)
        {
            SqlParameter[] parameters =
                                    {
                                        new SqlParameter ("@ID",ID)
                                    };
            // The resume is removed first, then every Person_YPmanage row linked to it through
            // WillJobID. Both statements run in one command using the same id.
            string sql = "delete from WillJob where id=@id;delete from Person_YPmanage where WillJobID =@id";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }
        /// <summary>
        /// 删除用户某条简历
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="pname"></param>
        public static void Delete(int ID, string pname)
        {
            SqlParameter[] parameters =
                                    {
                                        new SqlParameter ("@ID",ID),
                                        new SqlParameter("@pname",pname)
                                    };
            // The order matters here. The linked Person_YPmanage rows are found through a subquery
            // on WillJob, so they must be deleted while the resume still exists. Both statements
            // also require pname to match, so an id owned by another person deletes nothing.
            string sql = "delete from Person_YPmanage where WillJobID in (select id from WillJob where id=@id and pname=@pname);delete from WillJob where id=@id and pname=@pname";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }
        /// <summary>
        /// 状态更新
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="Status"></param>
        public static void ChangeStatus(int ID, Model.Person.Resume.Enums.ResumeStatus Status)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@ID",ID),
                new SqlParameter("@Status",(int)Status)
            };
            // Besides the status, money is set to 1; ChangeStopStatus sets it back to 0.
            string sql = "update WillJob set Status=@Status , money=1 where id=@id";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }
        /// <summary>
        /// 状态更新
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="IsStop"></param>
        public static void ChangeStopStatus(int ID, bool IsStop)
        {
            // The bool is sent to the IsStop column as 1 or 0.
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@ID",ID),
                new SqlParameter("@IsStop",IsStop?1:0)
            };
            // Any stop-flag change, whether to true or false, also resets money to 0.
            string sql = "update WillJob set IsStop=@IsStop , money=0 where id=@id";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }
        /// <summary>
        /// 刷新简历
        /// </summary>
        /// <param name="ID"></param>
        public static void Refresh(int ID)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@ID",ID)
            };
            // Only LatestUpdate changes; nothing else about the resume is touched.
            string sql = "update WillJob set LatestUpdate=getdate() where id=@id";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }
        /// <summary>
        /// 设置默认简历
        /// </summary>
        /// <param name="ID">简历ID</param>
        /// <param name="pname">个人账号</param>
        public static void SetDefaultResume(int ID, string pname)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@ID",ID),
                new SqlParameter("@pname",pname)
            };
            // The first statement clears DefaultResume on all of the person's resumes, but only if
            // the target id belongs to that person; the second statement then sets the flag on
            // that id. Example: a person owns 5 (the default) and 7, and calling with 7 clears 5
            // and flags 7. Calling with an id owned by someone else matches neither statement, so
            // the current default stays.
            string sql = "update WillJob set DefaultResume=0 where pname=@pname and exists(select 1 from WillJob where id=@id and pname=@pname); update WillJob set DefaultResume=1 where id=@id and pname=@pname";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }
        /// <summary>
        /// 自动设置默认简历
        /// </summary>
        /// <param name="pname"></param>
        public static void AutoSetDefaultResume(string pname)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@pname",pname)
            };
            // All of the person's flags are cleared, then one resume with IsStop=0 is flagged. The
            // subquery has no ORDER BY, so which qualifying resume gets picked is not fixed. If
            // every resume is stopped, the subquery yields NULL and id = NULL matches no row, so
            // the person ends up with no default.
            string sql = "update WillJob set DefaultResume=0 where pname=@pname;" +
                "  update WillJob set DefaultResume=1 where id =(select top 1 id from WillJob where pname=@pname and IsStop=0)";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }
        /// <summary>
        /// 根据ID,获取简历详细信息
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static DataRow Get(int ID)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter ("@ID",ID)
            };
            string sql = "select * from willjob where id=@id";
            DataTable dt = DbHelper.ExecuteTable(CommandType.Text, sql, parameters);
            // Returns the first row matching the id, or null when no resume has that id.
            if (dt.Rows.Count > 0)
                return dt.Rows[0];
            return null;
        }

        /// <summary>
        /// 完整信息
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="PersonPName"></param>
        /// <returns></returns>
        public static DataTable GetFullResumes(int? ID, string PersonPName)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            string sql = @"
 select r.*, c.name as CanGoWorkStatusName";
            // The inner join drops resumes whose pname has no Person_Basemeans row. The left join
            // keeps resumes with no matching CanGoWorkStatus, giving them a NULL
            // CanGoWorkStatusName.
            sql += @"
     from WillJob r  inner join Person_Basemeans p on p.pname=r.pname left join CanGoWorkStatus c on (c.CanGoWorkStatus_ID=r.CanGoWorkStatus)";
            // An id takes priority, so when both arguments are given, PersonPName is ignored. The
            // id is an int, so its value is appended to the SQL text directly instead of going
            // through a parameter.
            if (ID.HasValue)
            {
                sql += @"
     where r.id=" + ID.Value;
            }
            else if (!string.IsNullOrEmpty(PersonPName))
            {
                sql += @"
     where r.pname=@pname";
                parameters.Add(new SqlParameter("@pname", PersonPName));
            }
            else
            {
                // With neither an id nor a non-empty name there is no filter, so the method
                // returns null instead of querying every resume.
                return null;
            }

            DataTable result = DbHelper.ExecuteTable(CommandType.Text, sql, parameters.ToArray());

            // An empty result also becomes null, so callers test for null rather than for zero
            // rows.
            if (result.Rows.Count > 0)
                return result;

            return null;
        }


    }
}
