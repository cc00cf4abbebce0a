/*
 * Business layer for uploaded Word resumes. Add saves a .doc or .docx file under Folder with a
 * generated name and stores that name with the contact fields through DAL.Hunter.WordResumes.
 * Folder is shared state: GetWordUrl prefixes it to build a site URL, and DeleteWordFile and Add
 * map '~' plus Folder to a disk path, so all three follow any change to it. Delete first reads the
 * row to learn its WordFileName, then removes the file and then the row. The List overloads and
 * List4Show read Hunter_Resumes with the same joins and columns as Resumes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using BrivaNor.DAL.Hunter;
using BrivaNor.DAL.Basic;
using System.Data;
using BrivaNor.Model.Hunter.Model;
using BrivaNor.Model.Hunter.Enums;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;

namespace BrivaNor.BLL.Hunter
{
    public class WordResumes
    {
        /// <summary>
        /// Site-relative folder for uploaded files. It is public and writable, so changing it moves
        /// where later uploads, URLs and deletes point.
        /// </summary>
        public static string Folder = "/Hunter/Upload/WordResumes/";

        #region 修改状态
        /// <summary>
        /// 修改状态
        /// </summary>
        public static void ChangeStatus(int Hunter_WordResume_ID, ResumeStatus Status)
        {
            DAL.Hunter.WordResumes.ChangeStatus(Hunter_WordResume_ID, Status);
        }
        #endregion

        /// <summary>
        /// 得到WORD文件的连接
        /// </summary>
        /// <param name="WordFileName"></param>
        /// <returns></returns>
        public static string GetWordUrl(string WordFileName) {
            // Plain concatenation, so 'a.doc' gives '/Hunter/Upload/WordResumes/a.doc'; the name
            // is neither checked nor encoded.
            return Folder + WordFileName;
        }

        /// <summary>
        /// 删除上传的文件
        /// </summary>
        /// <param name="WordFileName"></param>
        /// <returns></returns>
        public static bool DeleteWordFile(string WordFileName)
        {
            // MapPath needs a current HTTP request. The file name is appended directly to the
            // mapped folder path.
            string MapPath = System.Web.HttpContext.Current.Server.MapPath("~" + Folder);
            string FileName = MapPath + WordFileName;

            // False means no file existed at that path; true means it existed and File.Delete
            // returned without throwing.
            if (System.IO.File.Exists(FileName))
            {
                System.IO.File.Delete(FileName);
                return true;
            }
            else { return false; }
            
        }

        #region 查询
        /// <summary>
        /// 查询
        /// </summary>
        public static DataRow Get(int Hunter_WordResume_ID)
        {
            DataTable dt = DAL.Hunter.WordResumes.Get(Hunter_WordResume_ID);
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
        public static bool Delete(int Hunter_WordResume_ID)
        {
            // Returns false and touches nothing when no row exists. Otherwise the file is removed
            // first and then the row. The result of DeleteWordFile is ignored, so a missing file
            // does not stop the row from being deleted.
            DataRow row = WordResumes.Get(Hunter_WordResume_ID);
            if (row != null) {
                WordResumes.DeleteWordFile(row["WordFileName"].ToString());
                DAL.Hunter.WordResumes.Delete(Hunter_WordResume_ID);
                return true;
            }
            return false;
        }
        #endregion

        public static bool Add(string Name, string NowPost, string Tel, string Mobile, string Email, FileUpload FileUpload, ref string Message) {

            // An empty FileName (nothing chosen) and a wrong extension both fall through to the
            // same Message and false. On success, Message is left as it was.
            if (FileUpload.FileName != "") {
                // Lowercasing makes the extension check case-insensitive and fixes the stored
                // extension, so 'CV.DOCX' passes and is saved with '.docx'.
                string TempFileName = FileUpload.FileName.ToLower().Trim();
                if (TempFileName.EndsWith(".doc") || TempFileName.EndsWith(".docx"))//验证格式
                {
                    string MapPath = System.Web.HttpContext.Current.Server.MapPath("~" + Folder);
                    if (!Directory.Exists(MapPath))//判断文件夹是否存在
                    {
                        // Creates the upload folder on first use, so SaveAs does not fail for a
                        // missing directory.
                        Directory.CreateDirectory(MapPath);
                    }
                    // The stored name keeps only the extension of the uploaded name. It is 14
                    // digits of local time, then 32 hex digits of a GUID without dashes, then the
                    // extension, so two uploads in the same second still get different names.
                    string FileName = System.DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N") + Path.GetExtension(TempFileName);
                    // The file is written before the text is formatted and the row is inserted.
                    FileUpload.SaveAs(MapPath + FileName);//保存文件

                    // The text fields go through FormatStr, while FileName is generated above and
                    // passed as is.
                    Name = CommonFunction.Str.StrEncode.FormatStr(Name);
                    NowPost = CommonFunction.Str.StrEncode.FormatStr(NowPost);
                    Tel = CommonFunction.Str.StrEncode.FormatStr(Tel);
                    Mobile = CommonFunction.Str.StrEncode.FormatStr(Mobile);
                    Email = CommonFunction.Str.StrEncode.FormatStr(Email);
                    DAL.Hunter.WordResumes.Add(Name, NowPost, Tel, Mobile, Email, FileName);
                    return true;
                }
            }


            Message = "请选择要上传的word文档";
            return false;

        }

        #region 获得列表
        /// <summary>
        /// 查询
        /// </summary>
        public static List<ResumeListItem> List(ResumeSearchkey Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            // Uses the same columns and row mapping as Resumes.List, reading Hunter_Resumes rows
            // into ResumeListItem.
            string sqlAllFields = " a.Hometown,a.Hunter_Resume_ID,a.Name,a.Sex,d.name DesirePostName,a.DesirePostDescription,c.Name as EducationName,a.AddDate,a.status,a.WorkYear,a.NowCity,s.Name as SalaryName ";
            DataTable dt = List4Show(Key, Page, PageSize, sqlAllFields, ref RecordCount, ref PageCount);
            List<ResumeListItem> list = new List<ResumeListItem>();
            foreach (DataRow row in dt.Rows)
            {
                // Status is cast without a check. Convert throws if id, AddDate or status is NULL.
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
        /// 查询
        /// </summary>
        public static List<ResumeListItem> List(ResumeSearchkey Key, int PopNum)
        {
            string sqlAllFields = " a.Hometown,a.Hunter_Resume_ID,a.Name,a.Sex,d.name DesirePostName,a.DesirePostDescription,c.Name as EducationName,a.AddDate,a.status,a.WorkYear,a.NowCity,s.Name as SalaryName ";
            // Page 1 with PopNum rows; the counts are filled in but discarded.
            int Page = 1;
            int PageSize = PopNum;
            int RecordCount = 0;
            int PageCount = 0;
            DataTable dt = List4Show(Key, Page, PageSize, sqlAllFields, ref RecordCount, ref PageCount);
            List<ResumeListItem> list = new List<ResumeListItem>();
            foreach (DataRow row in dt.Rows)
            {
                // The mapping is identical to the paging overload above; keep both in step with
                // the column list.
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
            // These are the same joins as in Resumes: only resumes with a matching EducationType
            // row are kept, with JobTree and salary left-joined.
            string sqlTable = " Hunter_Resumes a "
                + " join EducationType c on a.EducationTypeID=c.ID "
                + " left join JobTree d on a.DesirePost=d.id "
                + "left join HunterSalaryType s on a.SalaryTypeID=s.id";

            string sqlWhere = "";
            // Any non-null Key.Status adds a filter on the value of ResumeStatus.Visiable,
            // whatever value was supplied; a null Status adds no filter.
            if (Key.Status != null) { sqlWhere += " and status=" + (int)ResumeStatus.Visiable; }
            // Matches the JobTree node itself or its direct children through d.pid; resumes
            // without a JobTree row never match.
            if (Key.JobTreeID != null) { sqlWhere += " and ( d.id = " + Key.JobTreeID.Value + " or d.pid = " + Key.JobTreeID.Value + " ) "; }
            if (Key.SalaryTypeID != null) { sqlWhere += " and s.id = " + Key.SalaryTypeID.Value + "  "; }

            // Substring(4) drops ' and' and keeps the space after it, so the WHERE text starts
            // with a space.
            if (sqlWhere != "") { sqlWhere = sqlWhere.Substring(4); }
            // Newest first by Hunter_Resume_ID, which is also the pager's key column.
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
