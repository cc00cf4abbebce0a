/*
 * Reads and writes a job seeker's profile in Person_Basemeans, keyed by the account name pname,
 * and reads login details from Person_Login. Every query passes pname as a SQL parameter.
 * CreateDefaultDetails inserts the row that the update methods later fill in; those updates match
 * on pname, so they change nothing when no row exists, and none of them reports an affected count.
 * The string getters wrap their subquery in isnull, so they return '' instead of null when the row
 * or column is missing.
 */
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;
namespace BrivaNor.DAL.Person
{
    public class Profile
    {
        public static DataTable GetFullProfile(string pname)
        {
            SqlParameter[] prams ={
                                      new SqlParameter("@pname",pname)};
            // The left joins keep the person when a lookup id, such as the -1 written by
            // CreateDefaultDetails, has no match; the three isnull columns then read '', but
            // pnsName has no isnull and comes back as DBNull.
            string sql = "SELECT a.*,isnull(pl.name,'') as PoliticalLandscapeName,isnull(edu.name,'') as EducationTypeName,isnull(lan.langname,'') as LanguageName, pns.name as pnsName ";
            // The \r\n breaks only lay the SQL text out over several lines and don't change the
            // query.
            sql += "\r\n FROM [Person_Basemeans] a ";
            sql += "\r\n left join PoliticalLandscape pl on a.PoliticalLandscapeID=pl.id ";
            sql += "\r\n left join EducationType edu on a.EducationTypeID=edu.id ";
            sql += "\r\n left join [Language] lan on a.[Langid]=lan.id ";
            sql += "\r\n left join [PersonNowStatus] pns on (pns.PersonNowStatus_ID=a.PersonNowStatus) ";
            sql += " \r\n where a.pname=@pname";
            return DbHelper.ExecuteTable(CommandType.Text, sql, prams);
        }
        public static DataTable GetAccountDetails(string pname)
        {
            SqlParameter[] prams ={
                                      new SqlParameter("@pname",pname)};
            // Login rows are keyed by username, which holds the same value as pname in
            // Person_Basemeans, as the join in PersonDetails also shows.
            string sql = "select * from [Person_Login] where username=@pname";
            return DbHelper.ExecuteTable(CommandType.Text, sql, prams);
        }

