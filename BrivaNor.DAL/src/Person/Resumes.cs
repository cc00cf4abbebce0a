/*
 * Stores and edits rows of the WillJob table, one row per resume, each tied to a person by pname.
 * Every method builds SQL text with named SqlParameter values and hands it to DbHelper to run. No
 * state is kept between calls. Writes stamp AddTime and LatestUpdate with the database server's
 * clock through getdate(). Deletes also remove Person_YPmanage rows that point at the resume
 * through WillJobID. The default-resume methods clear every flag of a person before setting one,
 * and GetFullResumes joins a resume with the person's base row and lookup tables to return display
 * names.
 */
using System;
using System.Collections.Generic;
using BrivaNor.DAL.Basic;
using System.Data.SqlClient;
using System.Data;

namespace BrivaNor.DAL.Person
{
    public class Resumes
    {
        /// <summary>
        /// Runs the query through ExecuteScalar and converts the single value it returns to an int
        /// with Convert.ToInt32; pname travels as a parameter, so its text never becomes part of
        /// the SQL.
        /// </summary>
        public static int PersonResumeNum(string pname)
        {
            SqlParameter[] param = new SqlParameter[] { new SqlParameter("@pname", pname) };
            String sqlstring = "select count(*) from willjob where pname=@pname";

            return Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, sqlstring, param));
        }

        /// <summary>
        /// Inserts a new resume for pname. Status is stored as its enum's integer value, and
        /// AddTime and LatestUpdate both get the server's current time, so a new row starts with
        /// equal timestamps. DefaultResume and IsStop are not in the column list, so this insert
        /// does not set them.
        /// </summary>
        public static void Add(string pname,int Jobtype,int TradeID,int JobID,int SalaryTypeID,int CanGoWorkStatus,bool NeedRoom,int WorkCityID,int CompanyTypeID,BrivaNor.Model.Person.Resume.Enums.ResumeStatus Status)
        {
            SqlParameter[] param = new SqlParameter[] { 
                 new SqlParameter("@pname",pname)
                ,new SqlParameter("@Jobtype",Jobtype) 
                ,new SqlParameter("@TradeID",TradeID) 
                ,new SqlParameter("@JobID",JobID) 
                ,new SqlParameter("@SalaryTypeID",SalaryTypeID) 
                ,new SqlParameter("@CanGoWorkStatus",CanGoWorkStatus) 
                ,new SqlParameter("@NeedRoom",NeedRoom) 
                ,new SqlParameter("@WorkCityID",WorkCityID) 
                ,new SqlParameter("@CompanyTypeID",CompanyTypeID) 
                ,new SqlParameter("@Status",(int)Status)
            };
            String sqlstring = "insert into willjob (pname,Jobtype,TradeID,JobID,SalaryTypeID,CanGoWorkStatus,NeedRoom,WorkCityID,CompanyTypeID,Status,AddTime,LatestUpdate) values (@pname, @Jobtype,@TradeID,@JobID,@SalaryTypeID,@CanGoWorkStatus,@NeedRoom,@WorkCityID,@CompanyTypeID,@Status,getdate(),getdate())";

            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstring, param);
        }

        /// <summary>
        /// Rewrites the editable fields of one resume found by id and stamps LatestUpdate. pname,
        /// Status, AddTime, DefaultResume and IsStop keep their stored values.
        /// </summary>
        public static void Update(int ID, int Jobtype, int TradeID, int JobID, int SalaryTypeID, int CanGoWorkStatus, bool NeedRoom, int WorkCityID, int CompanyTypeID)
        {
            SqlParameter[] param = new SqlParameter[] { 
                 new SqlParameter("@ID",ID)
                ,new SqlParameter("@Jobtype",Jobtype) 
                ,new SqlParameter("@TradeID",TradeID) 
                ,new SqlParameter("@JobID",JobID) 
                ,new SqlParameter("@SalaryTypeID",SalaryTypeID) 
                ,new SqlParameter("@CanGoWorkStatus",CanGoWorkStatus) 
                ,new SqlParameter("@NeedRoom",NeedRoom) 
                ,new SqlParameter("@WorkCityID",WorkCityID) 
                ,new SqlParameter("@CompanyTypeID",CompanyTypeID) 
            };
            String sqlstring = "update WillJob set "
                            + " Jobtype=@Jobtype, "
                            + " TradeID=@TradeID, "
                            + " JobID=@JobID, "
                            + " SalaryTypeID=@SalaryTypeID, "
                            + " CanGoWorkStatus=@CanGoWorkStatus, "
                            + " NeedRoom=@NeedRoom, "
                            + " WorkCityID=@WorkCityID, "
                            + " CompanyTypeID=@CompanyTypeID, "
                            + " LatestUpdate=getdate() "
                            + " where id=@id";

            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstring, param);
        }

        /// <summary>
        /// Runs two statements in one batch. The resume row goes first, then every Person_YPmanage
        /// row whose WillJobID equals the same id, so none of those rows keeps pointing at a
        /// removed resume.
        /// </summary>
        public static void Delete(int ID)
        {
            SqlParameter[] param = new SqlParameter[] { new SqlParameter("@ID", ID) };
            String sqlstring = "delete from WillJob where id=@id;delete from Person_YPmanage where WillJobID =@id";

            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstring, param);
        }

        /// <summary>
        /// Same batch as Delete(int), except that the WillJob row, and first the Person_YPmanage
        /// rows pointing at it, are removed only when its pname also matches.
        /// </summary>
        public static void Delete(int ID,string pname)
        {
            SqlParameter[] param = new SqlParameter[] { new SqlParameter("@ID", ID), new SqlParameter("@pname", pname) };
            String sqlstring = "delete from Person_YPmanage where WillJobID in (select id from WillJob where id=@id and pname=@pname);delete from WillJob where id=@id and pname=@pname";

            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstring, param);
        }

        /// <summary>
        /// Changes Status alone; unlike Update and Refresh, it leaves LatestUpdate as it was.
        /// </summary>
        public static void ChangeStatus(int ID, BrivaNor.Model.Person.Resume.Enums.ResumeStatus Status)
        {
            SqlParameter[] param = new SqlParameter[] 
            { 
                new SqlParameter("@ID", ID)
                ,new SqlParameter("@Status",(int)Status)
            };
            String sqlstring = "update WillJob set Status=@Status where id=@id";

            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstring, param);
        }

        /// <summary>
        /// IsStop is sent as 1 or 0. AutoSetDefaultResume only picks rows with IsStop=0, so a
        /// stopped resume cannot be chosen there.
        /// </summary>
        public static void ChangeStopStatus(int ID, bool IsStop)
        {
            SqlParameter[] param = new SqlParameter[] 
            { 
                new SqlParameter("@ID", ID)
                ,new SqlParameter("@IsStop",IsStop?1:0)
            };
            String sqlstring = "update WillJob set IsStop=@IsStop where id=@id";

            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstring, param);
        }

        /// <summary>
        /// Moves LatestUpdate to the server's current time and changes no content.
        /// </summary>
        public static void Refresh(int ID)
        {
            SqlParameter[] param = new SqlParameter[] { new SqlParameter("@ID", ID) };
            String sqlstring = "update WillJob set LatestUpdate=getdate() where id=@id";

            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstring, param);
        }

        public static void SetDefaultResume(int ID,string pname)
        {
            SqlParameter[] param = new SqlParameter[] 
            { 
                new SqlParameter("@ID",ID)
                ,new SqlParameter("@pname",pname)
            };
            // The order matters. The first statement clears DefaultResume on all of pname's
            // resumes when id is one of them, and the second then sets it on id. For example, with resumes 7 (default)
            // and 9, SetDefaultResume(9, p) first sets both to 0, then sets 9 to 1. In reverse
            // order the clear would undo the new flag.
            string sqlstring = "update WillJob set DefaultResume=0 where pname=@pname and exists(select 1 from WillJob where id=@id and pname=@pname); "
                             +"update WillJob set DefaultResume=1 where id=@id and pname=@pname";

            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstring, param);
        }

        public static void AutoSetDefaultResume(string pname)
        {
            SqlParameter[] param = new SqlParameter[] 
            {
                new SqlParameter("@pname",pname)
            };
            // Clears every default of pname, then sets DefaultResume=1 on the single row chosen by
            // top 1 among that person's resumes with IsStop=0. If no such row exists, the subquery
            // yields NULL, the second update matches nothing, and the person is left with no
            // default resume.
            string sqlstring = "update WillJob set DefaultResume=0 where pname=@pname;  "
                             +"update WillJob set DefaultResume=1 where id =(select top 1 id from WillJob where pname=@pname and IsStop=0)";

            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstring, param);
        }

        /// <summary>
        /// Returns the first row of the result, or null when no resume has that id, so callers must
        /// check for null.
        /// </summary>
        public static DataRow Get(int ID)
        {
            SqlParameter[] param = new SqlParameter[] { new SqlParameter("@ID", ID) };
            String sqlstring = "select * from willjob where id=@id";

            DataTable result = DbHelper.ExecuteTable(CommandType.Text, sqlstring, param);
            if (result.Rows.Count > 0)
            {
                return result.Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds one SELECT that returns every WillJob column plus renamed copies and display
        /// names from lookup tables. ID wins over PersonPName when both are given. With neither,
        /// the method returns null without touching the database. It also returns null, not an
        /// empty table, when no row matches, so callers treat null as "nothing found" in both
        /// cases.
        /// </summary>
        public static DataTable GetFullResumes(int? ID,string PersonPName)
        {
            string qryCmdTextAllCols = "";
            List<SqlParameter> param = new List<SqlParameter>();

            // r.* already holds ID, JobType and the other resume columns. The aliased columns
            // below repeat some of them under the names callers read, such as ResumeID, JobTypeID
            // and JobTreeID.
            qryCmdTextAllCols += @"
 select r.*,";
            qryCmdTextAllCols += @"
        r.ID as ResumeID, ";
            qryCmdTextAllCols += @"
        r.JobType as JobTypeID, ";
            qryCmdTextAllCols += @"
        r.PName, ";
            qryCmdTextAllCols += @"
        r.Jobtype,  ";
            qryCmdTextAllCols += @"
        r.WorkCityID, ";
            // The city name is the parent's name followed by the city's own name, with each part
            // turned into '' when missing. A city "B" under parent "A" gives "AB", and a city with
            // no parent row gives just "B".
            qryCmdTextAllCols += @"
 	    isnull(wcp.name,'')+isnull(wc.name,'') as WorkCityName,";
            qryCmdTextAllCols += @"
        r.JobID as JobTreeID,  ";
            qryCmdTextAllCols += @"
        isnull(jt.Name,'') as JobTreeName, ";
            qryCmdTextAllCols += @"
        r.SalaryTypeID,  ";
            qryCmdTextAllCols += @"
        isnull(st.name,'') as SalaryTypeName, ";
            // Professional, education type and work years come from the person's base row p, not
            // from the resume, so every resume of one person shows the same values for them.
            qryCmdTextAllCols += @"
        isnull(p.Professional,'') as Professional,  ";
            qryCmdTextAllCols += @"
        p.EducationTypeID,  ";
            qryCmdTextAllCols += @"
        isnull(et.name,'') as EducationTypeName, ";
            qryCmdTextAllCols += @"
        p.workyears as ExperienceID,   ";
            qryCmdTextAllCols += @"
        isnull(ex.name,'') as ExperienceName, ";
            qryCmdTextAllCols += @"
        r.TradeID,   ";
            qryCmdTextAllCols += @"
        isnull(tr.name,'') as TradeName, ";
            qryCmdTextAllCols += @"
        r.[Status], ";
            qryCmdTextAllCols += @"
        r.AddTime, ";
            qryCmdTextAllCols += @"
        r.DefaultResume, ";
            qryCmdTextAllCols += @"
        r.LatestUpdate,  ";
            qryCmdTextAllCols += @"
        r.CompanyTypeID,   ";
            qryCmdTextAllCols += @"
        isnull(ct.name,'') as CompanyTypeName, ";
            qryCmdTextAllCols += @"
        r.NeedRoom,   ";
            qryCmdTextAllCols += @"
        r.CanGoWorkStatus,   ";
            qryCmdTextAllCols += @"
        isnull(cgws.name,'') as CanGoWorkStatusName ";
            // This is an inner join, so a resume whose pname has no Person_Basemeans row is left
            // out of the result. All later joins are left joins, so a missing lookup row only
            // turns its name column into ''.
            qryCmdTextAllCols += @"
     from WillJob r  inner join Person_Basemeans p on p.pname=r.pname";
            qryCmdTextAllCols += @"
     left join FromTree wc on wc.id=r.WorkCityID  ";
            // wcp is reached through wc.pid, so whenever wc is missing, wcp is missing as well.
            qryCmdTextAllCols += @"
     left join FromTree wcp on wc.pid=wcp.id  ";
            qryCmdTextAllCols += @"
     left join JobTree jt on jt.id=r.JobID  ";
            qryCmdTextAllCols += @"
     left join SalaryType st on st.id=r.SalaryTypeID  ";
            qryCmdTextAllCols += @"
     left join EducationType et on et.id=p.EducationTypeID  ";
            qryCmdTextAllCols += @"
     left join ExperienceType ex on ex.id=p.WorkYears  ";
            qryCmdTextAllCols += @"
     left join TradeTree tr on tr.id=r.TradeID ";
            qryCmdTextAllCols += @"
     left join CompanyType ct on ct.id=r.CompanyTypeID ";
            qryCmdTextAllCols += @"
     left join CanGoWorkStatus cgws on cgws.CanGoWorkStatus_ID=r.CanGoWorkStatus ";

            // ID is an int and is appended as its digit text, while the pname branch below passes
            // its value as a parameter. When the ID branch runs, the parameter list stays empty.
            if (ID.HasValue)
            {
                qryCmdTextAllCols += @"
     where r.id=" + ID.Value.ToString();
            }
            else if (!string.IsNullOrEmpty(PersonPName))
            {
                qryCmdTextAllCols += @"
     where r.pname=@pname";
                param.Add(new SqlParameter("@pname", PersonPName));
            }
            else
            {
                return null;
            }
            DataTable result = DbHelper.ExecuteTable(CommandType.Text, qryCmdTextAllCols, param.ToArray());
            if (result.Rows.Count > 0)
            {
                return result;
            }
            else
            {
                return null;
            }
        }
    }
}
