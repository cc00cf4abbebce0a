/*
 * Stores and reads headhunting job posts in Hunter_Manage, each tied to a company account by
 * pname. Posts are created with Add, changed with Update and removed with one of two Delete
 * overloads; the overloads that take a pname touch only rows whose pname matches. Every write
 * method returns true once its command has run, whether or not any row changed, so the return
 * value does not show if the post existed. Null string arguments are sent as ''.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.Hunter
{
    public class Posts
    {
        /// <summary>
        /// 更新IsPast的状态
        /// </summary>
        public static bool UpdateIsPastStatus(int PostID, string IsPast)
        {
            // IsPast is sent as a parameter with null turned into ''; the id is an int, so it is
            // joined into the text directly.
            string strSQL = "update Hunter_Manage  set ispast=@IsPast where id=" + PostID.ToString();
            DbHelper.ExecuteNonQuery(CommandType.Text, strSQL, new SqlParameter[] { new SqlParameter("@IsPast", IsPast ?? "") });
            return true;
        }

        public static bool Delete(int PostID)
        {
            string sql = "Delete from Hunter_Manage where id=" + PostID.ToString();
            // Removes the post by id alone, whichever account owns it.
            DbHelper.ExecuteNonQuery(sql);

            return true;
        }

        public static bool Delete(int PostID, string Pname)
        {
            // Both id and pname must match, so a wrong pname deletes nothing and the method still
            // returns true.
            string sql = "Delete from Hunter_Manage where id=" + PostID.ToString() + " and pname=@Pname";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, new SqlParameter[] { new SqlParameter("@Pname", Pname ?? "") });

            return true;
        }

        public static DataTable GetPost(int PostID, string Pname)
        {
            // The inner join drops posts whose pname has no Company_Basemeans row. Quotes in Pname
            // are doubled, and with no match the table is empty.
            return DbHelper.ExecuteTable("select * from Hunter_Manage t1 inner join Company_Basemeans t2 on (t1.pname=t2.pname) where t1.id=" + PostID.ToString() + " and t1.Pname='" + (Pname ?? "").Replace("'", "''") + "'");
        }

        public static DataTable GetPost(int PostID)
        {
            // All three joins are inner, so a post with no JobTree row for jobclassid, or no
            // HunterSalaryType row for jobmoney, comes back as an empty table. JobTreePid carries
            // the parent id of the job category, and Salary carries the salary type name or ''.
            var sql = @"select *,j.pid as JobTreePid ,isnull(s.name,'') as Salary 
 from Hunter_Manage t1 
 inner join Company_Basemeans t2 on (t1.pname=t2.pname) 
 join JobTree j on t1.jobclassid=j.id 
 join HunterSalaryType s on t1.jobmoney=s.id 
 where t1.id=" + PostID.ToString();
            return DbHelper.ExecuteTable(sql);
        }

        public static bool Add(string Pname, int sJobClassID, string sJobClass, string sJobFrom, string sJobTitle, string sJobYear, int sJobMoney, int sJobMan, string sJobxl, string sjobxz, string Requirements, string Contacts)
        {
            // addtime takes the server's current time, and ispast starts as a fixed literal value.
            var sql = @"
INSERT INTO Hunter_Manage (pname,jobclassid ,jobclass, jobfrom, jobtitle, jobyear, jobmoney, jobman, jobxl, jobxz, body1, body2, addtime,ispast) VALUES (@Pname,@JobClassID,@JobClass,@JobFrom,@JobTitle,@JobYear,@JobMoney,@JobMan,@Jobxl,@Jobxz,@Requirements,@Contacts,getdate(),'申请猎头')";

            var paras = new SqlParameter[]{
                new SqlParameter("@Pname", Pname ?? ""),
                new SqlParameter("@JobClassID", sJobClassID),
                new SqlParameter("@JobClass", sJobClass ?? ""),
                new SqlParameter("@JobFrom", sJobFrom ?? ""),
                new SqlParameter("@JobTitle", sJobTitle ?? ""),
                new SqlParameter("@JobYear", sJobYear ?? ""),
                new SqlParameter("@JobMoney", sJobMoney),
                new SqlParameter("@JobMan", sJobMan),
                new SqlParameter("@Jobxl", sJobxl ?? ""),
                new SqlParameter("@Jobxz", sjobxz ?? ""),
                new SqlParameter("@Requirements", Requirements ?? ""),
                new SqlParameter("@Contacts", Contacts ?? "")
            };
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, paras);

            return true;
        }

        public static bool Update(int PostID, string Pname, int sJobClassID, string sJobClass, string sJobFrom, string sJobTitle, string sJobYear, int sJobMoney, int sJobMan, string sJobxl, string sjobxz, string Requirements, string Contacts)
        {
            // The where clause needs both id and pname, so editing another account's post changes
            // no row; addtime and ispast keep their values.
            var sql = "update Hunter_Manage set jobclassid=@JobClassID,jobclass=@JobClass,jobfrom=@JobFrom,jobtitle=@JobTitle,jobyear=@JobYear,jobmoney=@JobMoney,jobman=@JobMan,jobxl=@Jobxl,jobxz=@Jobxz,body1=@Requirements,body2=@Contacts where id=@PostID and pname=@Pname";

            var paras = new SqlParameter[]{
                new SqlParameter("@JobClassID", sJobClassID),
                new SqlParameter("@JobClass", sJobClass ?? ""),
                new SqlParameter("@JobFrom", sJobFrom ?? ""),
                new SqlParameter("@JobTitle", sJobTitle ?? ""),
                new SqlParameter("@JobYear", sJobYear ?? ""),
                new SqlParameter("@JobMoney", sJobMoney),
                new SqlParameter("@JobMan", sJobMan),
                new SqlParameter("@Jobxl", sJobxl ?? ""),
                new SqlParameter("@Jobxz", sjobxz ?? ""),
                new SqlParameter("@Requirements", Requirements ?? ""),
                new SqlParameter("@Contacts", Contacts ?? ""),
                new SqlParameter("@PostID", PostID),
                new SqlParameter("@Pname", Pname ?? "")
            };
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, paras);
            return true;
        }

    }
}