        public static string GetPhoto(string pname)
        {
            SqlParameter[] prams ={
                                      new SqlParameter("@pname",pname)};
            // isnull around the scalar subquery gives '' both when no row has this pname and when
            // Picture is null, so the query always yields one non-null value; SQL Server raises an
            // error if more than one row matches, because this subquery has no top 1.
            string sql = "select isnull((select Picture from [Person_Basemeans] where pname=@pname),'')";
            return DbHelper.ExecuteScalar(CommandType.Text, sql, prams).ToString();
        }
        public static void UpdatePhoto(string pname, string Photo)
        {
            SqlParameter[] prams ={
                                      new SqlParameter("@pname",pname),
                                      new SqlParameter("@Photo",Photo)};
            // Pairs with GetPhoto: storing '' makes GetPhoto return '' just as it does for a
            // missing photo.
            string sql = " update [Person_Basemeans] set Picture=@Photo where pname=@pname ";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, prams);
        }
        public static void UpDateContactDetails(string pname, string Email, string Address, string Oicq, string ShoworDisable)
        {
            SqlParameter[] prams ={
                                      new SqlParameter("@pname",pname),
                                      new SqlParameter("@Email",Email),
                                      new SqlParameter("@Address",Address),
                                      new SqlParameter("@Oicq",Oicq),
                                      new SqlParameter("@ShoworDisable",ShoworDisable)};
            // All four columns are overwritten together, so a caller changing only Email must also
            // pass the current Address, Oicq and ShoworDisable.
            string sql = "update [Person_Basemeans] set Email=@Email,Address=@Address,Oicq=@Oicq,ShoworDisable=@ShoworDisable where pname=@pname";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, prams);
        }
        public static void CreateDefaultDetails(string pname, string email)
        {
            SqlParameter[] prams ={
                                      new SqlParameter("@pname",pname),
                                      new SqlParameter("@email",email)};

            // Creates the profile row with placeholder values. PersonNowStatus through ShenGao get
            // -1, the columns from HuJi to Oicq and ShoworDisable, RealName and Sex get '', Status
            // gets 0 and Birthday gets null, while Addtime and LatestUpdate take the database
            // time. Only pname and Email come from the caller.
            string sql = "insert into Person_Basemeans (pname,PersonNowStatus,PoliticalLandscapeID,EducationTypeID,Langid,WorkYears,lookcount,Templatenum,ShenGao,HuJi,XianJuDi,IdCode,Race,Picture,Professional,Lang,Langlevel,School,Studyhis,Nengli,Workhis,Personintro,Address,Zip,Tel,Mobile,Oicq,Email,Status,ShoworDisable,RealName,Sex,Birthday,Addtime,LatestUpdate) values (@pname,-1,-1,-1,-1,-1,-1,-1,-1,'','','','','','','','','','','','','','','','','','',@email,0,'','','',null,getdate(),getdate())";

            DbHelper.ExecuteNonQuery(CommandType.Text, sql, prams);
        }

        /// <summary>
        /// Writes the profile form including zhicheng but leaves ShenGao, Studyhis and Workhis
        /// untouched; UpdateProfileDetails below does the reverse, writing those three and not
        /// zhicheng. Neither method changes LatestUpdate.
        /// </summary>
        public static void UpdateProfileDetails2(string pname, string Sex, string Langlevel, int PersonNowStatus, int PoliticalLandscapeID,
                                   int EducationTypeID, int Langid, int WorkYears, System.DateTime Birthday, string HuJi, string IdCode,
                                    string Nengli, string Personintro, string Professional, string Race,string RealName, string School, string zhicheng,
                                    string XianJuDi)
        {
            SqlParameter[] prams ={
                                      new SqlParameter("@pname",pname),
                                      new SqlParameter("@Sex",Sex),
                                      new SqlParameter("@Langlevel",Langlevel),
                                      new SqlParameter("@PersonNowStatus",PersonNowStatus),
                                      new SqlParameter("@PoliticalLandscapeID",PoliticalLandscapeID),
                                      new SqlParameter("@EducationTypeID",EducationTypeID),
                                      new SqlParameter("@Langid",Langid),
                                      new SqlParameter("@WorkYears",WorkYears),
                                      new SqlParameter("@Birthday",Birthday),
                                      new SqlParameter("@HuJi",HuJi),
                                      new SqlParameter("@IdCode",IdCode),
                                      new SqlParameter("@Nengli",Nengli),
                                      new SqlParameter("@Personintro",Personintro),
                                      new SqlParameter("@Professional",Professional),
                                      new SqlParameter("@Race",Race),
                                      new SqlParameter("@RealName",RealName),
                                      new SqlParameter("@School",School),
                                      new SqlParameter("@zhicheng",zhicheng),
                                      new SqlParameter("@XianJuDi",XianJuDi)};

            // Birthday is a non-nullable DateTime, so this update always stores a date and can't
            // bring back the null that CreateDefaultDetails wrote.
            string sql = "update [Person_Basemeans] set Sex=@Sex, Langlevel=@Langlevel, PersonNowStatus=@PersonNowStatus, PoliticalLandscapeID=@PoliticalLandscapeID, EducationTypeID=@EducationTypeID, Langid=@Langid, WorkYears=@WorkYears, Birthday=@Birthday, HuJi=@HuJi, IdCode=@IdCode, Nengli=@Nengli, Personintro=@Personintro, Professional=@Professional,Race =@Race, RealName=@RealName, School=@School, zhicheng=@zhicheng, XianJuDi=@XianJuDi  where pname=@pname";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, prams);
        }
        /// <summary>
        /// Besides the shared fields, this sets ShenGao, Studyhis and Workhis, the same two history
        /// columns that UpdateEducationHistory and UpdateWorkHistory write one at a time, so
        /// calling it afterwards replaces their values.
        /// </summary>
        public static void UpdateProfileDetails(string pname, string Sex, string Langlevel, int PersonNowStatus, int PoliticalLandscapeID,
          int EducationTypeID, int Langid, int WorkYears, System.DateTime Birthday, string HuJi, string IdCode,
           string Nengli, string Personintro, string Professional, string Race, string RealName, string School, int ShenGao, string Studyhis,
           string Workhis, string XianJuDi)
        {
            SqlParameter[] prams ={
                                      new SqlParameter("@pname",pname),
                                      new SqlParameter("@Sex",Sex),
                                      new SqlParameter("@Langlevel",Langlevel),
                                      new SqlParameter("@PersonNowStatus",PersonNowStatus),
                                      new SqlParameter("@PoliticalLandscapeID",PoliticalLandscapeID),
                                      new SqlParameter("@EducationTypeID",EducationTypeID),
                                      new SqlParameter("@Langid",Langid),
                                      new SqlParameter("@WorkYears",WorkYears),
                                      new SqlParameter("@Birthday",Birthday),
                                      new SqlParameter("@HuJi",HuJi),
                                      new SqlParameter("@IdCode",IdCode),
                                      new SqlParameter("@Nengli",Nengli),
                                      new SqlParameter("@Personintro",Personintro),
                                      new SqlParameter("@Professional",Professional),
                                      new SqlParameter("@Race",Race),
                                      new SqlParameter("@RealName",RealName),
                                      new SqlParameter("@School",School),
                                      new SqlParameter("@ShenGao",ShenGao),
                                      new SqlParameter("@Studyhis",Studyhis),
                                      new SqlParameter("@Workhis",Workhis),
                                      new SqlParameter("@XianJuDi",XianJuDi)};

             string sql = "update [Person_Basemeans] set Sex=@Sex, Langlevel=@Langlevel, PersonNowStatus=@PersonNowStatus, PoliticalLandscapeID=@PoliticalLandscapeID, EducationTypeID=@EducationTypeID, Langid=@Langid, WorkYears=@WorkYears, Birthday=@Birthday, HuJi=@HuJi, IdCode=@IdCode, Nengli=@Nengli, Personintro=@Personintro, Professional=@Professional,Race =@Race, RealName=@RealName, School=@School, ShenGao=@ShenGao, Studyhis=@Studyhis, Workhis=@Workhis, XianJuDi=@XianJuDi  where pname=@pname";
               DbHelper.ExecuteNonQuery(CommandType.Text, sql, prams);
        }
        public static void UpdateEducationHistory(string pname,string EducationHistory)
         {
             SqlParameter[]prams={
                                     new SqlParameter("@pname",pname),
                                     new SqlParameter("@Studyhis",EducationHistory)};
            // Writes only Studyhis, which GetEducationHistory reads back.
            string sql="update [Person_Basemeans] set Studyhis=@Studyhis where pname=@pname";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, prams);
         }
        public static void UpdateWorkHistory(string pname, string WorkHistory)
        {
            SqlParameter[] prams ={
                                     new SqlParameter("@pname",pname),
                                     new SqlParameter("@Workhis",WorkHistory)};
            // Writes only Workhis, which GetWorkHistory reads back with '' as the fallback.
            string sql = "update [Person_Basemeans] set Workhis=@Workhis where pname=@pname";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, prams);
        }
        public static string GetEducationHistory(string pname)
        {
            SqlParameter[] prams ={
                                      new SqlParameter("@pname",pname)};                             
            // top 1 keeps the subquery scalar even if several rows share the pname, and isnull
            // turns a missing row or a null column into ''.
            string sql = "select isnull((select top 1 Studyhis from [Person_Basemeans] where pname=@pname),'')";
            return DbHelper.ExecuteScalar(CommandType.Text, sql, prams).ToString();
        }
        public static string  GetWorkHistory(string pname)
        {
            SqlParameter[] prams ={
                                      new SqlParameter("@pname",pname)};
            // Follows the same pattern as GetEducationHistory, for the Workhis column.
            string sql = "select isnull((select top 1 Workhis from [Person_Basemeans] where pname=@pname),'')";
            return DbHelper.ExecuteScalar(CommandType.Text, sql, prams).ToString();
        }
        public static DataTable GetPersonDetails(string pname)
        {
            SqlParameter[] prams ={
                                      new SqlParameter("@pname",pname)};
            // Returns every Person_Basemeans column without the lookup names that GetFullProfile
            // adds, or an empty table for an unknown pname.
            string sql = "select * from [Person_Basemeans] where pname=@pname";
            return (DbHelper.ExecuteTable(CommandType.Text, sql, prams));
        }
        public static DataTable PersonDetails(string username)
        {
            SqlParameter[] prams ={
                                      new SqlParameter("@username",username)};
            // The left join returns the login even when no profile row exists yet, with null
            // profile columns; AID exposes the Person_Login id under its own name, so it can be
            // read apart from any id column of Person_Basemeans.
            string sql = "select *, a.id as AID from Person_Login a left join Person_Basemeans b on a.username=b.pname where a.username=@username";
            return DbHelper.ExecuteTable(CommandType.Text, sql, prams);
        }
    }
}
