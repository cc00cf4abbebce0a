/*
 * Data access for headhunter job posts in the Hunter_Manage table: creating, editing and deleting
 * a post, changing its publish status, and reading a post joined with its company's
 * Company_Basemeans row. Every method is static and builds one SQL statement that it hands to
 * DbHelper. Ownership is checked only in the SQL: the methods that take Pname add a pname match,
 * so they change or read a post only when it belongs to that account. Each bool method returns
 * true once DbHelper returns, without checking how many rows were affected.
 */
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.Hunter
{
    public class Posts
    {
        #region Method
        /// <summary>
        /// 更新猎头职位的发布状态
        /// </summary>
        /// <param name="PostID">猎头职位id</param>
        /// <param name="IsPast">是否发布</param>
        /// <returns>成功返回true</returns>
        public static bool UpdateIsPastStatus(int PostID, string IsPast)
        {
            SqlParameter[] prams ={
                                      new SqlParameter("@IsPast",IsPast)};
            // PostID is an int, so concatenating it adds only digits and a possible minus sign,
            // while the status text goes in as a parameter. The update matches on id alone, with
            // no owner check, and an unknown id changes no rows but still returns true.
            string sql = "update Hunter_Manage " +
                        " set ispast=@IsPast" +
                        " where id=" + PostID;
            //执行
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, prams);
            return true;
        }
        /// <summary>
        /// 删除一个猎头职位
        /// </summary>
        /// <param name="PostID">要删除的猎头职位id</param>
        /// <returns>成功返回true</returns>
        public static bool Delete(int PostID)
        {
            // Removes the post by id only, whichever account owns it; the overload below adds an
            // owner match.
            string sql = "Delete from Hunter_Manage where id=" + PostID;
            //执行

            DbHelper.ExecuteNonQuery(sql);
            return true;
        }

        public static bool Delete(int PostID, string Pname)
        {
            SqlParameter[] prams ={
                                      new SqlParameter("@pname",Pname)};
            // The extra pname condition leaves a post owned by a different account in place, and
            // zero rows deleted still returns true.
            string sql = "Delete from Hunter_Manage where id=" + PostID + " and pname=@pname";
            //执行
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, prams);
            return true;
        }


        /// <summary>
        /// 得到一个猎头职位
        /// </summary>
        /// <param name="PostID"></param>
        /// <returns></returns>
        public static DataTable GetPost(int PostID, string Pname)
        {
            SqlParameter[] prams ={
                                      new SqlParameter("@pname",Pname)};
            // The inner join drops the post when no Company_Basemeans row has the same pname,
            // giving an empty table; select * returns the columns of both tables side by side.
            return DbHelper.ExecuteTable(CommandType.Text, "select * from Hunter_Manage t1 inner join Company_Basemeans t2 on (t1.pname=t2.pname) where t1.id=" + PostID + " and t1.Pname=@pname", prams);
        }
        /// <summary>
        /// 得到一个猎头职位
        /// </summary>
        /// <param name="PostID"></param>
        /// <returns></returns>
        public static DataTable GetPost(int PostID)
        {
            // All three joins are inner, so a post whose jobclassid has no JobTree row, or whose
            // jobmoney has no HunterSalaryType row, comes back as an empty table. JobTreePid
            // carries the parent id of the job class, and Salary carries the salary type's name,
            // with '' in place of a null name.
            return DbHelper.ExecuteTable(@"select *,j.pid as JobTreePid ,isnull(s.name,'') as Salary 
 from Hunter_Manage t1 
 inner join Company_Basemeans t2 on (t1.pname=t2.pname) 
 join JobTree j on t1.jobclassid=j.id 
 join HunterSalaryType s on t1.jobmoney=s.id 
 where t1.id=" + PostID);
        }
        public static bool Add(string Pname, int sJobClassID, 
            string sJobClass, string sJobFrom, string sJobTitle, 
            string sJobYear, int sJobMoney, int sJobMan, 
            string sJobxl, string sjobxz, 
            string Requirements, string Contacts)
        {
            SqlParameter[] prams ={
                                      new SqlParameter("@pname",Pname),
                                      new SqlParameter("@jobclassid",sJobClassID),
                                      new SqlParameter("@jobclass",sJobClass),
                                      new SqlParameter("@jobfrom",sJobFrom),
                                      new SqlParameter("@jobtitle",sJobTitle),
                                      new SqlParameter("@jobyear",sJobYear),
                                      new SqlParameter("@jobmoney",sJobMoney),
                                      new SqlParameter("@jobman",sJobMan),
                                      new SqlParameter("@jobxl",sJobxl),
                                      new SqlParameter("@jobxz",sjobxz),
                                      new SqlParameter("@body1",Requirements),
                                      new SqlParameter("@body2",Contacts)};
            // addtime is set from the database clock, and ispast starts as a fixed status text
            // rather than a caller value; Requirements goes into body1 and Contacts into body2.
            string sql = @"
INSERT INTO Hunter_Manage (pname,jobclassid ,jobclass, jobfrom, jobtitle, jobyear, jobmoney, jobman, jobxl, jobxz, body1, body2, addtime,ispast) VALUES (@pname,@jobclassid,@jobclass,@jobfrom,@jobtitle,@jobyear,@jobmoney,@jobman,@jobxl,@jobxz,@body1,@body2,getdate(),'申请猎头')";
            //执行
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, prams);
            return true;
        }
        public static bool Update(int PostID, string Pname, int sJobClassID, 
            string sJobClass, string sJobFrom, string sJobTitle,
            string sJobYear, int sJobMoney, int sJobMan, 
            string sJobxl, string sjobxz, 
            string Requirements, string Contacts)
        {
            SqlParameter[] prams ={
                                      new SqlParameter("@id",PostID),
                                      new SqlParameter("@pname",Pname),
                                      new SqlParameter("@jobclassid",sJobClassID),
                                      new SqlParameter("@jobclass",sJobClass),
                                      new SqlParameter("@jobfrom",sJobFrom),
                                      new SqlParameter("@jobtitle",sJobTitle),
                                      new SqlParameter("@jobyear",sJobYear),
                                      new SqlParameter("@jobmoney",sJobMoney),
                                      new SqlParameter("@jobman",sJobMan),
                                      new SqlParameter("@jobxl",sJobxl),
                                      new SqlParameter("@jobxz",sjobxz),
                                      new SqlParameter("@body1",Requirements),
                                      new SqlParameter("@body2",Contacts)};
            // pname appears only in the WHERE clause, so the owner can't be changed here and a
            // mismatched owner updates nothing; addtime and ispast keep their values.
            string sql = "update Hunter_Manage set " +
                "jobclassid=@jobclassid," +
                "jobclass=@jobclass," +
                "jobfrom=@jobfrom," +
                "jobtitle=@jobtitle," +
                "jobyear=@jobyear," +
                "jobmoney=@jobmoney," +
                "jobman=@jobman," +
                "jobxl=@jobxl," +
                "jobxz=@jobxz," +
                "body1=@body1," +
                "body2=@body2" +
                " where id=@id and pname=@pname";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, prams);

            return true;
        }
        #endregion
    }
}
