/*
 * Wraps DAL.School.School for a school's profile: view counting, lookup by id or login name,
 * detail and logo updates, and a paged listing. Each string argument goes through
 * StrEncode.FormatStr and Trim before the DAL call, while ids, dates and city ids pass through
 * unchanged. List builds its query pieces here and hands them to DAL.Basic.DB.MyExecutePage.
 */
using System;
using System.Data;



using BrivaNor.BLL.CommonFunction.Str;

namespace BrivaNor.BLL.School
{
    public class Basemeans
    {
        /// <summary>
        /// Increments the view counter of the profile owned by this login name.
        /// </summary>
        public static void LookCountAddOne(string UserName)
        {
            //初始化
            UserName = StrEncode.FormatStr(UserName).Trim();

            //操作
            DAL.School.School.LookCountAddOne(UserName);
        }

        public static DataTable GetBySchoolID(int SchoolID)
        {
            //操作
            return DAL.School.School.GetBySchoolID(SchoolID);
        }

        public static DataTable Details(string UserName)
        {
            //初始化
            UserName = StrEncode.FormatStr(UserName).Trim();

            //操作
            return DAL.School.School.Details(UserName);
        }

        /// <summary>
        /// Writes all profile details for this login name in one DAL call; the city is sent both as
        /// an id and as a formatted name.
        /// </summary>
        public static void UpdateDetails(string UserName, string SchoolName, string SchoolType, string SchoolSize, DateTime StartDate, string desp, string contact_person, string contact_tel, string email, string address, int CityID, string CityName)
        {
            //初始化
            UserName = StrEncode.FormatStr(UserName).Trim();
            SchoolName = StrEncode.FormatStr(SchoolName).Trim();
            SchoolType = StrEncode.FormatStr(SchoolType).Trim();
            SchoolSize = StrEncode.FormatStr(SchoolSize).Trim();
            desp = StrEncode.FormatStr(desp).Trim();
            contact_person = StrEncode.FormatStr(contact_person).Trim();
            contact_tel = StrEncode.FormatStr(contact_tel).Trim();
            email = StrEncode.FormatStr(email).Trim();
            address = StrEncode.FormatStr(address).Trim();
            CityName = StrEncode.FormatStr(CityName).Trim();

            //操作
            DAL.School.School.UpdateDetails(UserName, SchoolName, SchoolType, SchoolSize, StartDate, desp, contact_person, contact_tel, email, address, CityID, CityName);
        }

        /// <summary>
        /// 更新【环境图片】是否审核中
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="ImgIsPast"></param>
        public static void UpdateImgIsPast(string UserName, string ImgIsPast)
        {
            //初始化
            UserName = StrEncode.FormatStr(UserName).Trim();
            // The review flag is a string, formatted like the other inputs; this layer does not
            // check its value.
            ImgIsPast = StrEncode.FormatStr(ImgIsPast).Trim();

            //操作
            DAL.School.School.UpdateImgIsPast(UserName, ImgIsPast);
        }

        public static void ChangeLogo(string UserName, string Logo)
        {
            //初始化
            UserName = StrEncode.FormatStr(UserName).Trim();
            // The logo value is stored as a formatted, trimmed string, and GetLogo returns it for
            // the same login name.
            Logo = StrEncode.FormatStr(Logo).Trim();

            //操作
            DAL.School.School.ChangeLogo(UserName, Logo);
        }

        public static string GetLogo(string UserName)
        {
            //初始化
            UserName = StrEncode.FormatStr(UserName).Trim();

            //返回
            return DAL.School.School.GetLogo(UserName);
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="Page"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public static DataTable List(int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            // Exposes the login table's id as school_id next to every profile column.
            string columns = "t1.*,t2.id as school_id ";
            // The left join on login name keeps profiles that have no matching login row, and for
            // those rows school_id is null.
            string tableName = " School_Basemeans t1 left join School_Login t2 on (t1.sllogname = t2.slname)";
            // No filter is applied here.
            string where = "";
            // Paging is keyed on t2.id and ordered by it descending, so page 1 shows the highest
            // ids.
            string uniqueKey = "t2.id";
            string orderby = " t2.id desc";

            // RecordCount and PageCount are ref here but filled as out by MyExecutePage, so their
            // incoming values are ignored.
            return DAL.Basic.DB.MyExecutePage(columns, tableName, where, uniqueKey, orderby, Page, PageSize, out RecordCount, out PageCount);
        }
    }
}
