/*
 * Reads and updates a person's profile record, photo, and education and work history, keyed by
 * login name. The methods normalize the name with StrEncode.FormatStr, Trim and ToLower, either
 * directly or through GetPersonDetails, so stored keys and lookups use the same form.
 * GetPersonDetails creates a default record when none exists. NeedFinishPersonDetails and
 * CheckPersonDetailsStep4Mobile build on it to decide what the person still has to fill in. Photo
 * updates upload the new image, delete the old file, and then store the new path.
 */
using System;
using BrivaNor.DAL.Person;
using System.Data;
using BrivaNor.BLL.CommonFunction.Data;
using System.Web.UI.WebControls;
using System.Drawing;
using BrivaNor.BLL.CommonFunction.Str;

namespace BrivaNor.BLL.Person
{
    //个人信息
    public class Profile
    {
        //为用户自动创建个人基本信息
        public static void AutoCreateDefaultDetails(string pname, string email, string mobile)
        {
            // The email is normalized the same way, but the mobile number is passed on as given.
            pname = StrEncode.FormatStr(pname).Trim().ToLower();
            email = StrEncode.FormatStr(email).Trim().ToLower();
            //检查当前用户是否存在个人信息，不存在的话，自动创建一个新的。
            if (BrivaNor.DAL.Person.Profile.GetPersonDetails(pname).Rows.Count == 0)
            {//不存在
                // Because the record is created only when the lookup is empty, repeat calls do not
                // add a second record.
                BrivaNor.DAL.Person.Profile.CreateDefaultDetails(pname, email, mobile);
            }
        }

        //更新用户的个人联系信息
        public static bool UpdateContactDetails(string pname, string Email, string Address, string Oicq, bool yc_lxdh)
        {
            pname = StrEncode.FormatStr(pname).Trim().ToLower();
            string p = "";
            string lxdhkey = "";
            string dhkeyvalues = "";
            // The flag only chooses which key goes into the preference string: false gives s_lxdh,
            // and true gives d_lxdh.
            if (!yc_lxdh)
                lxdhkey = "s_lxdh";
            else
                lxdhkey = "d_lxdh";

            // With dhkeyvalues left empty, p is always "s_lxdh," or "d_lxdh," with a trailing
            // comma.
            p = lxdhkey + "," + dhkeyvalues;
            BrivaNor.DAL.Person.Profile.UpDateContactDetails(pname, Email, Address, Oicq, p);
            // Always returns true; the method has no path that returns false.
            return true;
        }

        //更新用户的个人资料
        public static bool UpdateProfileDetails(string pname, string Sex, string Langlevel, int PersonNowStatus, int PoliticalLandscapeID, int EducationTypeID, int Langid, int WorkYears, DateTime Birthday, string HuJi, string IdCode, string Nengli, string Personintro, string Professional, string Race, string RealName, string School, int ShenGao, string Studyhis, string Workhis, string XianJuDi)
        {
            pname = StrEncode.FormatStr(pname).Trim().ToLower();
            BrivaNor.DAL.Person.Profile.UpdateProfileDetails(pname, Sex, Langlevel, PersonNowStatus, PoliticalLandscapeID, EducationTypeID, Langid, WorkYears, Birthday, HuJi, IdCode, Nengli, Personintro, Professional, Race, RealName, School, ShenGao, Studyhis, Workhis, XianJuDi);
            return true;
        }
        //更新用户的个人资料
        public static bool UpdateProfileDetails2(string pname, string Sex, string Langlevel, int PersonNowStatus, int PoliticalLandscapeID, int EducationTypeID, int Langid, int WorkYears, DateTime Birthday, string HuJi, string IdCode, string Nengli, string Personintro, string Professional, string Race, string RealName, string School, int ShenGao, string XianJuDi)
        {
            // Same as UpdateProfileDetails, but without the study and work history fields, which
            // UpdateEducationHistory and UpdateWorkHistory set separately.
            pname = StrEncode.FormatStr(pname).Trim().ToLower();
            BrivaNor.DAL.Person.Profile.UpdateProfileDetails2(pname, Sex, Langlevel, PersonNowStatus, PoliticalLandscapeID, EducationTypeID, Langid, WorkYears, Birthday, HuJi, IdCode, Nengli, Personintro, Professional, Race, RealName, School, ShenGao, XianJuDi);
            return true;
        }

