/*
 * Reads and writes employer data and job postings through DbHelper, always with parameterized SQL
 * text. Company works on one employer row in Company_Basemeans, keyed by the login name pname,
 * plus its mapkey row and the GuestBook flag in Company_Login. Post handles rows in Invite_Info,
 * whose qyname column holds that same login name, so both classes share one key.
 * CreateDefaultCompanyDetails must run before the Company update methods; those updates change
 * nothing when no row matches pname. A posting's uptime column carries its state: the current time
 * when it is published or refreshed, and null when it is stopped.
 */
using System; using System.Data; using System.Configuration;  using System.Web;  using System.Web.SessionState; using System.Web.Security; using System.Web.UI; using System.Web.UI.WebControls; using System.Web.UI.WebControls.WebParts; using System.Web.UI.HtmlControls; using System.Data.SqlClient;using BrivaNor;using System.IO;using BrivaNor.DAL.Basic; using BrivaNor.DAL;namespace BrivaNor.DAL.Company{/// <summary>
///[数据操作类]企业信息
/// </summary>
public class Company{
#region 删除
public static void Delete(string pname){SqlParameter[] parameters = { 

new SqlParameter("@pname",pname) 

};string sql = "delete from Company_Basemeans where pname=@pname;delete from Person_YPmanage where PostID in (select id from invite_info where qyname=@pname);delete from invite_info where qyname=@pname";DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);}
#endregion
#region 获取企业资料
/// <summary>
/// Returns every matching Company_Basemeans row with all columns; callers get an empty table when
/// pname has no profile.
/// </summary>
public static DataTable GetCompanyDetails(string pname){SqlParameter[] parameters = { 

new SqlParameter("@pname",pname) 

};string sql = "select * from [Company_Basemeans] where pname=@pname";return DbHelper.ExecuteTable(CommandType.Text, sql, parameters);}
#endregion

#region 新建企业基本资料
/// <summary>
/// The login name fills both pname and qyemail, and the contact department, logo and counters get
/// fixed starting values. isPast, piczp and famous start at 0, and up_time and overtime start at
/// the server time. The method returns true whenever the insert does not throw.
/// </summary>
public static bool CreateDefaultCompanyDetails(string username){int ispast = 0;int piczp = 0;int famous = 0;SqlParameter[] parameters = { 

new SqlParameter("@username",username),
new SqlParameter("@ispast",ispast),
new SqlParameter("@piczp",piczp),
new SqlParameter("@famous",famous),
new SqlParameter("@email",username)

};string sql = "";sql += "insert into [Company_Basemeans] (pname,qyimg,qylxbm,qylookcount,isPast,piczp,famous,up_time,overtime,qyemail,ShoworDisable)";sql += "values (@username,'','人力部','0',@ispast,@piczp,@famous,getdate(),getdate(),@email,'s_lxdh,s_email');";DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);return true;}
#endregion
#region GetCompanyCity
/// <summary>
/// The inner join drops employers whose qyfromid has no fromtree match, so no row comes back; the
/// null check then turns that into an empty string, as isnull does for a null city name.
/// </summary>
public static string GetCompanyCity(string pname){SqlParameter[] parameters = { 

new SqlParameter("@pname",pname) 

};string sql = "select isnull(city.name,'') as CityName from Company_Basemeans c join fromtree city on c.qyfromid=city.id where pname=@pname";object city = DbHelper.ExecuteScalar(CommandType.Text, sql, parameters);return city == null ? "" : city.ToString();}
#endregion

