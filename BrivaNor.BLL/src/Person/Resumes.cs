/*
 * Business-layer helpers for resumes, all static and stateless. Writes and single-record reads
 * pass through to BrivaNor.DAL.Person.Resumes, and a person name is first run through
 * StrEncode.FormatStr wherever one is taken. An ID card number is masked unless the current
 * company user passes the account checks, and helpers pick avatar image paths from a picture value
 * and a sex value. AutoFillResumeSearchKey turns the current request's query parameters into a
 * ResumeSearchKey. The list methods each supply their own SELECT column list to the private
 * List4Show, which adds the shared joins, WHERE and ORDER BY and pages through
 * DAL.Basic.DB.MyExecutePage; each caller then maps the rows into its own model type.
 */
using System;
using System.Data;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.Model.Person.Resume.Enums;

namespace BrivaNor.BLL.Person
{
    /// <summary>
    /// Resume表操作类。
    /// </summary>
    public class Resumes
    {
        /// <summary>
        /// 企业会员登录且审核通过、资料完善后可查看求职者完整的身份证号码
        /// </summary>
        /// <param name="IDCardNum">身份证验证号</param>
        /// <returns>处理无权限查看身份证号码的信息， 影藏部分内容</returns>
        public static string ShowIDCardNum(string IDCardNum)
        {
            // Only the full number is returned when the current user name is non-empty and
            // Company.Account reports that user as both passed and having finished details; the &&
            // chain short-circuits, so an empty name never reaches IsPassed or IsFinishDetails.
            string loginUser = Company.Account.GetCurrentUserUsername();
            if (!string.IsNullOrEmpty(loginUser) && Company.Account.IsPassed(loginUser) && Company.Account.IsFinishDetails(loginUser))
            {
                //企业登陆之后
                return IDCardNum;
            }

            // Trimming happens only on the masking path, so an authorized viewer gets the value
            // exactly as passed in; a null IDCardNum reaches Trim here and throws
            // NullReferenceException.
            IDCardNum = IDCardNum.Trim();
            // Example: "ABCDEFGH" keeps its first four characters and becomes "ABCD" followed by
            // the fixed asterisk run, so for values longer than four the output length does not
            // depend on the input length.
            if (IDCardNum.Length > 4)
            {
                return IDCardNum.Substring(0, 4) + "**************";

            }
            else
            {
                // A value of four characters or fewer is kept whole and gets the same asterisk run
                // appended, e.g. "AB" becomes "AB" plus the run.
                return IDCardNum + "**************";
            }
        }


        #region Add,Update,Change

        /// <summary>
        /// 添加人才类别的简历
        /// </summary>
        public static bool Add(string pname, int Jobtype, int TradeID, int JobID, int SalaryTypeID, int CanGoWorkStatus, bool NeedRoom, int WorkCityID, int CompanyTypeID)
        {
            // The name is passed to the DAL only after StrEncode.FormatStr, as with every pname
            // parameter in this class.
            pname = StrEncode.FormatStr(pname);
            // The new resume's status is default(ResumeStatus), the enum's zero value, and is not
            // chosen by the caller.
            BrivaNor.DAL.Person.Resumes.Add(pname, Jobtype, TradeID, JobID, SalaryTypeID, CanGoWorkStatus, NeedRoom, WorkCityID, CompanyTypeID, default(ResumeStatus));
            // The result is true on every path; a DAL failure can only surface as an exception,
            // never as false.
            return true;
        }

        /// <summary>
        /// 根据简历ID更新
        /// </summary>
        /// <returns></returns>
        public static bool Update(int ID, int Jobtype, int TradeID, int JobID, int SalaryTypeID, int CanGoWorkStatus, bool NeedRoom, int WorkCityID, int CompanyTypeID)
        {
            // The row is chosen by ID alone, with no owner name check, unlike the two-argument
            // Delete.
            BrivaNor.DAL.Person.Resumes.Update(ID, Jobtype, TradeID, JobID, SalaryTypeID, CanGoWorkStatus, NeedRoom, WorkCityID, CompanyTypeID);
            return true;
        }

        /// <summary>
        /// 更改简历的状态（公开|保密）
        /// </summary>
        public static void ChangeStatus(int ID, ResumeStatus Status)
        {
            // Sets the public/confidential status by resume ID with no owner check.
            BrivaNor.DAL.Person.Resumes.ChangeStatus(ID, Status);
        }

        /// <summary>
        /// 更改简历的状态（被锁定|取消锁定）
        /// </summary>
        public static void ChangeStopStatus(int ID, bool IsStop)
        {
            // IsStop true locks the resume and false unlocks it; List4Show later filters on this
            // flag through Key.IsStop.
            BrivaNor.DAL.Person.Resumes.ChangeStopStatus(ID, IsStop);
        }

        /// <summary>
        /// 设置默认简历
        /// </summary>
        public static void SetDefaultResume(int ID, string pname)
        {
            // Both the resume ID and the formatted owner name go to the DAL, which decides how the
            // owner's other resumes are affected.
            pname = StrEncode.FormatStr(pname);
            BrivaNor.DAL.Person.Resumes.SetDefaultResume(ID, pname);
        }
        /// <summary>
        /// 自动设置默认简历
        /// </summary>
        public static void AutoSetDefaultResume(string pname)
        {
            pname = StrEncode.FormatStr(pname);
            // Only the owner name is passed, so the choice of which resume becomes the default is
            // left entirely to the DAL.
            BrivaNor.DAL.Person.Resumes.AutoSetDefaultResume(pname);
        }

        #endregion

        #region 获取信息

        /// <summary>
        /// 根据简历ID获取求职意向
        /// </summary>
        public static DataRow Get(int ID)
        {
            // Returns the DAL row unchanged, without the job_type_name column that GetFullResumes
            // adds.
            return BrivaNor.DAL.Person.Resumes.Get(ID);
        }

