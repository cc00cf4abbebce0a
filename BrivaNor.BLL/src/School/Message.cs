/*
 * Wraps DAL.School.Message for school messages: count, fetch, add, edit, delete and list.
 * Overloads that take a login name pass it to the DAL along with the id, while the id-only Get and
 * Delete pass no name. String inputs go through StrEncode.FormatStr and Trim first, and the paged
 * List builds a joined query for DAL.Basic.DB.MyExecutePage.
 */
using System;
using System.Data;

using BrivaNor.BLL.CommonFunction.Str;

namespace BrivaNor.BLL.School
{
    public class Message
    {
        public static int GetMessageesNum(string UserName)
        {
            //初始化
            UserName = StrEncode.FormatStr(UserName).Trim();

            //操作
            return DAL.School.Message.GetMessageesNum(UserName);
        }

        public static DataRow Get(int ID, string UserName)
        {
            //初始化
            UserName = StrEncode.FormatStr(UserName).Trim();

            return DAL.School.Message.Get(ID, UserName);
        }

        public static DataRow Get(int ID)
        {
            return DAL.School.Message.Get(ID);
        }

        public static void Add(string UserName, string Title, string Content)
        {
            //初始化
            UserName = StrEncode.FormatStr(UserName).Trim();
            Title = StrEncode.FormatStr(Title).Trim();
            Content = StrEncode.FormatStr(Content).Trim();

            //操作
            DAL.School.Message.Add(UserName, Title, Content);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="Title"></param>
        /// <param name="Content"></param>
        public static void Update(int ID, string Title, string Content)
        {
            //初始化
            Title = StrEncode.FormatStr(Title).Trim();
            Content = StrEncode.FormatStr(Content).Trim();

            //操作
            DAL.School.Message.Update(ID, Title, Content);
        }

        public static void Delete(int ID)
        {
            DAL.School.Message.Delete(ID);
        }

        public static void Delete(int ID, string UserName)
        {
            //初始化
            UserName = StrEncode.FormatStr(UserName).Trim();

            //操作
            DAL.School.Message.Delete(ID, UserName);
        }

        public static DataTable List(string UserName)
        {
            //初始化
            UserName = StrEncode.FormatStr(UserName).Trim();

            return DAL.School.Message.List(UserName);
        }

        public static DataTable List(string slname, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            // Returns the profile's slname as School_name and the login row id as school_id
            // alongside every message column.
            string columns = "a.*,b.slname as School_name,c.id as school_id ";
            // Inner joins on login name, so a message is listed only when both a profile and a
            // login row exist for its slname.
            string tableName = " School_Message a join School_Basemeans b on a.slname=b.sllogname join School_Login c on c.slname=a.slname ";
            string where = "";

            // A null or empty slname leaves the filter empty; otherwise the value goes through
            // FormatStr and is matched against the profile's login name.
            if (!string.IsNullOrEmpty(slname))
            {
                where = "b.sllogname='" + StrEncode.FormatStr(slname) + "'";
            }

            // Newest ids come first, with a.id as the paging key; RecordCount and PageCount are
            // overwritten through the out arguments.
            string orderby = " a.id desc";

            return DAL.Basic.DB.MyExecutePage(columns, tableName, where, "a.id", orderby, Page, PageSize, out RecordCount, out PageCount);
        }
    }
}
