/*
 * Reads and updates a school's profile row in School_Basemeans, keyed by the login name in its
 * sllogname column. GetBySchoolID reaches the same row from a numeric login id by joining
 * School_Login on slname = sllogname. UpdateDetails works as an upsert: it counts existing rows
 * first, then inserts with starting status values or updates only the descriptive columns. The
 * insert path reads an application-wide setting through HttpContext.Current, so it depends on
 * running inside a web request.
 */
using System;

using System.Linq;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;


namespace BrivaNor.DAL.School
{
    public class School
    {
        public static string GetLogo(string UserName)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@username", UserName)
                                   };
            // isnull around the subquery turns a missing profile, or a null slimg, into an empty
            // string instead of a null scalar.
            string sql = "select isnull((select slimg from School_Basemeans where sllogname=@username),'')";
            return DbHelper.ExecuteScalar(CommandType.Text, sql, parms).ToString();

        }

        public static void ChangeLogo(string UserName,string logo)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@username", UserName),
                                    new SqlParameter("@logo", logo)
                                   };
            // Changes nothing when no profile row exists yet; UpdateDetails has to have inserted
            // the row first.
            string sql = "update School_Basemeans set slimg=@logo where sllogname=@username";
            DbHelper.ExecuteScalar(CommandType.Text, sql, parms);
        }

        public static void LookCountAddOne(string UserName)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@username", UserName)
                                   };
            // The increment happens inside the statement, with no read-modify-write in C#. The
            // insert in UpdateDetails seeds lookCount with 0, so three calls afterwards leave it
            // at 3.
            string sql = "update School_Basemeans set lookCount=lookCount+1 where sllogname=@username";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        public static DataTable GetBySchoolID(int SchoolID)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@SchoolID", SchoolID)
                                   };
            // The implicit inner join returns no rows when the login has no profile. school_ID and
            // pname add the login's id and name beside every profile column.
            string sql = "select a.*,b.id as school_ID,b.slname as pname from School_Basemeans a,School_Login b where b.id=@SchoolID and b.slname=a.sllogname ";
            return DbHelper.ExecuteTable(CommandType.Text, sql, parms);
        }
                

        public static DataTable Details(string UserName)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@username", UserName)
                                   };
            string sql = "select * from School_Basemeans where sllogname=@username";
            // Returns every column of the profile row, of which GetLogo reads only slimg.
            return DbHelper.ExecuteTable(CommandType.Text, sql, parms);
        }

        public static void UpdateImgIsPast(string UserName, string ImgIsPast)
        {
            SqlParameter[] parms = { 
                                    new SqlParameter("@username", UserName),
                                    new SqlParameter("@imgIsPast",ImgIsPast)
                                   };
            // Overwrites imgIsPast, which the insert in UpdateDetails starts at a fixed literal.
            string sql = "update School_Basemeans set imgIsPast=@imgIsPast where sllogname=@username";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        public static void UpdateDetails(string UserName, string SchoolName, string SchoolType, string SchoolSize, DateTime StartDate, string desp, string contact_person, string contact_tel, string email, string address, int CityID, string CityName)
        {           
           // The first round trip only counts existing profiles, so this array holds just
           // @username. Each branch below builds a full new array for its own statement.
           SqlParameter[] parms = { 
                                    new SqlParameter("@username", UserName)   
                                   };
            string sql = "select count(*) from School_Basemeans where sllogname=@username";
            if (Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, sql, parms)) == 0)
            {//不存在，INSERT
                string status = "";
                // The Application value is turned into a string with ToString, so it must be
                // present in Application state. Comparing it with a fixed literal picks which of
                // two status strings goes into vipIsPast.
                if (HttpContext.Current.Application["PageisPast"].ToString() == "是")
                {
                    status = "通过审核";
                }
                else
                {
                    status = "未通过审核";
                }
                // New rows get logTime from the server clock, a fixed imgIsPast literal, the
                // status chosen above in vipIsPast, and 0 in lookCount.
                sql = @"insert into [School_Basemeans] (sllogname ,slname ,slclass ,slnum ,slcltime ,slfromID ,slfromName ,sljj ,sllxr ,sldh ,slemail ,slwhere ,logTime, imgIsPast, vipIsPast,lookCount) 
                           values (@UserName,@SchoolName,@SchoolType,@SchoolSize,@StartDate,@CityID,@CityName,@desp,@contact_person,@contact_tel,@email,@address,getdate(),'申请图片招聘',@vipIsPast,'0')";
                parms = new SqlParameter[]{ 
                                    new SqlParameter("@UserName", UserName),
                                    new SqlParameter("@SchoolName",SchoolName),
                                    new SqlParameter("@SchoolType",SchoolType),
                                    new SqlParameter("@SchoolSize", SchoolSize),
                                    new SqlParameter("@StartDate",StartDate),
                                    new SqlParameter("@desp",desp),
                                    new SqlParameter("@contact_person",contact_person),
                                    new SqlParameter("@contact_tel",contact_tel),
                                    new SqlParameter("@email",email),
                                    new SqlParameter("@address",address),
                                    new SqlParameter("@CityID",CityID),
                                    new SqlParameter("@CityName",CityName),
                                    new SqlParameter("@vipIsPast",status)
                                   };
               DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
            }
            else
            {
               // The update leaves imgIsPast, vipIsPast and lookCount untouched, so re-saving
               // details resets neither those status columns nor the counter. Only logTime is
               // refreshed.
               sql = @"update [School_Basemeans] set slname=@SchoolName,slclass=@SchoolType,slnum=@SchoolSize,slcltime=@StartDate, sljj=@desp,
                    slfromID=@CityID,slfromName=@CityName,sllxr=@contact_person,sldh=@contact_tel,slemail=@email,slwhere=@address,logTime=getdate() where sllogname=@UserName";
                parms = new SqlParameter[]{ 
                                    new SqlParameter("@UserName", UserName),
                                    new SqlParameter("@SchoolName",SchoolName),
                                    new SqlParameter("@SchoolType",SchoolType),
                                    new SqlParameter("@SchoolSize", SchoolSize),
                                    new SqlParameter("@StartDate",StartDate),
                                    new SqlParameter("@desp",desp),
                                    new SqlParameter("@contact_person",contact_person),
                                    new SqlParameter("@contact_tel",contact_tel),
                                    new SqlParameter("@email",email),
                                    new SqlParameter("@address",address),
                                    new SqlParameter("@CityID",CityID),
                                    new SqlParameter("@CityName",CityName)
                                   };
                DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
            }            
        }	
    }
}
