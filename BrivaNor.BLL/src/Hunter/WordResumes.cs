/*
 * Manages uploaded Word resumes. Add saves a .doc or .docx upload under Folder with a generated
 * name and records it along with the formatted contact fields. GetWordUrl and DeleteWordFile turn
 * a stored file name into a site URL or a physical path, and Delete removes both the file and the
 * record once Get has found the row. The List overloads read Hunter_Resumes with its education,
 * post and salary lookups through the private List4Show, which builds the WHERE clause from a
 * ResumeSearchkey and passes paging to MyExecutePage. Each row becomes a ResumeListItem.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
namespace BrivaNor.BLL.Hunter
{
    public class WordResumes
    {
        /// <summary>
        /// A site-relative folder used both as a URL prefix and, after MapPath with a leading ~, as
        /// the disk location. It ends in a slash, so callers append a bare file name. Because it is
        /// a public static field that is not readonly, reassigning it changes every later upload,
        /// link and delete.
        /// </summary>
        public static string Folder = @"/Hunter/Upload/WordResumes/";

        public static void ChangeStatus(int Hunter_WordResume_ID, Model.Hunter.Enums.ResumeStatus Status)
        {
            DAL.Hunter.WordResumes.ChangeStatus(Hunter_WordResume_ID, Status);
        }

        public static string GetWordUrl(string WordFileName)
        {

            // For example, "a.docx" gives "/Hunter/Upload/WordResumes/a.docx"; the name is
            // appended unchanged.
            return Folder + WordFileName;
        }

        /// <summary>
        /// 删除相关WORD文件
        /// </summary>
        /// <param name="WordFileName">文件名</param>
        /// <returns></returns>
        public static bool DeleteWordFile(string WordFileName)
        {
            // This is the same physical folder Add saves into, so a name generated there resolves
            // to its file here.
            string path = System.Web.HttpContext.Current.Server.MapPath("~" + Folder) + WordFileName;
            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
                return true;
            }
            else
            {
                // False only means no file existed at that path; Delete ignores this result.
                return false;
            }
        }

        public static DataRow Get(int Hunter_WordResume_ID)
        {
            DataTable tmp = DAL.Hunter.WordResumes.Get(Hunter_WordResume_ID);
            // Only the first row is returned, and null when the id matches nothing.
            if (tmp.Rows.Count > 0)
            {
                return tmp.Rows[0];
            }
            else
            {
                return null;
            }
        }

        public static bool Delete(int Hunter_WordResume_ID)
        {
            // The row is read first because the file name to delete is stored in it.
            DataRow dr = Get(Hunter_WordResume_ID);
            if (dr != null)
            {
                // The file is removed before the record. A missing file does not stop the record
                // from being deleted, and the method still returns true.
                DeleteWordFile(dr["WordFileName"].ToString());
                DAL.Hunter.WordResumes.Delete(Hunter_WordResume_ID);
                return true;
            }
            // False means no row has this id, so nothing was touched.
            return false;
        }

        public static bool Add(string Name,
            string NowPost,
            string Tel,
            string Mobile,
            string Email, System.Web.UI.WebControls.FileUpload FileUpload, ref string Message)
        {

            // An empty FileName and a wrong extension both fall through to the same Message and
            // false; Message is left untouched on success.
            if (FileUpload.FileName != "")
            {
                // The test lower-cases and trims the name, so "CV.DOCX " passes; only .doc and
                // .docx are accepted.
                if (FileUpload.FileName.ToLower().Trim().EndsWith(".doc") || FileUpload.FileName.ToLower().Trim().EndsWith(".docx"))
                {
                    string dir = System.Web.HttpContext.Current.Server.MapPath("~" + Folder);
                    if (!System.IO.Directory.Exists(dir))
                    {
                        // The folder is created on the first upload if it is missing.
                        System.IO.Directory.CreateDirectory(dir);
                    }
                    // The stored name is 14 digits of local time, then the 32 hex digits of an
                    // N-format Guid, then the lower-case extension, so "CV.DOCX" ends in ".docx".
                    // The Guid keeps two uploads in the same second apart. Despite its name, path
                    // holds only this file name, which is what the record keeps.
                    string path = System.DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N") + System.IO.Path.GetExtension(FileUpload.FileName.ToLower().Trim());
                    // The file is on disk before the text fields are formatted and the record is
                    // added; an exception from the DAL call propagates while the saved file stays.
                    FileUpload.SaveAs(dir + path);
                    Name = BLL.CommonFunction.Str.StrEncode.FormatStr(Name);
                    NowPost = BLL.CommonFunction.Str.StrEncode.FormatStr(NowPost);
                    Tel = BLL.CommonFunction.Str.StrEncode.FormatStr(Tel);
                    Mobile = BLL.CommonFunction.Str.StrEncode.FormatStr(Mobile);
                    Email = BLL.CommonFunction.Str.StrEncode.FormatStr(Email);
                    DAL.Hunter.WordResumes.Add(Name,
            NowPost,
            Tel,
            Mobile,
            Email, path);

                    return true;
                }
            }
            Message = "请选择要上传的word文档";
            return false;
        }

        public static List<Model.Hunter.Model.ResumeListItem> List(Model.Hunter.Model.ResumeSearchkey Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            string sqlAllFields =
                " a.Hometown,a.Hunter_Resume_ID,a.Name,a.Sex,d.name DesirePostName,a.DesirePostDescription,c.Name as EducationName,a.AddDate,a.status,a.WorkYear,a.NowCity,s.Name as SalaryName ";

            // RecordCount and PageCount are ref here, but the private overload passes them on as
            // out, so their incoming values are ignored and always replaced.
            DataTable dt = List4Show(Key, Page, PageSize, sqlAllFields, ref RecordCount, ref PageCount);
            List<Model.Hunter.Model.ResumeListItem> rtn = new List<Model.Hunter.Model.ResumeListItem>();
            foreach (DataRow dr in dt.Rows)
            {
                // Status is cast from its integer column, and a number with no matching
                // ResumeStatus member still converts without error.
                rtn.Add(new Model.Hunter.Model.ResumeListItem
                {
                    Hometown = dr["Hometown"].ToString(),
                    Name = dr["Name"].ToString(),
                    Hunter_Resume_ID = Convert.ToInt32(dr["Hunter_Resume_ID"]),
                    AddDate = Convert.ToDateTime(dr["AddDate"]),
                    DesirePostDescription = dr["DesirePostDescription"].ToString(),
                    DesirePostName = dr["DesirePostName"].ToString(),
                    EducationName = dr["EducationName"].ToString(),
                    NowCity = dr["NowCity"].ToString(),
                    SalaryName = dr["SalaryName"].ToString(),
                    Sex = dr["Sex"].ToString(),
                    Status = (Model.Hunter.Enums.ResumeStatus)Convert.ToInt32(dr["Status"]),
                    WorkYear = dr["WorkYear"].ToString()

                });
            }
            return rtn;
        }

        /// <summary>
        /// 根据方法参数返回最新的PopNum个简历列表
        /// </summary>
        /// <param name="PopNum"></param>
        /// <returns></returns>
        public static List<Model.Hunter.Model.ResumeListItem> List(Model.Hunter.Model.ResumeSearchkey Key, int PopNum)
        {
            string sqlAllFields =
                " a.Hometown,a.Hunter_Resume_ID,a.Name,a.Sex,d.name DesirePostName,a.DesirePostDescription,c.Name as EducationName,a.AddDate,a.status,a.WorkYear,a.NowCity,s.Name as SalaryName ";

            // This asks for page 1 with PopNum rows in List4Show's order, Hunter_Resume_ID
            // descending, so the highest ids come back. The counts are filled and then discarded.
            int Page = 1;
            int PageSize = PopNum;
            int RecordCount = 0;
            int PageCount = 0;

            DataTable dt = List4Show(Key, Page, PageSize, sqlAllFields, ref RecordCount, ref PageCount);
            List<Model.Hunter.Model.ResumeListItem> rtn = new List<Model.Hunter.Model.ResumeListItem>();
            foreach (DataRow dr in dt.Rows)
            {
                rtn.Add(new Model.Hunter.Model.ResumeListItem
                {
                    Hometown = dr["Hometown"].ToString(),
                    Name = dr["Name"].ToString(),
                    Hunter_Resume_ID = Convert.ToInt32(dr["Hunter_Resume_ID"]),
                    AddDate = Convert.ToDateTime(dr["AddDate"]),
                    DesirePostDescription = dr["DesirePostDescription"].ToString(),
                    DesirePostName = dr["DesirePostName"].ToString(),
                    EducationName = dr["EducationName"].ToString(),
                    NowCity = dr["NowCity"].ToString(),
                    SalaryName = dr["SalaryName"].ToString(),
                    Sex = dr["Sex"].ToString(),
                    Status = (Model.Hunter.Enums.ResumeStatus)Convert.ToInt32(dr["Status"]),
                    WorkYear = dr["WorkYear"].ToString()

                });
            }
            return rtn;
        }

        private static System.Data.DataTable List4Show(Model.Hunter.Model.ResumeSearchkey Key, int Page, int PageSize, string sqlAllFields, ref int RecordCount, ref int PageCount)
        {

            // The inner join to EducationType leaves out resumes whose EducationTypeID has no
            // match. The left joins keep resumes with no post or salary; their names come back as
            // NULL, which ToString turns into "".
            string sqlTables = @" Hunter_Resumes a  join EducationType c on a.EducationTypeID=c.ID 
             left join JobTree d on a.DesirePost=d.id left join HunterSalaryType s on a.SalaryTypeID=s.id";
            string sqlWhere = "";

            if (Key.Status.HasValue)
            {
                // The enum is written into the SQL as its integer value.
                sqlWhere += " and status=" + (int)Key.Status.Value;
            }
            if (Key.JobTreeID.HasValue)
            {
                // Matches the chosen JobTree node or any node one level below it: JobTreeID 7
                // gives " and ( d.id = 7 or d.pid = 7 ) ".
                sqlWhere += " and ( d.id = " + Key.JobTreeID.Value.ToString() + " or d.pid = " + Key.JobTreeID.Value.ToString() + " ) ";
            }
            if (Key.SalaryTypeID.HasValue)
            {
                // Filtering on s.id keeps only resumes that have a matching salary row, even
                // though the join above is a left join.
                sqlWhere += " and s.id = " + Key.SalaryTypeID.Value.ToString() + "  ";
            }
            if (!(sqlWhere == ""))
            {
                // Substring(4) drops the leading " and", so " and status=2" becomes " status=2";
                // with no filter, an empty clause is passed.
                sqlWhere = sqlWhere.Substring(4);
            }
            string sqlOrderby = @" a.Hunter_Resume_ID desc";
            // Hunter_Resume_ID is the key column given to MyExecutePage, matching the descending
            // order above.
            return DAL.Basic.DB.MyExecutePage(sqlAllFields, sqlTables, sqlWhere, "a.Hunter_Resume_ID", sqlOrderby, Page, PageSize, out RecordCount, out PageCount);
        }
    }
}
