/*
 * Reads and writes a person's base profile row in Person_Basemeans, keyed by pname, along with the
 * matching Person_Login and video rows. Each method builds SQL text with named SqlParameter values
 * and passes it to DbHelper, and nothing is kept between calls. CreateDefaultDetails creates the
 * row with placeholders in every column; the Update methods then overwrite groups of columns, and
 * the Get methods read them back. The single-text getters wrap their subquery in isnull, so a
 * missing person or an empty column comes back as an empty string instead of null.
 */
using System;
using BrivaNor.DAL.Basic;
using System.Data.SqlClient;
using System.Data;

namespace BrivaNor.DAL.Person
{
    public class Profile
    {
        /// <summary>
        /// Returns the person's base row with text names for political landscape, education type
        /// and language, each '' when its lookup row is missing. It adds videourl and the video's
        /// Approved flag as videoApp. The video table is joined on username equal to pname: with no
        /// video row both video columns are NULL, and with several video rows the person appears
        /// once per row. An unknown pname gives an empty table, not null.
        /// </summary>
        public static DataTable GetFullProfile(string pname)
        {
            SqlParameter[] param = new SqlParameter[] { new SqlParameter("@pname", pname) };
            string qryCmdTextAllCols = "";
            qryCmdTextAllCols += "SELECT a.*,isnull(pl.name,'') as PoliticalLandscapeName,isnull(edu.name,'') as EducationTypeName,isnull(lan.langname,'') as LanguageName, video.videourl as videourl, video.Approved as videoApp ";
            qryCmdTextAllCols += @"
 FROM [Person_Basemeans] a ";
            qryCmdTextAllCols += @"
 left join PoliticalLandscape pl on a.PoliticalLandscapeID=pl.id ";
            qryCmdTextAllCols += @"
 left join EducationType edu on a.EducationTypeID=edu.id ";
            qryCmdTextAllCols += @"
 left join [Language] lan on a.[Langid]=lan.id ";
            qryCmdTextAllCols += @"
 left join [video] video on a.[pname]=video.username ";

            qryCmdTextAllCols += " \r\n where a.pname=@pname";


            return DbHelper.ExecuteTable(CommandType.Text, qryCmdTextAllCols, param);
        }

        /// <summary>
        /// Reads the login rows whose username equals the pname passed in; login and profile rows
        /// share this one name key. The table is empty when no login exists.
        /// </summary>
        public static DataTable GetAccountDetails(string pname)
        {
            SqlParameter[] param = new SqlParameter[] { new SqlParameter("@pname", pname) };
            string sqlstring = "select * from [Person_Login] where username=@pname";

            return DbHelper.ExecuteTable(CommandType.Text, sqlstring, param);
        }

        /// <summary>
        /// The outer select always returns exactly one value: the Picture text, or '' when the
        /// person has no row or the column is NULL. ToString therefore always receives a value.
        /// </summary>
        public static string GetPhoto(string pname)
        {
            SqlParameter[] param = new SqlParameter[] { new SqlParameter("@pname", pname) };
            string sqlstring = "select isnull((select Picture from [Person_Basemeans] where pname=@pname),'')";

            return DbHelper.ExecuteScalar(CommandType.Text, sqlstring, param).ToString();
        }