        /// <summary>
        /// 结合基本信息返回求职意向的信息
        /// ID为null 则查询所有
        /// </summary>
        public static DataTable GetFullResumes(int? ID, string PersonPName)
        {
            // A null ID means no ID filter, per the summary above; the name is formatted before it
            // reaches the query.
            PersonPName = StrEncode.FormatStr(PersonPName);
            DataTable DT = BrivaNor.DAL.Person.Resumes.GetFullResumes(ID, PersonPName);
            // A null table is returned as-is, so callers must handle null.
            if (DT != null)
            {
                // DataColumnCollection.Add(string) creates a string column, so job_type_name holds
                // text and stays DBNull in any row whose conversion fails.
                DT.Columns.Add("job_type_name");
                for (int i = 0; i < DT.Rows.Count; ++i)
                {
                    try
                    {
                        // Example: a JobTypeID of 2 is cast to JobType and its description is
                        // written to that row; a DBNull or non-numeric value makes Convert.ToInt32
                        // throw, and the empty catch skips only that row.
                        BrivaNor.Model.Dictionary.Enums.JobType JobTypeID = (BrivaNor.Model.Dictionary.Enums.JobType)Convert.ToInt32(DT.Rows[i]["JobTypeID"]);
                        DT.Rows[i]["job_type_name"] = BLL.CommonFunction.Data.EnumHelper.GetEnumDescription(JobTypeID);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // The same table instance, now with the extra column, goes back to the caller.
            return DT;
        }
        #endregion

        #region 删除简历信息

        /// <summary>
        /// 根据ID刷新简历
        /// </summary>
        public static void Refresh(int ID)
        {
            // Refresh is keyed by resume ID only.
            BrivaNor.DAL.Person.Resumes.Refresh(ID);
        }

        /// <summary>
        /// 根据ID删除简历
        /// </summary>
        public static void Delete(int ID)
        {
            // Deletes by ID with no owner name, so any ID can be removed through this overload.
            BrivaNor.DAL.Person.Resumes.Delete(ID);
        }

        /// <summary>
        /// 根据ID删除简历(会判断用户名，以防非法)
        /// </summary>
        public static void Delete(int ID, string pname)
        {
            // The owner name is formatted and sent with the ID, so the DAL can restrict the delete
            // to that person's resume.
            pname = StrEncode.FormatStr(pname);
            BrivaNor.DAL.Person.Resumes.Delete(ID, pname);
        }

        #endregion

        /// <summary>
        /// 检查个人会员的简历数
        /// </summary>
        public static int PersonResumeNum(string pname)
        {
            pname = StrEncode.FormatStr(pname);
            // Returns the DAL's count of resumes for the formatted name.
            return BrivaNor.DAL.Person.Resumes.PersonResumeNum(pname);
        }

        /// <summary>
        /// Picks the small avatar: null, empty or "nohead.jpg" gives the neutral small image
        /// whatever the sex; otherwise the sex picks a gendered small image, and the picture value
        /// itself never appears in the path.
        /// </summary>
        public static string GetSexLogo(object Picture, object Sex)
        {
            if (Picture == null || Picture.ToString() == "" || Picture.ToString() == "nohead.jpg")
            {
                return "/content/images/person_face_none_small.jpg";
            }
            // Sex is read only when a picture exists, and a null Sex throws here; example: Picture
            // "a.jpg" with Sex "女" gives the women's small image, and any value other than "男" or
            // "女" falls to the neutral image.
            switch (Sex.ToString())
            {
                case "男":
                    return "/content/images/person_face_man_small.jpg";
                case "女":
                    return "/content/images/person_face_women_small.jpg";
                default:
                    return "/content/images/person_face_none_small.jpg";
            }
        }

        /// <summary>
        /// Large-image variant: sex picks a gendered image only when there is no usable picture,
        /// and any real picture yields the neutral large image.
        /// </summary>
        public static string GetPersonPhoto(object Picture, object Sex)
        {
            // The same three values count as no picture here as in GetSexLogo and
            // GetRealPersonPhoto: null, "" and "nohead.jpg".
            if (Picture == null || Picture.ToString() == "" || Picture.ToString() == "nohead.jpg")
            {
                switch (Sex.ToString())
                {
                    case "男":
                        return "/content/images/person_face_man.jpg";
                    case "女":
                        return "/content/images/person_face_women.jpg";
                    default:
                        return "/content/images/person_face_none.jpg";
                }
            }
            else
            {
                return "/content/images/person_face_none.jpg";
            }
        }
        /// <summary>
        /// Same fallback as GetPersonPhoto, but a real picture goes to FileManage.ShowFaceImage
        /// with the requested ImageSize.
        /// </summary>
        public static string GetRealPersonPhoto(object Picture, object Sex, int ImageSize)
        {
            if (Picture == null || Picture.ToString() == "" || Picture.ToString() == "nohead.jpg")
            {
                switch (Sex.ToString())
                {
                    case "男":
                        return "/content/images/person_face_man.jpg";
                    case "女":
                        return "/content/images/person_face_women.jpg";
                    default:
                        return "/content/images/person_face_none.jpg";
                }
            }
            else
            {
                return FileManage.ShowFaceImage(Picture, ImageSize);
            }
        }

        /// <summary>
        /// 自动填充搜索关键字参数
        /// </summary>
        public static ResumeSearchKey AutoFillResumeSearchKey()
        {
            // Reads HttpContext.Current, so it must run inside an ASP.NET request; outside one,
            // Current is null and the first Request access throws.
            ResumeSearchKey Key = new ResumeSearchKey();
            System.Web.HttpContext context = System.Web.HttpContext.Current;

            // JobTrees is always a non-null list, possibly empty; List4Show adds no job condition
            // for an empty list.
            Key.JobTrees = new System.Collections.Generic.List<int>();
            if (!string.IsNullOrEmpty(context.Request["job"]))
            {
                // Example: job=12,abc,,15 yields [12,15], because "abc" and the empty piece make
                // Convert.ToInt32 throw and the empty catch drops them; surrounding spaces such as
                // " 15" still parse.
                foreach (string perJob in context.Request["job"].ToString().Split(','))
                {
                    try
                    {
                        Key.JobTrees.Add(Convert.ToInt32(perJob));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // The jobtype parameter is parsed the same way into JobTypes, which List4Show matches
            // against r.Jobtype.
            Key.JobTypes = new System.Collections.Generic.List<int>();
            if (!string.IsNullOrEmpty(context.Request["jobtype"]))
            {
                foreach (string perJobtype in context.Request["jobtype"].ToString().Split(','))
                {
                    try
                    {
                        Key.JobTypes.Add(Convert.ToInt32(perJobtype));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // Keyword and the other nullable fields come from UrlParam helpers; List4Show adds a
            // condition only for fields that are non-null or non-empty.
            Key.Keyword = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_String("key", context.Request, context.Server);
            int? key_type = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("key_type", context.Request, context.Server);
            // A missing key_type makes the keyword search target job names.
            if (key_type == null)
            {
                Key.KeywordType = ResumeSearchKeywordType.Jobs;
            }
            else
            {
                try
                {
                    // Casting an int to an enum does not check the value, so any integer is
                    // stored, even one with no named member.
                    Key.KeywordType = (ResumeSearchKeywordType)key_type.Value;
                }
                catch (Exception)
                {
                }
            }
            Key.Age = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("age", context.Request, context.Server);
            Key.NowCity = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("nowcity", context.Request, context.Server);
            // The sex parameter is read as a nullable bool; List4Show turns true into "男" and
            // false into "女".
            Key.Sex = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Bool("sex", context.Request);
            Key.ExpectCity = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("city", context.Request, context.Server);
            Key.Experience = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("exp", context.Request, context.Server);
            Key.Education = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("edu", context.Request, context.Server);
            Key.Salary = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("salary", context.Request, context.Server);
            Key.Trade = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("trade", context.Request, context.Server);
            int? PublishDateValue = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("pdate", context.Request, context.Server);
            // When pdate is absent, PublishDate keeps whatever ResumeSearchKey starts with, and
            // List4Show adds no date condition if that is null.
            if (PublishDateValue != null)
            {
                Key.PublishDate = (PublishDateType)PublishDateValue.Value;
            }
            int? OrderBy = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("order", context.Request, context.Server);
            // A missing order parameter falls back to Id, which List4Show sorts as r.id desc, then
            // LatestUpdate desc.
            if (OrderBy != null)
            {
                Key.OrderBy = (ResumeSearchOrderBy)OrderBy.Value;
            }
            else
            {
                Key.OrderBy = ResumeSearchOrderBy.Id;
            }
            return Key;
        }
        #region 转化为List并排序
        /// <summary>
        /// 个人会员的简历列表
        /// 简历状态：已发布|未发布|保密
        /// </summary>
        /// <param name="Key">搜索参数</param>
        /// <param name="RecordCount">记录总数</param>
        /// <param name="PageCount">页码总数</param>
        /// <returns>列表</returns>
        public static System.Collections.Generic.List<ResumeList4PersonSelf> List4PersonSelf(ResumeSearchKey Key, int Page, int PageSize, out int RecordCount, out int PageCount)
        {
            // Every alias read below must appear here; Age is an int CASE, so in T-SQL the ''
            // branch converts to 0, and a null birthday gives Age "0". DATEDIFF(yy) counts year
            // boundaries, so a birthday of Dec 31 gives 1 on the next Jan 1.
            string sqlAllFields = @" 
 r.ID as ResumeID,
 r.JobType as JobTypeID,
 isnull(p.Sex,'') as Sex,
 p.RealName,
 case
 	when p.Birthday is null then ''
 	else DATEDIFF(yy,p.Birthday,getdate())
 end as Age,
 r.PName,
 p.Professional,
 r.Jobtype as 	JobtypeID,--工作性质：全职，兼职，实习等 enum类型
 r.WorkCityID ,
 isnull(wc.name,'') as WorkCityName,
 r.JobID as JobTreeID,--工作类型 关联自JobTree表
 isnull(jt.Name,'') as JobTreeName,
 r.SalaryTypeID,--期望薪水 关联自SalaryType表
 isnull(st.name,'') as SalaryTypeName,
 isnull(p.Professional,'') as Professional,--所学专业
 p.EducationTypeID,--学历 关联自表 EducationType
 isnull(et.name,'') as EducationTypeName ,
 p.WorkYears as ExperienceID, --工作经验 关联表ExperienceType
 isnull(ex.name,'') as ExperienceName ,
 r.TradeID, --工作经验 关联表TradeTree ,
 isnull(tr.name,'') as TradeName ,
 r.[Status],
 r.AddTime,
 r.DefaultResume,
 r.LatestUpdate ";
            // Unlike the List4Show_* methods, IsStop is not forced to false here, so stopped
            // resumes are included unless the caller set IsStop.
            DataTable DT = List4Show(Key, Page, PageSize, sqlAllFields, out RecordCount, out PageCount);
            System.Collections.Generic.List<ResumeList4PersonSelf> Model = new System.Collections.Generic.List<ResumeList4PersonSelf>();
            // Convert.ToInt32 throws on DBNull, so EducationTypeID, WorkYears and the other
            // unwrapped id columns must be non-null in every row, or the whole list fails.
            foreach (DataRow DR in DT.Rows)
            {
                // Status falls back to 0 when the column does not parse as an integer; JobType
                // holds the enum description, while JobTypeID keeps the raw number.
                Model.Add(new ResumeList4PersonSelf
                {
                    Professional = DR["Professional"].ToString(),
                    JobType = CommonFunction.Data.EnumHelper.GetEnumDescription((BrivaNor.Model.Dictionary.Enums.JobType)Convert.ToInt32(DR["JobTypeID"])),
                    EducationTypeID = Convert.ToInt32(DR["EducationTypeID"]),
                    ExperienceID = Convert.ToInt32(DR["ExperienceID"]),
                    EducationTypeName = DR["EducationTypeName"].ToString(),
                    ExperienceName = DR["ExperienceName"].ToString(),
                    JobTreeID = Convert.ToInt32(DR["JobTreeID"]),
                    JobTreeName = DR["JobTreeName"].ToString(),
                    Age = DR["Age"].ToString(),
                    PName = DR["PName"].ToString(),
                    RealName = DR["RealName"].ToString(),
                    SalaryTypeID = Convert.ToInt32(DR["SalaryTypeID"]),
                    SalaryTypeName = DR["SalaryTypeName"].ToString(),
                    Sex = DR["Sex"].ToString(),
                    Status = (ResumeStatus)(int.TryParse(DR["Status"].ToString(), out int status) ? status : 0),
                    WorkCityID = Convert.ToInt32(DR["WorkCityID"]),
                    WorkCityName = DR["WorkCityName"].ToString(),
                    AddTime = Convert.ToDateTime(DR["AddTime"]),
                    LatestUpdate = Convert.ToDateTime(DR["LatestUpdate"]),
                    ResumeID = Convert.ToInt32(DR["ResumeID"]),
                    DefaultResume = Convert.ToBoolean(DR["DefaultResume"]),
                    JobTypeID = Convert.ToInt32(DR["JobTypeID"]),
                    TradeID = Convert.ToInt32(DR["TradeID"]),
                    TradeName = DR["TradeName"].ToString()
                });
            }
            return Model;
        }



        /// <summary>
        ///  返回前count条意向职位
        /// </summary>
        public static DataTable defaultWilljob(int count)
        {
            // count is formatted into TOP; the WHERE on w.isStop drops base rows with no WillJob
            // match, because their isStop is null, and a null nengli becomes a fixed placeholder
            // text.
            return DAL.Basic.DbHelper.ExecuteTable(string.Format(@"select top {0} w.id as ResumeID, [Sex] 
                ,case when Birthday is null then '' else DATEDIFF(yy,Birthday,getdate()) end as Age,t1.Professional,Picture
                ,isnull(nengli,'暂无能力说明') as nengli ,t2.id, w.id
                from [Person_Basemeans] t1 left join person_login t2 on (t1.pname=t2.[username]) left join [WillJob] w on t1.pname=w.pname where w.isStop=0 order by w.id desc,w.LatestUpdate desc", count));
        }

        /// <summary>
        ///  返回前count条推荐简历
        /// </summary>
        public static DataTable 推荐简历(int count)
        {
            // Same shape as defaultWilljob, but it keeps only WillJob rows with Status 2 and adds
            // the real name, education name and current residence.
            return DAL.Basic.DbHelper.ExecuteTable(string.Format(@"select top {0} w.id as wid, [Sex], t1.RealName, edu.name as eduname, t1.xianjudi
                ,case when Birthday is null then '' else DATEDIFF(yy,Birthday,getdate()) end as Age, t1.Professional,Picture
                ,isnull(nengli,'暂无能力说明') as nengli  from [Person_Basemeans] t1 left join [WillJob] w on ( t1.pname=w.pname) left join EducationType edu on (edu.id=t1.EducationTypeID) where w.Status=2 order by w.id desc,w.LatestUpdate desc", count));
        }


        /// <summary>
        /// 获取查询列表
        /// </summary>
        /// <param name="Key">搜索参数</param>
        /// <param name="PopNum">显示前几条记录</param>
        /// <returns>列表</returns>
        public static System.Collections.Generic.List<ResumeListItemMini> List4Show_Mini(ResumeSearchKey Key, int PopNum)
        {
            // Returns the first PopNum rows: page 1 with PopNum as the page size, discarding the
            // counts; ref requires the two counters to be initialized first.
            Key.IsStop = false;
            int RecordCount = 0;
            int PageCount = 0;
            return List4Show_Mini(Key, 1, PopNum, ref RecordCount, ref PageCount);
        }
        /// <summary>
        /// 基本信息
        /// </summary>
        /// <param name="Key">搜索关键字参数</param>
        /// <param name="RecordCount">记录总数</param>
        /// <param name="PageCount">页码总数</param>
        /// <returns>列表</returns>
        public static System.Collections.Generic.List<ResumeListItemMini> List4Show_Mini(ResumeSearchKey Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            // IsStop is written into the caller's Key, so the Key keeps excluding stopped resumes
            // if it is reused.
            Key.IsStop = false;
            // This column set adds School, Picture and NowCityName from xianjudi, all wrapped in
            // isnull so that the ToString calls below get "" rather than DBNull.
            string sqlAllFields = @" 
 r.ID as ResumeID,
 isnull(p.Sex,'') as Sex,
 p.RealName,
 isnull(p.School,'') as School,
 isnull(p.Picture,'') as Picture,
 case
 	when p.Birthday is null then ''
 	else DATEDIFF(yy,p.Birthday,getdate())
 end as Age,
 r.PName,
 r.Jobtype as JobTypeID	,--工作性质：全职，兼职，实习等 enum类型
 isnull(xianjudi,'') as NowCityName,
 r.WorkCityID ,
 isnull(wc.name,'') as WorkCityName,
 r.JobID as JobTreeID,--工作类型 关联自JobTree表
 isnull(jt.Name,'') as JobTreeName,
 r.SalaryTypeID,--期望薪水 关联自SalaryType表
 isnull(st.name,'') as SalaryTypeName,
 isnull(p.Professional,'') as Professional,--所学专业
 p.EducationTypeID,--学历 关联自表 EducationType
 isnull(et.name,'') as EducationTypeName ,
 p.WorkYears as ExperienceID, --工作经验 关联表ExperienceType
 isnull(ex.name,'') as ExperienceName ,
 r.TradeID, --工作经验 关联表TradeTree ,
 isnull(tr.name,'') as TradeName ,
 r.AddTime,
 r.LatestUpdate ";
            // The ref parameters are passed on as out arguments, so List4Show overwrites whatever
            // the caller put in them.
            DataTable DT = List4Show(Key, Page, PageSize, sqlAllFields, out RecordCount, out PageCount);
            System.Collections.Generic.List<ResumeListItemMini> Model = new System.Collections.Generic.List<ResumeListItemMini>();
            foreach (DataRow DR in DT.Rows)
            {
                Model.Add(new ResumeListItemMini
                {
                    Professional = DR["Professional"].ToString(),
                    JobType = CommonFunction.Data.EnumHelper.GetEnumDescription((BrivaNor.Model.Dictionary.Enums.JobType)Convert.ToInt32(DR["JobTypeID"])),
                    EducationTypeID = Convert.ToInt32(DR["EducationTypeID"]),
                    ExperienceID = Convert.ToInt32(DR["ExperienceID"]),
                    EducationTypeName = DR["EducationTypeName"].ToString(),
                    ExperienceName = DR["ExperienceName"].ToString(),
                    JobTreeID = Convert.ToInt32(DR["JobTreeID"]),
                    JobTreeName = DR["JobTreeName"].ToString(),
                    Age = DR["Age"].ToString(),
                    Picture = DR["Picture"].ToString(),
                    PName = DR["PName"].ToString(),
                    RealName = DR["RealName"].ToString(),
                    SalaryTypeID = Convert.ToInt32(DR["SalaryTypeID"]),
                    SalaryTypeName = DR["SalaryTypeName"].ToString(),
                    Sex = DR["Sex"].ToString(),
                    WorkCityID = Convert.ToInt32(DR["WorkCityID"]),
                    WorkCityName = DR["WorkCityName"].ToString(),
                    AddTime = Convert.ToDateTime(DR["AddTime"]),
                    LatestUpdate = Convert.ToDateTime(DR["LatestUpdate"]),
                    ResumeID = Convert.ToInt32(DR["ResumeID"]),
                    School = DR["School"].ToString()
                });
            }
            return Model;
        }
        /// <summary>
        /// 获取查询列表
        /// </summary>
        /// <param name="Key">搜索参数</param>
        /// <param name="PopNum">显示前几条记录</param>
        /// <returns>列表</returns>
        public static System.Collections.Generic.List<ResumeListItemRich> List4Show_Rich(ResumeSearchKey Key, int PopNum)
        {
            // The Rich wrapper, like Mini, fixes page 1 with PopNum rows and ignores the counts.
            Key.IsStop = false;
            int RecordCount = 0;
            int PageCount = 0;
            return List4Show_Rich(Key, 1, PopNum, out RecordCount, out PageCount);
        }

        /// <summary>
        /// 获取查询列表
        /// </summary>
        /// <param name="Key">搜索参数</param>
        /// <param name="RecordCount">记录总数</param>
        /// <param name="PageCount">页码总数</param>
        /// <returns>列表</returns>
        public static System.Collections.Generic.List<ResumeListItemRich> List4Show_Rich(ResumeSearchKey Key, int Page, int PageSize, out int RecordCount, out int PageCount)
        {
            Key.IsStop = false;
            // WorkCityName joins the parent region name (wcp) and the city name; a parent "A" and
            // a city "B" give "AB", and a city with no parent gives just "B".
            string sqlAllFields = @" 
 r.ID as ResumeID,
 isnull(p.Sex,'') as Sex,
 p.RealName,
 isnull(p.School,'') as School,
 isnull(p.Picture,'') as Picture,
 case
 	when p.Birthday is null then ''
 	else DATEDIFF(yy,p.Birthday,getdate())
 end as Age,
 r.PName,
 isnull(p.Professional,'') as Professional,
 r.Jobtype as JobTypeID	,--工作性质：全职，兼职，实习等 enum类型
 isnull(xianjudi,'') as NowCityName,
 r.WorkCityID ,
 isnull(wcp.name,'')+isnull(wc.name,'') as WorkCityName,
 r.JobID as JobTreeID,--工作类型 关联自JobTree表
 isnull(jt.Name,'') as JobTreeName,
 r.SalaryTypeID,--期望薪水 关联自SalaryType表
 isnull(st.name,'') as SalaryTypeName,
 p.EducationTypeID,--学历 关联自表 EducationType
 isnull(et.name,'') as EducationTypeName ,
 p.WorkYears as ExperienceID, --工作经验 关联表ExperienceType
 isnull(ex.name,'') as ExperienceName ,
 r.TradeID, --工作经验 关联表TradeTree ,
 isnull(tr.name,'') as TradeName ,
 r.[Status],
 r.AddTime,
 r.LatestUpdate,r.DefaultResume ";
            // With ShowDescription set, the Jobelcet text is cast to nvarchar(200), so it is cut
            // to 200 characters.
            if (Key.ShowDescription)
                sqlAllFields += ",cast(r.Jobelcet as nvarchar(200)) as Description";

            DataTable DT = List4Show(Key, Page, PageSize, sqlAllFields, out RecordCount, out PageCount);
            System.Collections.Generic.List<ResumeListItemRich> Model = new System.Collections.Generic.List<ResumeListItemRich>();
            foreach (DataRow DR in DT.Rows)
            {
                // Status here is the raw r.Status value as text, not a ResumeStatus.
                Model.Add(new ResumeListItemRich
                {
                    Professional = DR["Professional"].ToString(),
                    Jobtype = CommonFunction.Data.EnumHelper.GetEnumDescription((BrivaNor.Model.Dictionary.Enums.JobType)Convert.ToInt32(DR["JobTypeID"])),
                    EducationTypeID = Convert.ToInt32(DR["EducationTypeID"]),
                    ExperienceID = Convert.ToInt32(DR["ExperienceID"]),
                    EducationTypeName = DR["EducationTypeName"].ToString(),
                    ExperienceName = DR["ExperienceName"].ToString(),
                    JobTreeID = Convert.ToInt32(DR["JobTreeID"]),
                    JobTreeName = DR["JobTreeName"].ToString(),
                    Age = DR["Age"].ToString(),
                    Picture = DR["Picture"].ToString(),
                    PName = DR["PName"].ToString(),
                    RealName = DR["RealName"].ToString(),
                    SalaryTypeID = Convert.ToInt32(DR["SalaryTypeID"]),
                    SalaryTypeName = DR["SalaryTypeName"].ToString(),
                    Sex = DR["Sex"].ToString(),
                    Status = DR["Status"].ToString(),
                    WorkCityID = Convert.ToInt32(DR["WorkCityID"]),
                    WorkCityName = DR["WorkCityName"].ToString(),
                    TradeID = Convert.ToInt32(DR["TradeID"]),
                    TradeName = DR["TradeName"].ToString(),
                    AddTime = Convert.ToDateTime(DR["AddTime"]),
                    LatestUpdate = Convert.ToDateTime(DR["LatestUpdate"]),
                    ResumeID = Convert.ToInt32(DR["ResumeID"]),
                    DefaultResume = Convert.ToBoolean(DR["DefaultResume"]),
                    School = DR["School"].ToString()
                });
            }
            return Model;
        }
        /// <summary>
        /// 获取查询列表
        /// </summary>
        /// <param name="Key">搜索参数</param>
        /// <param name="PopNum">显示前几条记录</param>
        /// <returns>列表</returns>
        public static System.Collections.Generic.List<ResumeListItemRich> List4Show_All(ResumeSearchKey Key, int PopNum)
        {
            // The All wrapper also fixes page 1 and PopNum rows.
            Key.IsStop = false;
            int RecordCount = 0;
            int PageCount = 0;
            return List4Show_All(Key, 1, PopNum, ref RecordCount, ref PageCount);
        }

        /// <summary>
        /// 获取查询列表
        /// </summary>
        /// <param name="Key">搜索参数</param>
        /// <param name="RecordCount">记录总数</param>
        /// <param name="PageCount">页码总数</param>
        /// <returns>列表</returns>
        public static System.Collections.Generic.List<ResumeListItemRich> List4Show_All(ResumeSearchKey Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            Key.IsStop = false;
            // Adds WorkYears, contact fields, the long text fields and StatusName from the
            // CanGoWorkStatus join; WorkYears is isnull'd against '', which T-SQL converts to the
            // column's type when that type is numeric.
            string sqlAllFields = @" 
 r.ID as ResumeID,
 isnull(p.Sex,'') as Sex,
 p.RealName,
 isnull(p.School,'') as School,
 isnull(p.Picture,'') as Picture,
 isnull(p.WorkYears,'') as WorkYears,
 case
 	when p.Birthday is null then ''
 	else DATEDIFF(yy,p.Birthday,getdate())
 end as Age,
 r.PName,
 isnull(p.Professional,'') as Professional,
 r.Jobtype as JobTypeID,--工作性质：全职，兼职，实习等 enum类型
 r.WorkCityID ,
 isnull(wcp.name,'')+isnull(wc.name,'') as WorkCityName,
 r.JobID as JobTreeID,--工作类型 关联自JobTree表
 isnull(jt.Name,'') as JobTreeName,
 r.SalaryTypeID,--期望薪水 关联自SalaryType表
 isnull(st.name,'') as SalaryTypeName,
 p.EducationTypeID,--学历 关联自表 EducationType
 isnull(et.name,'') as EducationTypeName ,
 p.WorkYears as ExperienceID, --工作经验 关联表ExperienceType
 isnull(ex.name,'') as ExperienceName ,
 r.TradeID, --工作经验 关联表TradeTree ,
 isnull(tr.name,'') as TradeName ,
 r.[Status],
 r.AddTime,
 r.LatestUpdate,
 r.JobAsk,  p.studyhis, p.nengli, p.workhis, p.mobile, p.Email, CanStatus.name as StatusName, 
 r.JobElcet, 
 r.DefaultResume ";
            if (Key.ShowDescription)
                sqlAllFields += ",cast(r.Jobelcet as nvarchar(200)) as Description";

            DataTable DT = List4Show(Key, Page, PageSize, sqlAllFields, out RecordCount, out PageCount);
            System.Collections.Generic.List<ResumeListItemRich> Model = new System.Collections.Generic.List<ResumeListItemRich>();
            foreach (DataRow DR in DT.Rows)
            {
                // Status here holds the CanGoWorkStatus name, not r.Status as in List4Show_Rich,
                // and the long text fields come through uncut from JobElcet and the person
                // columns.
                Model.Add(new ResumeListItemRich
                {
                    Professional = DR["Professional"].ToString(),
                    Jobtype = CommonFunction.Data.EnumHelper.GetEnumDescription((BrivaNor.Model.Dictionary.Enums.JobType)Convert.ToInt32(DR["JobTypeID"])),
                    EducationTypeID = Convert.ToInt32(DR["EducationTypeID"]),
                    ExperienceID = Convert.ToInt32(DR["ExperienceID"]),
                    EducationTypeName = DR["EducationTypeName"].ToString(),
                    ExperienceName = DR["ExperienceName"].ToString(),
                    JobTreeID = Convert.ToInt32(DR["JobTreeID"]),
                    JobTreeName = DR["JobTreeName"].ToString(),
                    Age = DR["Age"].ToString(),
                    Picture = DR["Picture"].ToString(),
                    PName = DR["PName"].ToString(),
                    RealName = DR["RealName"].ToString(),
                    SalaryTypeID = Convert.ToInt32(DR["SalaryTypeID"]),
                    SalaryTypeName = DR["SalaryTypeName"].ToString(),
                    Sex = DR["Sex"].ToString(),
                    Status = DR["StatusName"].ToString(),
                    WorkCityID = Convert.ToInt32(DR["WorkCityID"]),
                    WorkCityName = DR["WorkCityName"].ToString(),
                    TradeID = Convert.ToInt32(DR["TradeID"]),
                    TradeName = DR["TradeName"].ToString(),
                    WorkYears = DR["WorkYears"].ToString(),
                    AddTime = Convert.ToDateTime(DR["AddTime"]),
                    LatestUpdate = Convert.ToDateTime(DR["LatestUpdate"]),
                    ResumeID = Convert.ToInt32(DR["ResumeID"]),
                    DefaultResume = Convert.ToBoolean(DR["DefaultResume"]),
                    School = DR["School"].ToString(),
                    JobAsk = DR["JobAsk"].ToString(),
                    JobElcet = DR["JobElcet"].ToString(),
                    studyhis = DR["studyhis"].ToString(),
                    nengli = DR["nengli"].ToString(),
                    workhis = DR["workhis"].ToString(),
                    mobile = DR["mobile"].ToString(),
                    Email = DR["Email"].ToString()
                });
            }
            return Model;
        }

        /// <summary>
        /// 获取查询列表
        /// 私有，供内部调用
        /// </summary>
        /// <param name="Key">搜索参数</param>
        /// <param name="Page">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="sqlAllFields">检索所有字段</param>
        /// <param name="RecordCount">记录总数</param>
        /// <param name="PageCount">页码总数</param>
        /// <returns>列表</returns>
        private static DataTable List4Show(ResumeSearchKey Key, int Page, int PageSize, string sqlAllFields, out int RecordCount, out int PageCount)
        {
            #region Table
            // WillJob is inner joined to Person_Basemeans, so resumes without base info never
            // appear; the lookups are left joins, so a missing lookup yields null names, which the
            // field lists wrap with isnull.
            string sqlTable = @" WillJob r 
 inner join Person_Basemeans p on p.pname=r.pname 
 left join FromTree wc on wc.id=r.WorkCityID 
 left join FromTree wcp on wc.pid=wcp.id 
 left join Person_Login pl on pl.username=p.pname 
 left join JobTree jt on jt.id=r.JobID 
 left join SalaryType st on st.id=r.SalaryTypeID 
 left join EducationType et on et.id=p.EducationTypeID 
 left join ExperienceType ex on ex.id=p.WorkYears 
 left join TradeTree tr on tr.id=r.TradeID 
 left join CanGoWorkStatus CanStatus on CanStatus.CanGoWorkStatus_ID=r.CanGoWorkStatus ";
            #endregion
            #region 搜索条件
            // Every query requires pl.status=1, which also drops resumes whose owner has no
            // Person_Login row, since pl.status is then null.
            string sqlWhere = " pl.status=1 ";
            string sqlOrder = "";
            if (Key.ResumeID != null)
            {
                // The numeric ID is appended directly, so a set ResumeID narrows the result to at
                // most one resume.
                sqlWhere += " and r.id=" + Key.ResumeID.Value.ToString() + " ";
            }
            if (!string.IsNullOrEmpty(Key.Pname))
            {
                // Single quotes in the name are doubled before it is put inside the quoted
                // literal.
                sqlWhere += " and r.pname='" + Key.Pname.Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(Key.sqlWhere))
            {
                // Key.sqlWhere is appended verbatim as an extra AND clause, so it must be valid
                // SQL against the aliases in sqlTable.
                sqlWhere += " and " + Key.sqlWhere + " ";
            }
            if (Key.IsStop != null)
            {
                // true becomes r.IsStop=1 and false becomes r.IsStop=0; a null IsStop adds no
                // condition.
                sqlWhere += " and r.IsStop=" + (Key.IsStop.Value ? 1 : 0).ToString() + " ";
            }
            if (Key.JobTrees != null)
            {
                if (Key.JobTrees.Count == 1)
                {
                    // A single job id matches that job or its direct children; id 5 gives jt.id=5
                    // or jt.pid=5.
                    sqlWhere += " and (jt.id=" + Key.JobTrees[0].ToString() + " or jt.pid=" + Key.JobTrees[0].ToString() + ") ";
                }
                else if (Key.JobTrees.Count > 0)
                {
                    // Several ids use JobTreesString for both IN lists, so each selected id and
                    // its direct children match.
                    sqlWhere += " and (jt.id in (" + Key.JobTreesString + ") or jt.pid in (" + Key.JobTreesString + ")) ";
                }
            }
            if (!string.IsNullOrEmpty(Key.Keyword))
            {
                // The formatted keyword is written back into Key, so the caller's Key holds the
                // formatted value after the call; either KeywordType produces a LIKE '%keyword%'
                // on jt.Name.
                Key.Keyword = StrEncode.FormatStr(Key.Keyword);
                if (Key.KeywordType == ResumeSearchKeywordType.Jobs)
                {
                    sqlWhere += " and jt.Name like '%" + Key.Keyword.Replace("'", "''") + "%'";
                }
                else
                {
                    sqlWhere += " and jt.Name like '%" + Key.Keyword.Replace("'", "''") + "%' ";
                }
            }
            if (Key.Age != null)
            {
                // Age is an AgeType id; e.g. a row with LowAge 20 and HighAge 30 keeps
                // year-differences from 20 to 30 inclusive, and a null birthday gives a null
                // DATEDIFF, which excludes the row.
                sqlWhere += " and DATEDIFF(yy,p.Birthday,getdate())>=(select top 1 LowAge from AgeType where id=" + Key.Age.Value.ToString() + ") and DATEDIFF(yy,p.Birthday,getdate())<=(select top 1 HighAge from AgeType where id=" + Key.Age.Value.ToString() + ") ";
            }

            if (Key.ExpectCity != null)
            {
                // The expected city matches either that city or any city whose parent is it.
                sqlWhere += " and (wc.id=" + Key.ExpectCity.Value.ToString() + " or wc.pid=" + Key.ExpectCity.Value.ToString() + ") ";
            }
            if (Key.Sex != null)
            {
                // Must match the stored sex values used by GetSexLogo: true maps to "男", false to
                // "女".
                sqlWhere += " and p.Sex='" + (Key.Sex.Value ? "男" : "女") + "' ";
            }
            if (Key.Experience != null)
            {
                sqlWhere += " and p.WorkYears=" + Key.Experience.Value.ToString() + " ";
            }
            if (Key.Education != null)
            {
                sqlWhere += " and p.EducationTypeID=" + Key.Education.Value.ToString() + " ";
            }
            if (Key.Salary != null)
            {
                sqlWhere += " and r.SalaryTypeID=" + Key.Salary.Value.ToString() + " ";
            }
            if (Key.JobTypes != null)
            {
                if (Key.JobTypes.Count == 1)
                {
                    // One job type is an equality test; several use JobTypesString in an IN list,
                    // and an empty list adds nothing.
                    sqlWhere += " and r.Jobtype=" + Key.JobTypes[0].ToString() + " ";
                }
                else if (Key.JobTypes.Count > 0)
                {
                    sqlWhere += " and r.Jobtype in (" + Key.JobTypesString + ") ";
                }
            }
            if (Key.PublishDate != null)
            {
                switch (Key.PublishDate.Value)
                {
                    case PublishDateType.Last_1_Day:
                        // datediff(day) counts midnight boundaries, so < 1 means updated on the
                        // current calendar day and < 3 means today or the two days before.
                        sqlWhere += " and datediff(day, r.LatestUpdate, getdate()) < 1";
                        break;
                    case PublishDateType.Last_3_Day:
                        sqlWhere += " and datediff(day, r.LatestUpdate, getdate()) < 3";
                        break;
                    case PublishDateType.Last_7_Day:
                        sqlWhere += " and datediff(day, r.LatestUpdate, getdate()) < 7";
                        break;
                    case PublishDateType.Last_14_Day:
                        sqlWhere += " and datediff(day, r.LatestUpdate, getdate()) < 14";
                        break;
                    case PublishDateType.Last_1_Month:
                        // The month-based options compare against the current time shifted back by
                        // whole months, so they are rolling windows rather than calendar-day
                        // counts.
                        sqlWhere += " and r.LatestUpdate >= dateadd(mm, -1, getdate())";
                        break;
                    case PublishDateType.Last_3_Month:
                        sqlWhere += " and r.LatestUpdate >= dateadd(mm, -3, getdate())";
                        break;
                    case PublishDateType.Last_6_Month:
                        sqlWhere += " and r.LatestUpdate >= dateadd(mm, -6, getdate())";
                        break;
                    case PublishDateType.Last_1_Year:
                        sqlWhere += " and r.LatestUpdate >= dateadd(mm, -12, getdate())";
                        break;
                    // Any other PublishDate value adds no date condition.
                    default:
                        break;
                }
            }
            // ListType adds conditions and sets sqlOrder, but the OrderBy switch below assigns
            // sqlOrder in every branch, so the final order always comes from Key.OrderBy.
            switch (Key.ListType)
            {
                case ResumeListType.All:
                    // 暂时没有条件
                    sqlOrder = " r.id desc ";
                    break;
                case ResumeListType.New:
                    sqlOrder = " r.LatestUpdate desc ";
                    break;
                case ResumeListType.Important:
                    // Important keeps only default resumes of persons with status '2' that have a
                    // real picture, using the same no-picture values as the photo helpers.
                    sqlWhere += " and r.DefaultResume=1 and p.[status]='2' and p.Picture is not null and p.Picture!='' and p.Picture!='nohead.jpg'";
                    sqlOrder = " r.id desc ";
                    break;
                case ResumeListType.Top:
                    // Top keeps only resumes whose Jobtype is 2.
                    sqlWhere += " and r.Jobtype=2";
                    sqlOrder = " r.id desc ";
                    break;
                case ResumeListType.Public:
                    // Public keeps resumes whose own status is '2'.
                    sqlWhere += " and r.[status]='2' ";
                    sqlOrder = " r.id desc ";
                    break;
                case ResumeListType.Default:
                    // Default filters on the person's status '2' only.
                    sqlWhere += " /*and r.DefaultResume=1*/ and p.[status]='2' ";
                    sqlOrder = " r.id desc ";
                    break;
            }
            switch (Key.OrderBy)
            {
                case ResumeSearchOrderBy.PersonAge:
                    // 年龄
                    sqlOrder = " DATEDIFF(yy,p.Birthday,getdate()) desc ";
                    break;
                case ResumeSearchOrderBy.PersonEducation:
                    // 学历
                    sqlOrder = " et.id desc,r.LatestUpdate desc ";
                    break;
                case ResumeSearchOrderBy.PersonExperience:
                    // 工作经验
                    sqlOrder = " ex.id desc,r.LatestUpdate desc ";
                    break;
                case ResumeSearchOrderBy.Id:
                    sqlOrder = " r.id desc,r.LatestUpdate desc ";
                    break;
                case ResumeSearchOrderBy.ModifyDate:
                    sqlOrder = " r.LatestUpdate desc ";
                    break;
                default:
                    // Any unlisted OrderBy value sorts by newest resume id.
                    sqlOrder = " r.id desc ";
                    break;
            }
            #endregion
            // r.id is the key column handed to the paging call; RecordCount and PageCount come
            // back from MyExecutePage for the whole filtered set, not just this page.
            return DAL.Basic.DB.MyExecutePage(sqlAllFields, sqlTable, sqlWhere, "r.id", sqlOrder, Page, PageSize, out RecordCount, out PageCount);
        }
        #endregion
    }
}