        //取得当前用户头像
        public static string GetPhoto(string pname)
        {
            pname = StrEncode.FormatStr(pname).Trim().ToLower();
            return BrivaNor.DAL.Person.Profile.GetPhoto(pname);
        }

        //更新头像信息
        private static void UpdatePhoto(string pname, string Photo)
        {
            // Private overload that only stores the new path; callers must have uploaded the file
            // before calling it.
            pname = StrEncode.FormatStr(pname).Trim().ToLower();
            Photo = StrEncode.FormatStr(Photo);
            BrivaNor.DAL.Person.Profile.UpdatePhoto(pname, Photo);
        }
        //更新头像
        public static bool UpdatePhoto(string pname, FileUpload fileUpload, ref string Error)
        {
            pname = StrEncode.FormatStr(pname).Trim().ToLower();
            // A null ID means no account has this login; the method then sets Error and returns
            // false without touching any files.
            int? userId = Account.GetUserIDByUserName(pname);
            if (userId != null)
            {
                bool Ischeck = false;
                string result = "";
                //上传文件
                if (FileManage.UploadFaceImage((int)userId, pname, fileUpload, ref result, ref Error, ref Ischeck))
                {
                    //删除旧的图片
                    FileManage.DeleteFaceImage(GetPhoto(pname));

                    //更新头像
                    UpdatePhoto(pname, result);
                    return true;
                }
            }
            else
                Error = "用户不存在！";
            return false;
        }

        //更新头像
        public static bool UpdatePhoto4Camera(string pname, Bitmap bmp, ref string Error)
        {
            // Same flow as UpdatePhoto with a FileUpload, except the image comes from an in-memory
            // Bitmap.
            pname = StrEncode.FormatStr(pname).Trim().ToLower();
            int? userId = Account.GetUserIDByUserName(pname);
            if (userId != null)
            {
                bool Ischeck = false;
                string result = "";
                //上传文件
                if (FileManage.UploadFaceImage4Camera((int)userId, pname, bmp, ref result, ref Error, ref Ischeck))
                {
                    //删除旧的图片
                    FileManage.DeleteFaceImage(GetPhoto(pname));

                    //更新头像
                    UpdatePhoto(pname, result);
                    return true;
                }
            }
            else
                Error = "用户不存在！";
            return false;
        }


        //返回指定身份证明编号的个人的资料的详细信息表
        public static DataTable GetFullProfile(string pname)
        {
            pname = StrEncode.FormatStr(pname).Trim().ToLower();
            return BrivaNor.DAL.Person.Profile.GetFullProfile(pname);
        }