        /// <summary>
        /// Overwrites Picture only. An unknown pname updates no row, and nothing reports it.
        /// </summary>
        public static void UpdatePhoto(string pname,string Photo)
        {
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@pname", pname)
                ,new SqlParameter("@Photo", Photo)
            };
            string sqlstring = " update [Person_Basemeans] set Picture=@Photo where pname=@pname ";

            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstring, param);
        }

        /// <summary>
        /// Overwrites all four contact columns in one statement, so a caller changing one of them
        /// must pass the current values of the others.
        /// </summary>
        public static void UpDateContactDetails(string pname,string Mobile,string Address,string Oicq,string ShoworDisable)
        {
            SqlParameter[] param = new SqlParameter[]
            {
                 new SqlParameter("@pname", pname)
                ,new SqlParameter("@Mobile", Mobile)
                ,new SqlParameter("@Address", Address)
                ,new SqlParameter("@Oicq", Oicq)
                ,new SqlParameter("@ShoworDisable", ShoworDisable)
            };
            string sqlstring = "update [Person_Basemeans] set Mobile=@Mobile,Address=@Address,Oicq=@Oicq,ShoworDisable=@ShoworDisable where pname=@pname";

            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstring, param);
        }

        /// <summary>
        /// Creates the base row for a new person. Lookup and count columns get -1, text columns get
        /// '', Status gets 0, Birthday gets NULL, and both timestamps get the server time; only
        /// pname, email and mobile take real values. This must run before the Update methods, which
        /// only change existing rows and do nothing for a pname without one.
        /// </summary>
        public static void CreateDefaultDetails(string pname, string email, string mobile)
        {
            SqlParameter[] param = new SqlParameter[] 
            { 
                new SqlParameter("@pname", pname)
                ,new SqlParameter("@email", email)
                ,new SqlParameter("@mobile", mobile)
            };
            string sqlstring = "insert into Person_Basemeans (pname,PersonNowStatus,PoliticalLandscapeID,EducationTypeID,Langid,WorkYears,lookcount,Templatenum,ShenGao,HuJi,XianJuDi,IdCode,Race,Picture,Professional,Lang,Langlevel,School,Studyhis,Nengli,Workhis,Personintro,Address,Zip,Tel,Mobile,Oicq,Email,Status,ShoworDisable,RealName,Sex,Birthday,Addtime,LatestUpdate) "
                                            +"values (@pname,-1,-1,-1,-1,-1,-1,-1,-1,'','','','','','','','','','','','','','','','',@mobile,'',@email,0,'','','',null,getdate(),getdate())";
            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstring, param);
        }

        /// <summary>
        /// Runs the same insert as the three-argument overload, except that Mobile is stored as ''.
        /// </summary>
        public static void CreateDefaultDetails(string pname, string email)
        {
            SqlParameter[] param = new SqlParameter[] 
            { 
                new SqlParameter("@pname", pname)
                ,new SqlParameter("@email", email)
            };
            string sqlstring = "insert into Person_Basemeans (pname,PersonNowStatus,PoliticalLandscapeID,EducationTypeID,Langid,WorkYears,lookcount,Templatenum,ShenGao,HuJi,XianJuDi,IdCode,Race,Picture,Professional,Lang,Langlevel,School,Studyhis,Nengli,Workhis,Personintro,Address,Zip,Tel,Mobile,Oicq,Email,Status,ShoworDisable,RealName,Sex,Birthday,Addtime,LatestUpdate) "
                                            + "values (@pname,-1,-1,-1,-1,-1,-1,-1,-1,'','','','','','','','','','','','','','','','','','',@email,0,'','','',null,getdate(),getdate())";
            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstring, param);
        }

        /// <summary>
        /// Sets the same columns as UpdateProfileDetails except Studyhis and Workhis. Those two
        /// keep their stored text and are changed through UpdateEducationHistory and
        /// UpdateWorkHistory.
        /// </summary>
        public static void UpdateProfileDetails2(string pname, string Sex, string Langlevel, int PersonNowStatus, int PoliticalLandscapeID, int EducationTypeID, int Langid, int WorkYears, DateTime Birthday, string HuJi, string IdCode, string Nengli, string Personintro, string Professional, string Race, string RealName, string School, int ShenGao, string XianJuDi)
        {
            SqlParameter[] param = new SqlParameter[] 
            { 
                 new SqlParameter("@pname", pname)
                ,new SqlParameter("@Sex", Sex)
                ,new SqlParameter("@Langlevel", Langlevel)
                ,new SqlParameter("@PersonNowStatus", PersonNowStatus)
                ,new SqlParameter("@PoliticalLandscapeID", PoliticalLandscapeID)
                ,new SqlParameter("@EducationTypeID", EducationTypeID)
                ,new SqlParameter("@Langid", Langid)
                ,new SqlParameter("@WorkYears", WorkYears)
                ,new SqlParameter("@Birthday", Birthday)
                ,new SqlParameter("@HuJi", HuJi)
                ,new SqlParameter("@IdCode", IdCode)
                ,new SqlParameter("@Nengli", Nengli)
                ,new SqlParameter("@Personintro", Personintro)
                ,new SqlParameter("@Professional", Professional)
                ,new SqlParameter("@Race", Race)
                ,new SqlParameter("@RealName", RealName)
                ,new SqlParameter("@School", School)
                ,new SqlParameter("@ShenGao", ShenGao)
                ,null
                ,null
                ,new SqlParameter("@XianJuDi", XianJuDi)
            };
            string sqlstring = "update [Person_Basemeans] set "
                             + "Sex=@Sex, "
                             + "Langlevel=@Langlevel, "
                             + "PersonNowStatus=@PersonNowStatus, "
                             + "PoliticalLandscapeID=@PoliticalLandscapeID, "
                             + "EducationTypeID=@EducationTypeID, "
                             + "Langid=@Langid, "
                             + "WorkYears=@WorkYears, "
                             + "Birthday=@Birthday, "
                             + "HuJi=@HuJi, "
                             + "IdCode=@IdCode, "
                             + "Nengli=@Nengli, "
                             + "Personintro=@Personintro, "
                             + "Professional=@Professional,"
                             + "Race =@Race, "
                             + "RealName=@RealName, "
                             + "School=@School, "
                             + "ShenGao=@ShenGao, "
                             + "XianJuDi=@XianJuDi  "
                             + "where pname=@pname";

            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstring, param);
        }

        /// <summary>
        /// Overwrites the person's personal-detail columns, including education and work history,
        /// in one statement; LatestUpdate is not part of it. Birthday takes a DateTime and ShenGao
        /// an int, so unlike CreateDefaultDetails this method cannot store NULL in Birthday.
        /// </summary>
        public static void UpdateProfileDetails(string pname, string Sex, string Langlevel, int PersonNowStatus, int PoliticalLandscapeID, int EducationTypeID, int Langid, int WorkYears, DateTime Birthday, string HuJi, string IdCode, string Nengli, string Personintro, string Professional, string Race, string RealName, string School, int ShenGao, string Studyhis, string Workhis, string XianJuDi)
        {
            SqlParameter[] param = new SqlParameter[] 
            { 
                 new SqlParameter("@pname", pname)
                ,new SqlParameter("@Sex", Sex)
                ,new SqlParameter("@Langlevel", Langlevel)
                ,new SqlParameter("@PersonNowStatus", PersonNowStatus)
                ,new SqlParameter("@PoliticalLandscapeID", PoliticalLandscapeID)
                ,new SqlParameter("@EducationTypeID", EducationTypeID)
                ,new SqlParameter("@Langid", Langid)
                ,new SqlParameter("@WorkYears", WorkYears)
                ,new SqlParameter("@Birthday", Birthday)
                ,new SqlParameter("@HuJi", HuJi)
                ,new SqlParameter("@IdCode", IdCode)
                ,new SqlParameter("@Nengli", Nengli)
                ,new SqlParameter("@Personintro", Personintro)
                ,new SqlParameter("@Professional", Professional)
                ,new SqlParameter("@Race", Race)
                ,new SqlParameter("@RealName", RealName)
                ,new SqlParameter("@School", School)
                ,new SqlParameter("@ShenGao", ShenGao)
                ,new SqlParameter("@Studyhis", Studyhis)
                ,new SqlParameter("@Workhis", Workhis)
                ,new SqlParameter("@XianJuDi", XianJuDi)
            };
            string sqlstring = "update [Person_Basemeans] set "
                             + "Sex=@Sex, "
                             + "Langlevel=@Langlevel, "
                             + "PersonNowStatus=@PersonNowStatus, "
                             + "PoliticalLandscapeID=@PoliticalLandscapeID, "
                             + "EducationTypeID=@EducationTypeID, "
                             + "Langid=@Langid, "
                             + "WorkYears=@WorkYears, "
                             + "Birthday=@Birthday, "
                             + "HuJi=@HuJi, "
                             + "IdCode=@IdCode, "
                             + "Nengli=@Nengli, "
                             + "Personintro=@Personintro, "
                             + "Professional=@Professional,"
                             + "Race =@Race, "
                             + "RealName=@RealName, "
                             + "School=@School, "
                             + "ShenGao=@ShenGao, "
                             + "Studyhis=@Studyhis, "
                             + "Workhis=@Workhis, "
                             + "XianJuDi=@XianJuDi  "
                             + "where pname=@pname";

            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstring, param);
        }

        /// <summary>
        /// Replaces the whole Studyhis text. The history is kept in a single column, so a caller
        /// adding an entry must read it with GetEducationHistory, extend it and write it back.
        /// </summary>
        public static void UpdateEducationHistory(string pname,string EducationHistory)
        {
            SqlParameter[] param = new SqlParameter[] 
            { 
                new SqlParameter("@pname", pname)
                ,new SqlParameter("@Studyhis", EducationHistory)
            };
            string sqlstring = "update [Person_Basemeans] set "
                             + "Studyhis=@Studyhis where pname=@pname";
            
            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstring, param);
        }

        /// <summary>
        /// Replaces the whole Workhis text, the work-history counterpart of UpdateEducationHistory;
        /// GetWorkHistory reads it back.
        /// </summary>
        public static void UpdateWorkHistory(string pname, string WorkHistory)
        {
            SqlParameter[] param = new SqlParameter[] 
            { 
                new SqlParameter("@pname", pname)
                ,new SqlParameter("@Workhis", WorkHistory)
            };
            string sqlstring = "update [Person_Basemeans] set "
                            + "Workhis=@Workhis where pname=@pname";

            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstring, param);
        }

        /// <summary>
        /// top 1 keeps the subquery to a single value even if pname matches several rows, and
        /// isnull turns a missing row or a NULL column into ''.
        /// </summary>
        public static string GetEducationHistory(string pname)
        {
            SqlParameter[] param = new SqlParameter[] { new SqlParameter("@pname", pname) };
            string sqlstring = "select isnull((select top 1 Studyhis from [Person_Basemeans] where pname=@pname),'')";

            return DbHelper.ExecuteScalar(CommandType.Text, sqlstring, param).ToString();
        }

        /// <summary>
        /// Works like GetEducationHistory but reads Workhis.
        /// </summary>
        public static string GetWorkHistory(string pname)
        {
            SqlParameter[] param = new SqlParameter[] { new SqlParameter("@pname", pname) };
            string sqlstring = "select isnull((select top 1 Workhis from [Person_Basemeans] where pname=@pname),'')";

            return DbHelper.ExecuteScalar(CommandType.Text, sqlstring, param).ToString();
        }

        /// <summary>
        /// Plain read of the base row without lookup names. An empty table means the person has no
        /// profile row yet.
        /// </summary>
        public static DataTable GetPersonDetails(string pname)
        {
            SqlParameter[] param = new SqlParameter[] { new SqlParameter("@pname", pname) };
            string sqlstring = "select * from [Person_Basemeans] where pname=@pname";

            return DbHelper.ExecuteTable(CommandType.Text, sqlstring, param);
        }
        
        /// <summary>
        /// 获取个人详细信息，以及登录信息。
        /// </summary>
        public static DataTable PersonDetails(string username)
        {
            SqlParameter[] param = new SqlParameter[] { new SqlParameter("@username", username) };
            // Starts from Person_Login, so a user who has a login but no base row still comes
            // back, with the b columns NULL; without a login the table is empty. Left-joining
            // video by username gives a NULL videourl when no video row exists, and one result row
            // per video row when several exist.
            string sqlstring = "select a.*,b.*, v.videourl from Person_Login a left join Person_Basemeans b on a.username=b.pname left join video v on (v.username=a.username) where a.username=@username";

            return DbHelper.ExecuteTable(CommandType.Text, sqlstring, param);
        }
    }
}
