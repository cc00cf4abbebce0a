/*
 * Business layer for hunter resumes. Status changes, single reads, deletes and inserts delegate to
 * DAL.Hunter.Resumes, while lists are built here. Both List overloads send the same column list to
 * List4Show, which adds the joins and filters and pages through DB.MyExecutePage. Both overloads
 * then map rows into ResumeListItem in the same way. The PopNum overload only fixes page 1 with
 * PopNum rows and drops the counts.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using BrivaNor.DAL.Hunter;
using BrivaNor.DAL.Basic;
using System.Data;
using BrivaNor.Model.Hunter.Model;
using BrivaNor.Model.Hunter.Enums;

namespace BrivaNor.BLL.Hunter
{
    public class Resumes
    {

        #region 修改状态
        /// <summary>
        /// 修改状态
        /// </summary>
        public static void ChangeStatus(int Hunter_Resume_ID, ResumeStatus Status)
        {
            // Passes the enum straight to the DAL; nothing here checks the current status.
            DAL.Hunter.Resumes.ChangeStatus(Hunter_Resume_ID, Status);
        }
        #endregion

        #region 查询
        /// <summary>
        /// 执行查询
        /// </summary>
        public static DataTable GetDataTable(int Hunter_Resume_ID)
        {
            // Returns the DAL table as is, which may be empty; Get below reduces the same query to
            // one row.
            return DAL.Hunter.Resumes.Get(Hunter_Resume_ID);
        }

        /// <summary>
        /// 查询
        /// </summary>
        public static DataRow Get(int Hunter_Resume_ID)
        {
            // Gives the first row for the id, or null when the table is empty.
            DataTable dt = DAL.Hunter.Resumes.Get(Hunter_Resume_ID);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region 单删
        /// <summary>
        /// 删除-需要检查权限
        /// </summary>
        public static bool Delete(int Hunter_Resume_ID)
        {
            // True is returned whenever the DAL call does not throw, since its result is not read.
            DAL.Hunter.Resumes.Delete(Hunter_Resume_ID);
            return true;
        }
        #endregion

        #region 添加
        /// <summary>
        /// 添加
        /// </summary>
        public static void Add(
            string Resume,
            string DesireCity,
            string DesirePostDescription,
            string Email,
            string GootAt,
            string Hometown,
            string Mobile,
            string Name,
            DateTime Birthday,
            string NowCity,
            string NowPost,
            string Specialty,
            string Tel,
            int Degree_Level_ID,
            int Desire_Salary_Level_ID,
            int DesirePost,
            int Marriage,
            int Sex,
            int WorkYear)
        {

            // Each of the twelve text arguments goes through FormatStr before the insert. Birthday
            // and the int ids and codes are passed unchanged, and nothing is returned.
            Resume = CommonFunction.Str.StrEncode.FormatStr(Resume);
            DesireCity = CommonFunction.Str.StrEncode.FormatStr(DesireCity);
            DesirePostDescription = CommonFunction.Str.StrEncode.FormatStr(DesirePostDescription);
            Email = CommonFunction.Str.StrEncode.FormatStr(Email);
            GootAt = CommonFunction.Str.StrEncode.FormatStr(GootAt);
            Hometown = CommonFunction.Str.StrEncode.FormatStr(Hometown);
            Mobile = CommonFunction.Str.StrEncode.FormatStr(Mobile);
            Name = CommonFunction.Str.StrEncode.FormatStr(Name);
            NowCity = CommonFunction.Str.StrEncode.FormatStr(NowCity);
            NowPost = CommonFunction.Str.StrEncode.FormatStr(NowPost);
            Specialty = CommonFunction.Str.StrEncode.FormatStr(Specialty);
            Tel = CommonFunction.Str.StrEncode.FormatStr(Tel);

            DAL.Hunter.Resumes.Add(Resume, DesireCity, DesirePostDescription, Email, GootAt, Hometown, Mobile, Name, Birthday, NowCity, NowPost, Specialty, Tel, Degree_Level_ID, Desire_Salary_Level_ID, DesirePost, Marriage, Sex, WorkYear);
        }
        #endregion




        #region 获得列表
        /// <summary>
        /// 获得简历列表
        /// </summary>
        public static List<ResumeListItem> List(ResumeSearchkey Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            // The aliases DesirePostName, EducationName and SalaryName name the joined columns
            // read below; the other columns keep their Hunter_Resumes names.
            string sqlAllFields = " a.Hometown,a.Hunter_Resume_ID,a.Name,a.Sex,d.name DesirePostName,a.DesirePostDescription,c.Name as EducationName,a.AddDate,a.status,a.WorkYear,a.NowCity,s.Name as SalaryName ";
            DataTable dt = List4Show(Key, Page, PageSize, sqlAllFields, ref RecordCount, ref PageCount);
            List<ResumeListItem> list = new List<ResumeListItem>();
            foreach (DataRow row in dt.Rows)
            {
                // Status is cast from the stored int without a check, so a number not defined in
                // ResumeStatus gives an unnamed enum value. Hunter_Resume_ID, AddDate and status
                // must be non-NULL for Convert, while DBNull text columns become ''.
                ResumeListItem item = new ResumeListItem()
                {
                    Hometown = row["Hometown"].ToString(),
                    Name = row["Name"].ToString(),
                    Hunter_Resume_ID = Convert.ToInt32(row["Hunter_Resume_ID"]),
                    AddDate = Convert.ToDateTime(row["AddDate"]),
                    DesirePostDescription = row["DesirePostDescription"].ToString(),
                    DesirePostName = row["DesirePostName"].ToString(),
                    EducationName = row["EducationName"].ToString(),
                    NowCity = row["NowCity"].ToString(),
                    SalaryName = row["SalaryName"].ToString(),
                    Sex = row["Sex"].ToString(),
                    Status = (ResumeStatus)Convert.ToInt32(row["Status"]),
                    WorkYear = row["WorkYear"].ToString()
                };

                list.Add(item);
            }
            return list;
        }
        /// <summary>
        /// 获得首页简历列表
        /// </summary>
        /// <param name="PopNum">显示条数</param>
        public static List<ResumeListItem> List(ResumeSearchkey Key, int PopNum)
        {
            string sqlAllFields = " a.Hometown,a.Hunter_Resume_ID,a.Name,a.Sex,d.name DesirePostName,a.DesirePostDescription,c.Name as EducationName,a.AddDate,a.status,a.WorkYear,a.NowCity,s.Name as SalaryName ";
            // Page 1 with PopNum rows; RecordCount and PageCount are filled in but not returned.
            int Page = 1;
            int PageSize = PopNum;
            int RecordCount = 0;
            int PageCount = 0;
            DataTable dt = List4Show(Key, Page, PageSize, sqlAllFields, ref RecordCount, ref PageCount);
            List<ResumeListItem> list = new List<ResumeListItem>();
            foreach (DataRow row in dt.Rows)
            {
                // The mapping is identical to the paging overload's, so any column change must be
                // made in both.
                ResumeListItem item = new ResumeListItem()
                {
                    Hometown = row["Hometown"].ToString(),
                    Name = row["Name"].ToString(),
                    Hunter_Resume_ID = Convert.ToInt32(row["Hunter_Resume_ID"]),
                    AddDate = Convert.ToDateTime(row["AddDate"]),
                    DesirePostDescription = row["DesirePostDescription"].ToString(),
                    DesirePostName = row["DesirePostName"].ToString(),
                    EducationName = row["EducationName"].ToString(),
                    NowCity = row["NowCity"].ToString(),
                    SalaryName = row["SalaryName"].ToString(),
                    Sex = row["Sex"].ToString(),
                    Status = (ResumeStatus)Convert.ToInt32(row["Status"]),
                    WorkYear = row["WorkYear"].ToString()
                };

                list.Add(item);
            }
            return list;
        }

        private static DataTable List4Show(ResumeSearchkey Key, int Page, int PageSize, string sqlAllFields, ref int RecordCount, ref int PageCount)
        {
            // The inner join to EducationType keeps only resumes with a matching EducationTypeID.
            // JobTree and salary are left joins, so DesirePostName and SalaryName may come back
            // empty.
            string sqlTable = " Hunter_Resumes a "
                + " join EducationType c on a.EducationTypeID=c.ID "
                + " left join JobTree d on a.DesirePost=d.id "
                + "left join HunterSalaryType s on a.SalaryTypeID=s.id";

            string sqlWhere = "";
            // Filters on the numeric value of the supplied enum.
            if (Key.Status != null) { sqlWhere += " and status=" + (int)Key.Status.Value; }
            // Matches resumes whose desired post is the given JobTree node or one of its direct
            // children. Because d is left-joined, resumes without a JobTree row never match this
            // filter.
            if (Key.JobTreeID != null) { sqlWhere += " and ( d.id = " + Key.JobTreeID.Value + " or d.pid = " + Key.JobTreeID.Value + " ) "; }
            if (Key.SalaryTypeID != null) { sqlWhere += " and s.id = " + Key.SalaryTypeID.Value + "  "; }

            // Substring(4) removes ' and' and keeps the next space, so ' and status=1 and s.id = 4
            // ' becomes ' status=1 and s.id = 4  '.
            if (sqlWhere != "") { sqlWhere = sqlWhere.Substring(4); }
            // Newest resumes come first, with Hunter_Resume_ID as the pager's key column.
            string sqlOrder = " a.Hunter_Resume_ID desc";
            return BrivaNor.DAL.Basic.DB.MyExecutePage(
                sqlAllFields,
                sqlTable,
                sqlWhere,
                "a.Hunter_Resume_ID",
                sqlOrder,
                Page,
                PageSize,
                out RecordCount,
                out PageCount);
        }
        #endregion
    }

}