#region UpdateContact
/// <summary>
/// Overwrites all nine contact columns at once, so a caller changing one field must pass the
/// current values of the others, and up_time is stamped with the server time.
/// </summary>
public static void UpdateContact(string pname, string Person, string Bumen, string Post, string Mobile, string Fax, string QQ, string Email, string Address, string WebSite){SqlParameter[] parameters = { 

new SqlParameter("@pname",pname), 

new SqlParameter("@Person",Person), 

new SqlParameter("@Bumen",Bumen), 

new SqlParameter("@Post",Post), 

new SqlParameter("@Mobile",Mobile), 

new SqlParameter("@Fax",Fax), 

new SqlParameter("@QQ",QQ), 

new SqlParameter("@Email",Email), 

new SqlParameter("@Address",Address), 

new SqlParameter("@WebSite",WebSite) 

};string sql = " update [Company_Basemeans] set qylxr=@Person,qylxbm=@Bumen,qylxrzw=@Post,qylxmobile=@Mobile,qycz=@Fax,qyqq=@QQ,qyemail=@Email,qydizhi=@Address,qyhttp=@WebSite,up_time=getdate() where pname=@pname ";DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);}
#endregion
#region UpdateDetails
/// <summary>
/// CityID is stored in qyfromid, which GetCompanyCity joins on; unlike UpdateContact this update
/// leaves up_time unchanged.
/// </summary>
public static void UpdateDetails(string pname, int CompanySizeTypeID, int TradeID, int CompanyTypeID, int CityID, DateTime CompanyStartDate, string CompanyName, int RegisterMoney, string Introduce, string Fuli){SqlParameter[] parameters = { 

new SqlParameter("@pname",pname), 

new SqlParameter("@CompanySizeTypeID",CompanySizeTypeID), 

new SqlParameter("@TradeID",TradeID), 

new SqlParameter("@CompanyTypeID",CompanyTypeID), 

new SqlParameter("@CityID",CityID), 

new SqlParameter("@CompanyStartDate",CompanyStartDate), 

new SqlParameter("@CompanyName",CompanyName), 

new SqlParameter("@RegisterMoney",RegisterMoney), 

new SqlParameter("@Introduce",Introduce), 

new SqlParameter("@Fuli",Fuli) 

};string sql = " update [Company_Basemeans] set CompanySizeTypeID=@CompanySizeTypeID,TradeID=@TradeID,CompanyTypeID=@CompanyTypeID,qyfromid=@CityID,qycltime=@CompanyStartDate,qyname=@CompanyName,qymoney=@RegisterMoney,qyjj=@Introduce,bztx=@Fuli where pname=@pname ";DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);}
#endregion
#region UpdateDetails4Register
/// <summary>
/// Sets only the fields collected at sign-up: company name, licence value, contact person and
/// mobile.
/// </summary>
public static void UpdateDetails4Register(string pname, string CompanyName, string ContactPerson, string ContactPersonMobile, string BusinessLicense){SqlParameter[] parameters = { 

new SqlParameter("@pname",pname), 

new SqlParameter("@CompanyName",CompanyName), 

new SqlParameter("@ContactPerson",ContactPerson), 

new SqlParameter("@ContactPersonMobile",ContactPersonMobile), 

new SqlParameter("@BusinessLicense",BusinessLicense) 

};string sql = " update [Company_Basemeans] set qyname=@CompanyName,yyzz=@BusinessLicense,qylxr=@ContactPerson,qylxmobile=@ContactPersonMobile where pname=@pname ";DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);}
#endregion
#region GetLogo
/// <summary>
/// Wrapping the subquery in isnull makes the query always return one value, so a missing row or a
/// null qyimg both yield an empty string.
/// </summary>
public static string GetLogo(string pname){SqlParameter[] parameters = { 

new SqlParameter("@pname",pname) 

};string sql = @"select isnull((select qyimg from [Company_Basemeans] where pname=@pname),'')";return DbHelper.ExecuteScalar(CommandType.Text, sql, parameters).ToString();}
#endregion
#region UpdateLogo
/// <summary>
/// Stores whatever string the caller passes in qyimg; GetLogo reads the same column back.
/// </summary>
public static void UpdateLogo(string pname, string Logo){SqlParameter[] parameters = { 

new SqlParameter("@pname",pname), 

new SqlParameter("@Logo",Logo) 

};string sql = " update [Company_Basemeans] set qyimg=@Logo where pname=@pname ";DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);}
#endregion
#region GetBusinessLicense
/// <summary>
/// Same pattern as GetLogo, but for the yyzz column: a missing employer or a null licence gives an
/// empty string.
/// </summary>
public static string GetBusinessLicense(string pname){SqlParameter[] parameters = { 

new SqlParameter("@pname",pname) 

};string sql = @"select isnull((select yyzz from [Company_Basemeans] where pname=@pname),'')";return DbHelper.ExecuteScalar(CommandType.Text, sql, parameters).ToString();}
#endregion
#region UpdateBusinessLicense
/// <summary>
/// Only yyzz changes; UpdateDetails4Register also writes this column along with the contact fields.
/// </summary>
public static void UpdateBusinessLicense(string pname, string BusinessLicense){SqlParameter[] parameters = { 

new SqlParameter("@pname",pname), 

new SqlParameter("@BusinessLicense",BusinessLicense) 

};string sql = " update [Company_Basemeans] set yyzz=@BusinessLicense where pname=@pname ";DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);}
#endregion
#region UpdateMapKey
/// <summary>
/// The position is saved twice. It goes into the profile as one string, each double formatted with
/// the current culture: x=116.4 and y=39.9 give "116.4,39.9". It also goes into the mapkey table as
/// separate columns. The existence check picks between insert and update, so an employer has no
/// mapkey row until the first call.
/// </summary>
public static void UpdateMapKey(string pname, double x, double y){string tmppostion = x.ToString() + "," + y.ToString();SqlParameter[] parameters = { 

new SqlParameter("@pname",pname), 

new SqlParameter("@mapkey",tmppostion) 

};string sql = " update [Company_Basemeans] set mapkey=@mapkey where pname=@pname ";DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);sql = "select top 1 * from mapkey where username=@pname";DataTable dt=DbHelper.ExecuteTable(CommandType.Text,sql,new SqlParameter[] { new SqlParameter("@pname",pname) });if(dt.Rows.Count==0)
{sql = "insert into mapkey (map_x,map_y,username) values(@map_x,@map_y,@pname)  ";}
else
{sql="update mapkey set map_x=@map_x, map_y=@map_y where username=@pname";}
// Runs whichever statement was chosen. The coordinates are sent as strings, and the update form
// changes every mapkey row for this username.
DbHelper.ExecuteNonQuery(CommandType.Text,sql,new SqlParameter[] { new SqlParameter("@map_x",x.ToString()), new SqlParameter("@map_y",y.ToString()), new SqlParameter("@pname",pname) });}
#endregion