        //获取个人详细信息
        public static DataTable GetPersonDetails(string pname)
        {
            pname = StrEncode.FormatStr(pname).Trim().ToLower();
            // Reads the record. When none exists, it creates a default one with an empty email and
            // reads again, so callers normally get at least one row.
            DataTable dt = BrivaNor.DAL.Person.Profile.GetPersonDetails(pname);
            if (dt.Rows.Count == 0)
            {//不存在
                BrivaNor.DAL.Person.Profile.CreateDefaultDetails(pname, "");
                dt = BrivaNor.DAL.Person.Profile.GetPersonDetails(pname);
            }
            return dt;
        }
        //获取个人详细信息 2014-6-18 新增email参数
        public static DataTable GetPersonDetails(string pname, string email)
        {
            // Same as the one-argument overload, but the default record is created with the
            // normalized email.
            pname = StrEncode.FormatStr(pname).Trim().ToLower();
            email = StrEncode.FormatStr(email).Trim().ToLower();
            DataTable dt = BrivaNor.DAL.Person.Profile.GetPersonDetails(pname);
            if (dt.Rows.Count == 0)
            {//不存在
                BrivaNor.DAL.Person.Profile.CreateDefaultDetails(pname, email);
                dt = BrivaNor.DAL.Person.Profile.GetPersonDetails(pname);
            }
            return dt;
        }
        //判断个人信息是否已完善
        public static bool NeedFinishPersonDetails(string pname)
        {
            // GetPersonDetails creates a missing record, so the empty-table branch below is
            // reached only if the reread still finds nothing.
            DataTable dt = GetPersonDetails(pname);
            if (dt.Rows.Count > 0)
            {
                // A person counts as complete once both realname and mobile are non-empty. DBNull
                // values read as empty strings through ToString.
                if (string.IsNullOrEmpty(dt.Rows[0]["realname"].ToString()))
                    return true;
                if (string.IsNullOrEmpty(dt.Rows[0]["mobile"].ToString()))
                    return true;
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// 检查手机版创建简历是否按照流程完成
        /// </summary>
        public static bool CheckPersonDetailsStep4Mobile(string pname, ref string msg, ref string go_url)
        {
            // Checks run in a fixed order: basic profile, education, work history, then at least
            // one resume. The first gap found sets msg and go_url to the mobile page that fills
            // it, and the method returns false.
            DataTable dt = GetPersonDetails(pname);
            if (dt.Rows.Count > 0)
            {
                if (string.IsNullOrEmpty(dt.Rows[0]["realname"].ToString()) || string.IsNullOrEmpty(dt.Rows[0]["mobile"].ToString()))
                {
                    msg = "请完善个人资料";
                    go_url = "/m/person/profile/default.aspx";
                    return false;
                }
                if (string.IsNullOrEmpty(dt.Rows[0]["studyhis"].ToString()))
                {
                    msg = "请完善教育经历";
                    go_url = "/m/person/profile/EducationHistory.aspx";
                    return false;
                }
                if (string.IsNullOrEmpty(dt.Rows[0]["workhis"].ToString()))
                {
                    msg = "请完善工作经历";
                    go_url = "/m/person/profile/WorkHistory.aspx";
                    return false;
                }
                // Reached only when all profile fields are filled; zero resumes sends the person
                // to the page for adding a job intention.
                if (BrivaNor.BLL.Person.Resumes.PersonResumeNum(pname) == 0)
                {
                    msg = "请添加求职意向";
                    go_url = "/m/person/willjob/add.aspx";
                    return false;
                }
                return true;
            }
            else
            {
                msg = "请完善个人资料";
                go_url = "/m/person/profile/default.aspx";
                return false;
            }
        }

        /// <summary>
        /// The history text is stored as given; only the login name is normalized.
        /// </summary>
        public static void UpdateEducationHistory(string pname, string EducationHistory)
        {
            pname = StrEncode.FormatStr(pname).Trim().ToLower();
            BrivaNor.DAL.Person.Profile.UpdateEducationHistory(pname, EducationHistory);
        }

        public static void UpdateWorkHistory(string pname, string WorkHistory)
        {
            pname = StrEncode.FormatStr(pname).Trim().ToLower();
            BrivaNor.DAL.Person.Profile.UpdateWorkHistory(pname, WorkHistory);
        }
        public static string GetEducationHistory(string pname)
        {
            pname = StrEncode.FormatStr(pname).Trim().ToLower();
            return BrivaNor.DAL.Person.Profile.GetEducationHistory(pname);
        }
        public static string GetWorkHistory(string pname)
        {
            pname = StrEncode.FormatStr(pname).Trim().ToLower();
            return BrivaNor.DAL.Person.Profile.GetWorkHistory(pname);
        }
    }
}
