/*
 * Wraps DAL.School.Student for student records listed under a school login: count, fetch, delete
 * and list. Login names go through StrEncode.FormatStr and Trim before each DAL call. The paged
 * List joins students to school profile and login rows and passes the query pieces to
 * DAL.Basic.DB.MyExecutePage.
 */
using System;
using System.Data;

using BrivaNor.BLL.CommonFunction.Str;

namespace BrivaNor.BLL.School
{
    public class Student
    {
        public static int GetStudentsNum(string UserName)
        {
            //初始化
            UserName = StrEncode.FormatStr(UserName).Trim();

            //操作
            return DAL.School.Student.GetStudentsNum(UserName);
        }

        /// <summary>
        /// Fetches by id with no owner name, unlike the two-argument overload.
        /// </summary>
        public static DataRow Get(int ID)
        {
            return DAL.School.Student.Get(ID);
        }

        /// <summary>
        /// 获取简历
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public static DataRow Get(int ID, string UserName)
        {
            UserName = StrEncode.FormatStr(UserName).Trim();

            return DAL.School.Student.Get(ID, UserName);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="UserName"></param>
        public static void Delete(int ID, string UserName)
        {
            //初始化
            UserName = StrEncode.FormatStr(UserName).Trim();

            //操作
            DAL.School.Student.Delete(ID, UserName);
        }

        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public static DataTable List(string UserName)
        {
            //初始化
            UserName = StrEncode.FormatStr(UserName).Trim();

            return DAL.School.Student.List(UserName);
        }

        public static DataTable List(string slname, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            // Adds the profile's slname as school_name and the login row id as school_id.
            string columns = "a.*,b.slname as school_name,c.id as school_id ";
            // Inner joins on slname keep only students whose school has both a profile and a login
            // row.
            string tableName = " School_Student a join School_Basemeans b on a.slname=b.sllogname join School_Login c on c.slname=a.slname ";
            // Stays empty for a null or empty slname; otherwise it filters on the profile's login
            // name after FormatStr.
            string where = "";
            //初始化
            if (!string.IsNullOrEmpty(slname))
            {
                where = "b.sllogname='" + StrEncode.FormatStr(slname) + "'";
            }

            string orderby = " a.id desc";

            // Pages on a.id with the newest first; RecordCount and PageCount are overwritten
            // through the out arguments.
            return DAL.Basic.DB.MyExecutePage(columns, tableName, where, "a.id", orderby, Page, PageSize, out RecordCount, out PageCount);
        }
    }
}
