/*
 * Data access for a school's profile in School_Basemeans, keyed by sllogname, the school's login
 * name. GetBySchoolID links each profile to School_Login through slname. UpdateDetails works as an
 * upsert: it counts existing rows, inserts a full profile with review-status defaults when there
 * is none, and otherwise updates the editable fields while leaving the review flags and view
 * counter alone. The insert path reads an application-level setting through HttpContext.Current,
 * so it needs a live web request in which that key is set.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.Common;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.School
{
    public class School
    {
        /// <summary>
        /// Wrapping the scalar subquery in isnull makes the command yield '' when no row matches or
        /// slimg is null, so the ToString call always has a value.
        /// </summary>
        public static string GetLogo(string UserName)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@username", UserName) };
            string sql = @"select isnull((select slimg from School_Basemeans where sllogname=@username),'')";
            return DbHelper.ExecuteScalar(CommandType.Text, sql, parameters).ToString();
        }

        /// <summary>
        /// Updates only: a school without a profile row gets no logo and no error.
        /// </summary>
        public static void ChangeLogo(string UserName, string logo)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@username", UserName), new SqlParameter("@logo", logo) };
            string sql = @"update School_Basemeans set slimg=@logo where sllogname=@username";
            DbHelper.ExecuteScalar(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// The increment happens inside the database in a single statement, so no prior read of the
        /// count is needed.
        /// </summary>
        public static void LookCountAddOne(string UserName)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@username", UserName) };
            string sql = @"update School_Basemeans set lookCount=lookCount+1 where sllogname=@username";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// Joins School_Login.slname to School_Basemeans.sllogname and renames the login's id and
        /// slname to school_ID and pname. The renaming is needed because School_Basemeans has its
        /// own slname column holding the school name.
        /// </summary>
        public static DataTable GetBySchoolID(int SchoolID)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@SchoolID", SchoolID) };
            string sql = @"select a.*,b.id as school_ID,b.slname as pname from School_Basemeans a,School_Login b where b.id=@SchoolID and b.slname=a.sllogname ";
            return DbHelper.ExecuteTable(CommandType.Text, sql, parameters);
        }

        public static DataTable Details(string UserName)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@username", UserName) };
            string sql = @"select * from School_Basemeans where sllogname=@username";
            return DbHelper.ExecuteTable(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// The value is stored as given; no row is created if the profile is missing.
        /// </summary>
        public static void UpdateImgIsPast(string UserName, string ImgIsPast)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@username", UserName), new SqlParameter("@imgIsPast",ImgIsPast) };
            string sql = @"update School_Basemeans set imgIsPast=@imgIsPast where sllogname=@username";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }

        public static void UpdateDetails(string UserName,string SchoolName
            ,string SchoolType,string SchoolSize,DateTime StartDate,string desp
            ,string contact_person,string contact_tel,string email,string address,int CityID ,string CityName)
        {

            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@username", UserName) };
            string sql = @"select count(*) from School_Basemeans where sllogname=@username";
            // Zero matching rows means this is the first save, so a full row is inserted;
            // otherwise the existing row is updated.
            if (Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, sql, parameters)) == 0)
            {
                string vipYesOrNo = "";
                // The application setting must equal "是" for a new profile's vipIsPast to start as
                // "通过审核"; any other value gives "未通过审核". A missing key or a null
                // HttpContext.Current throws NullReferenceException.
                if (HttpContext.Current.Application["PageisPast"].ToString() == "是")
                {
                    vipYesOrNo = "通过审核";
                }
                else
                {
                    vipYesOrNo = "未通过审核";
                }

                // A new profile starts with imgIsPast set to the fixed text '申请图片招聘', lookCount 0,
                // and logTime at the database's current time.
                sql = "insert into [School_Basemeans] (sllogname ,slname ,slclass ,slnum ,slcltime ,slfromID ,slfromName ,sljj ,sllxr ,sldh ,slemail ,slwhere ,logTime, imgIsPast, vipIsPast,lookCount) values (@UserName,@SchoolName,@SchoolType,@SchoolSize,@StartDate,@CityID,@CityName,@desp,@contact_person,@contact_tel,@email,@address,getdate(),'申请图片招聘',@vipIsPast,'0')";

                parameters = new SqlParameter[] { 
               new SqlParameter("@UserName", UserName),
               new SqlParameter("@SchoolName", SchoolName),
               new SqlParameter("@SchoolType", SchoolType),
               new SqlParameter("@SchoolSize", SchoolSize),
               new SqlParameter("@StartDate", StartDate),
               new SqlParameter("@desp", desp),
               new SqlParameter("@contact_person", contact_person),
               new SqlParameter("@contact_tel", contact_tel),
               new SqlParameter("@email", email),
               new SqlParameter("@address", address),
               new SqlParameter("@CityID", CityID),
               new SqlParameter("@CityName", CityName),
               new SqlParameter("@vipIsPast", vipYesOrNo)
           };
                DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
            }
            else
            {
                // Leaves imgIsPast, vipIsPast and lookCount untouched while refreshing logTime, so
                // re-saving details does not reset review state or view counts.
                sql = @"update [School_Basemeans] set slname=@SchoolName,slclass=@SchoolType,slnum=@SchoolSize,slcltime=@StartDate, sljj=@desp,slfromID=@CityID,slfromName=@CityName,sllxr=@contact_person,sldh=@contact_tel,slemail=@email,slwhere=@address,logTime=getdate() where sllogname=@UserName";

                parameters = new SqlParameter[] { 
               new SqlParameter("@UserName", UserName),
               new SqlParameter("@SchoolName", SchoolName),
               new SqlParameter("@SchoolType", SchoolType),
               new SqlParameter("@SchoolSize", SchoolSize),
               new SqlParameter("@StartDate", StartDate),
               new SqlParameter("@desp", desp),
               new SqlParameter("@contact_person", contact_person),
               new SqlParameter("@contact_tel", contact_tel),
               new SqlParameter("@email", email),
               new SqlParameter("@address", address),
               new SqlParameter("@CityID", CityID),
               new SqlParameter("@CityName", CityName)
           };
                DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
            }
        }
    }
}