#region 是否打开留言板
/// <summary>
/// Reads GuestBook from Company_Login; the board counts as open only when the first column of the
/// first row converts to the string "1".
/// </summary>
public static bool IsOpenGuestBook(string CompanyPName){SqlParameter[] parameters ={
new SqlParameter("@CompanyPName",CompanyPName)
};DataTable table;string sql = "select GuestBook from Company_Login where qyname=@CompanyPName";table = DbHelper.ExecuteTable(CommandType.Text,sql,parameters);if(table.Rows.Count>0)
{if(table.Rows[0][0].ToString()=="1")
{return true;}
else
{return false;}
}
// Reached when no Company_Login row matches, so an unknown employer reads as closed.
return false;}
#endregion 
#region 开放留言板
/// <summary>
/// The bool is stored as 1 or 0, which matches the "1" test in IsOpenGuestBook.
/// </summary>
public static void OpenGuestBook(string CompanyPName,bool OpenGuestBook){SqlParameter[] parameters ={
new SqlParameter("@CompanyPName",CompanyPName),
new SqlParameter("@OpenGuestBook",OpenGuestBook?1:0)
};string sql = "update Company_Login set GuestBook=@OpenGuestBook where qyname=@CompanyPName";DbHelper.ExecuteNonQuery(CommandType.Text,sql, parameters);}
#endregion

}
#region 职位管理
/// <summary>
/// Posting operations keyed by the Invite_Info id. Apart from Get(int,string) and the company-level
/// count, none of these methods checks which employer owns the id.
/// </summary>
public class Post{
#region 得到已发布职位数和最大职位数
/// <summary>
/// Returns a one-row table with Published and MaxPostNum columns. The caller compares them to
/// decide whether another posting is allowed, for example 5 published against a limit of 5 means no
/// room.
/// </summary>
public static DataTable CanAddPost(string CompanyPname){SqlParameter[] parameters ={
new SqlParameter("@CompanyPname",CompanyPname)
};
// Each subquery sits inside isnull, so a missing Company_Login row gives a limit of 0. The count
// includes every posting for the employer, stopped ones too.
string sql = "select isnull((select count(*) from Invite_Info where qyname=@CompanyPname),0) as Published,"+"isnull((select baoCount from Company_Login where qyname=@CompanyPname),0) as MaxPostNum";return DbHelper.ExecuteTable(CommandType.Text,sql,parameters);}
#endregion
#region 新建职位
public static void Add(string CompanyPname,string Address,int AgeMax,int AgeMin,string Email,string Huji,string Mobile,string Other,string Person,int PersonNum,string PostName,string Professional,string LanguageLevel,string Sex,string Bumen,int JobType,int Edu,int WorkExperience,int Language,int Salary,int PoliticalLandscape,int WorkCity,int JobTree,ref int PostID){SqlParameter[] parameters ={
new SqlParameter("@Address",Address),
new SqlParameter("@AgeMax",AgeMax),
new SqlParameter("@AgeMin",AgeMin),
new SqlParameter("@Email",Email),
new SqlParameter("@Huji",Huji),
new SqlParameter("@Mobile",Mobile),
new SqlParameter("@Other",Other),
new SqlParameter("@Person",Person),
new SqlParameter("@PersonNum",PersonNum),
new SqlParameter("@PostName",PostName),
new SqlParameter("@Professional",Professional),
new SqlParameter("@LanguageLevel",LanguageLevel),
new SqlParameter("@Sex",Sex),
new SqlParameter("@Bumen",Bumen),
new SqlParameter("@JobType",JobType),
new SqlParameter("@Edu",Edu),
new SqlParameter("@WorkExperience",WorkExperience),
new SqlParameter("@Language",Language),
new SqlParameter("@Salary",Salary),
new SqlParameter("@PoliticalLandscape",PoliticalLandscape),
new SqlParameter("@WorkCity",WorkCity),
new SqlParameter("@JobTree",JobTree),
new SqlParameter("@CompanyPname",CompanyPname)
};string sql = "insert into Invite_Info "+"(qyname,addtime,uptime,overtime,qylxfs,zpmaxyear,zpminyear,zpemail,zphk,zpmobile,zpother,zpman,zprs,zpzw,zpzy,langlevel,zpsex,bumen,gztype,EducationTypeID,ExperienceID,langid,SalaryTypeID,zpzz,zpfromid,zpzwid,lookcount) "+"values(@CompanyPname,getdate(),getdate(),getdate(),@Address,@AgeMax,@AgeMin,@Email,@Huji,@Mobile,@Other,@Person,@PersonNum,@PostName,@Professional,@LanguageLevel,@Sex,@Bumen,@JobType,@Edu,@WorkExperience,@Language,@Salary,@PoliticalLandscape,@WorkCity,@JobTree,0);";sql+="select @@identity";PostID=Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text,sql,parameters));}
#endregion
#region 修改职位
/// <summary>
/// Rewrites every editable column of the posting matched by id and stamps uptime with the server
/// time. addtime, overtime, lookcount and the flag columns are left as they are.
/// </summary>
public static void Update(int ID,string Address,int AgeMax,int AgeMin,string Email,string Huji,string Mobile,string Other,string Person,int PersonNum,string PostName,string Professional,string LanguageLevel,string Sex,string Bumen,int JobType,int Edu,int WorkExperience,int Language,int Salary,int PoliticalLandscape,int WorkCity,int JobTree){SqlParameter[] parameters ={
new SqlParameter("@Address",Address),
new SqlParameter("@AgeMax",AgeMax),
new SqlParameter("@AgeMin",AgeMin),
new SqlParameter("@Email",Email),
new SqlParameter("@Huji",Huji),
new SqlParameter("@Mobile",Mobile),
new SqlParameter("@Other",Other),
new SqlParameter("@Person",Person),
new SqlParameter("@PersonNum",PersonNum),
new SqlParameter("@PostName",PostName),
new SqlParameter("@Professional",Professional),
new SqlParameter("@LanguageLevel",LanguageLevel),
new SqlParameter("@Sex",Sex),
new SqlParameter("@Bumen",Bumen),
new SqlParameter("@JobType",JobType),
new SqlParameter("@Edu",Edu),
new SqlParameter("@WorkExperience",WorkExperience),
new SqlParameter("@Language",Language),
new SqlParameter("@Salary",Salary),
new SqlParameter("@PoliticalLandscape",PoliticalLandscape),
new SqlParameter("@WorkCity",WorkCity),
new SqlParameter("@JobTree",JobTree),
new SqlParameter("@ID",ID)
};string sql = "update Invite_Info set uptime=getdate(), "+"qylxfs=@Address, zpmaxyear=@AgeMax, zpminyear=@AgeMin, zpemail=@Email, "+"zphk=@Huji, zpmobile=@Mobile, zpother=@Other, zpman=@Person, "+"zprs=@PersonNum, zpzw=@PostName, zpzy=@Professional, langlevel=@LanguageLevel, "+"zpsex=@Sex, bumen=@Bumen, gztype=@JobType, EducationTypeID=@Edu, "+"ExperienceID=@WorkExperience, langid=@Language, SalaryTypeID=@Salary, "+"zpzz=@PoliticalLandscape, zpfromid=@WorkCity, zpzwid=@JobTree"+" where id=@ID;";DbHelper.ExecuteNonQuery(CommandType.Text,sql,parameters);}
#endregion
#region 取得指定职位
/// <summary>
/// Looks up a posting by id alone, without an owner check, and returns its first row.
/// </summary>
public static DataRow Get(int ID){SqlParameter[] parameters ={
new SqlParameter("@ID",ID)
};string sql="select * from Invite_Info where id=@ID";DataTable table;table=DbHelper.ExecuteTable(CommandType.Text,sql,parameters);if(table.Rows.Count>0)
{return table.Rows[0];}
// Returned when no posting has this id.
return null;}
#endregion
#region 取得指定职位
/// <summary>
/// Like Get(int), but the row must also belong to CompanyPName, so a valid id owned by another
/// employer returns null.
/// </summary>
public static DataRow Get(int ID,string CompanyPName){SqlParameter[] parameters ={
new SqlParameter("@ID",ID),
new SqlParameter("@CompanyPName",CompanyPName)
};string sql="select * from Invite_Info where id=@ID and qyname=@CompanyPName";DataTable table;table=DbHelper.ExecuteTable(CommandType.Text,sql,parameters);if(table.Rows.Count>0)
{return table.Rows[0];}
// Null here means either the posting does not exist or it belongs to another employer.
return null;}
#endregion
#region 删除职位
/// <summary>
/// Person_YPmanage rows tied to the posting go first, so none are left pointing at the removed
/// Invite_Info row.
/// </summary>
public static void Delete(int ID){SqlParameter[] parameters ={
new SqlParameter("@ID",ID)
};string sql = "delete from Person_YPmanage where PostID=@ID;"+"delete from Invite_Info where id=@ID;";DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);}
#endregion
#region 刷新职位
/// <summary>
/// Only uptime moves to the server time; this also gives a stopped posting a non-null uptime again.
/// </summary>
public static void Refresh(int ID){SqlParameter[] parameters ={
new SqlParameter("@ID",ID)
};string sql = "update Invite_Info set uptime=getdate() where id=@ID";DbHelper.ExecuteNonQuery(CommandType.Text,sql,parameters);}
#endregion
#region 关闭一个职位
/// <summary>
/// Clearing uptime is how a posting is marked closed; the row and its other columns stay.
/// </summary>
public static void Stop(int ID){SqlParameter[] parameters ={
new SqlParameter("@ID",ID)
};string sql = "update Invite_Info set uptime=null where id=@ID";DbHelper.ExecuteNonQuery(CommandType.Text,sql,parameters);}
#endregion
#region 改变急聘状态
/// <summary>
/// The enum's integer value is stored in Urgent as is, so the column values follow the enum's
/// numbering.
/// </summary>
public static void ChangeUrgentJobStatus(int ID,Model.Company.Post.Enums.UrgentJobStatus Status){SqlParameter[] parameters ={
new SqlParameter("@ID",ID),
new SqlParameter("@Status",(int)Status)
};string sql = "update Invite_Info set Urgent=@Status where id=@ID";DbHelper.ExecuteNonQuery(CommandType.Text,sql,parameters);}
#endregion
#region 改变热门状态
/// <summary>
/// Same pattern as ChangeUrgentJobStatus, writing the cast enum value to the Hot column.
/// </summary>
public static void ChangeHotJobStatus(int ID,Model.Company.Post.Enums.HotJobStatus Status){SqlParameter[] parameters ={
new SqlParameter("@ID",ID),
new SqlParameter("@Status",(int)Status)
};string sql = "update Invite_Info set Hot=@Status where id=@ID";DbHelper.ExecuteNonQuery(CommandType.Text,sql,parameters);}
#endregion
#region 改变置顶状态
/// <summary>
/// Same pattern again, storing the integer value of the enum in the Height column.
/// </summary>
public static void ChangeHeightJobStatus(int ID,Model.Company.Post.Enums.HeightJobStatus Status){SqlParameter[] parameters ={
new SqlParameter("@ID",ID),
new SqlParameter("@Status",(int)Status)
};string sql = "update Invite_Info set Height=@Status where id=@ID";DbHelper.ExecuteNonQuery(CommandType.Text,sql,parameters);}
#endregion
#region 发布职位
/// <summary>
/// Sets the caller's AddTime and OverTime and stamps uptime with the server time, which opens a
/// posting that Add or Stop left in another state.
/// </summary>
public static void Publish(int ID,DateTime AddTime,DateTime OverTime){SqlParameter[] parameters ={
new SqlParameter("@ID",ID),
new SqlParameter("@AddTime",AddTime),
new SqlParameter("@OverTime",OverTime)
};string sql = "update Invite_Info set uptime=getdate(),AddTime=@AddTime,OverTime=@OverTime where id=@ID";DbHelper.ExecuteNonQuery(CommandType.Text,sql,parameters);}
#endregion
}
#endregion
}
