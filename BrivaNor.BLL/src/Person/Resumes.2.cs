/*
 * Business-layer helpers for resumes, all static. Most write and lookup methods pass the person
 * name through StrEncode.FormatStr and then hand the call to DAL.Person.Resumes. A second group
 * turns raw values into display text: ID card numbers are masked unless the current company user
 * has full access, and avatar image paths are chosen by whether a picture exists and by sex.
 * Searching runs in stages: AutoFillResumeSearchKey reads the current request's query values into
 * a ResumeSearchKey. One of the List4PersonSelf / List4Show_Mini / List4Show_Rich / List4Show_All
 * methods supplies a SELECT field list, and the private List4Show adds the joins, WHERE and ORDER
 * BY and calls the paging helper. The public method then maps each row into its model by the
 * column aliases it selected. The search methods change the Key they receive, setting IsStop and
 * reformatting Keyword, so a caller reusing a Key sees those changes.
 */
using System;
using System.Data;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Cookies;
using BrivaNor.Model.Person.Resume;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.Model.Person.Resume.Enums;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Model;

namespace BrivaNor.BLL.Person
{
    /// <summary>
    /// 简历管理
    /// </summary>
    public class Resumes
    {
        #region 身份证号码的显示方式
        /// <summary>
        /// 根据权限情况，隐藏身份证号码的某几位，只显示出前4位
        /// </summary>
        /// <param name="IDCardNum"></param>
        /// <returns></returns>
        public static string ShowIDCardNum(string IDCardNum)
        {
            //审核通过且资料完善的企业用户可查看完整身份证号码
            string UserName = Company.Account.GetCurrentUserUsername();
            // The full number is returned only when a user name exists and both IsPassed and
            // IsFinishDetails are true; && stops at the first false, so an empty name skips both
            // account lookups.
            if (!string.IsNullOrEmpty(UserName) && BrivaNor.BLL.Company.Account.IsPassed(UserName) && BrivaNor.BLL.Company.Account.IsFinishDetails(UserName))
            {
                // Returned exactly as given, without the Trim applied on the masked path.
                return IDCardNum;
            }

            //外面看到的身份证件，只显示前4位
            IDCardNum = IDCardNum.Trim();
            // Length is measured after trimming, so surrounding spaces don't count. An
            // 18-character number keeps its first 4 characters plus 14 asterisks. A value of 4
            // characters or fewer, e.g. "12", becomes "12" plus the same 14 asterisks, so the
            // masked part never shows how long the number was.
            if (IDCardNum.Length > 4)
            {
                return IDCardNum.Substring(0, 4) + "**************";
            }
            else
            {
                return IDCardNum + "**************";
            }
        }
        #endregion

        #region 写入数据
        /// <summary>
        /// 添加简历
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static bool Add(string pname, int Jobtype, int TradeID, int JobID, int SalaryTypeID, int CanGoWorkStatus, bool NeedRoom, int WorkCityID, int CompanyTypeID)
        {
            //对语句进行过滤
            pname = StrEncode.FormatStr(pname);

            //写入数据
            DAL.Person.Resumes.Add(pname, Jobtype, TradeID, JobID, SalaryTypeID, CanGoWorkStatus, NeedRoom, WorkCityID, CompanyTypeID, 0);

            // The result is true on every path that returns; a failure in the DAL call surfaces
            // only as an exception, not as false. The extra trailing 0 is fixed here and not taken
            // from the caller.
            return true;
        }

        /// <summary>
        /// Unlike Add, TradeID, JobID and WorkCityID are strings here. List4Show matches the JobID
        /// and WorkCityID columns as comma-separated lists. No value is run through FormatStr, and
        /// the method returns true whenever the DAL call does not throw.
        /// </summary>
        public static bool Update(int ID, int Jobtype, string TradeID, string JobID, int SalaryTypeID, int CanGoWorkStatus, bool NeedRoom, string WorkCityID, int CompanyTypeID)
        {
            DAL.Person.Resumes.Update(ID, Jobtype, TradeID, JobID, SalaryTypeID, CanGoWorkStatus, NeedRoom, WorkCityID, CompanyTypeID);

            return true;
        }
        #endregion

        #region 修改简历相关状态信息
        /// <summary>
        /// 简历各类状态转换
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="Status">简历状态，数据库里对应Int类型</param>
        public static void ChangeStatus(int ID, ResumeStatus Status)
        {
            // The enum value goes straight to the DAL; per the summary it is stored as an int
            // column.
            DAL.Person.Resumes.ChangeStatus(ID, Status);
        }

        /// <summary>
        /// 改变简历的IsStop状态
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="IsStop">是否停止</param>
        public static void ChangeStopStatus(int ID, bool IsStop)
        {
            // Pass-through with no validation of ID.
            DAL.Person.Resumes.ChangeStopStatus(ID, IsStop);
        }

        /// <summary>
        /// 设置默认简历
        /// </summary>
        /// <param name="ID"></param>
        public static void SetDefaultResume(int ID, string pname)
        {
            //对语句进行过滤
            pname = StrEncode.FormatStr(pname);

            // pname is filtered first, as at every other entry point here that takes a person
            // name, before being passed alongside the resume ID.
            DAL.Person.Resumes.SetDefaultResume(ID, pname);
        }

        /// <summary>
        /// 自动设为某个人的默认简历
        /// </summary>
        /// <param name="pname"></param>
        public static void AutoSetDefaultResume(string pname)
        {
            //对语句进行过滤
            pname = StrEncode.FormatStr(pname);

            // Only the filtered person name is passed; the DAL decides which resume becomes the
            // default.
            DAL.Person.Resumes.AutoSetDefaultResume(pname);
        }
        #endregion

        #region 获取简历信息

        /// <summary>
        /// Direct pass-through; the row comes from the DAL unchanged.
        /// </summary>
        public static DataRow Get(int ID)
        {
            return DAL.Person.Resumes.Get(ID);
        }

        /// <summary>
        /// 获取个人的某个简历或所有简历
        /// 需要连接人才表和职位类型的表获得相关字段
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static DataTable GetFullResumes(int? ID, string PersonPName)
        {
            //对语句进行过滤
            PersonPName = StrEncode.FormatStr(PersonPName);

            // The person name has already been filtered; ID is nullable and forwarded as is.
            DataTable dt = DAL.Person.Resumes.GetFullResumes(ID, PersonPName);
            // A null table is returned untouched, so callers must still check for null.
            if (dt != null)
            {
                // The column is added untyped and filled per row below; rows whose conversion
                // fails keep it empty (DBNull).
                dt.Columns.Add("job_type_name");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    try
                    {
                        // A DBNull or non-numeric JobTypeID makes Convert.ToInt32 throw. The empty
                        // catch swallows that, so one bad row doesn't stop the loop.
                        JobType jobType = (JobType)Convert.ToInt32(dt.Rows[i]["JobTypeID"]);
                        // The display text comes from the enum's description attribute, not from a
                        // database lookup.
                        dt.Rows[i]["job_type_name"] = EnumHelper.GetEnumDescription(jobType);
                    }
                    catch (Exception) { }
                }
            }
            return dt;
        }

        /// <summary>
        /// 刷新个人某个简历
        /// </summary>
        /// <param name="ID"></param>
        public static void Refresh(int ID)
        {
            DAL.Person.Resumes.Refresh(ID);
        }

        /// <summary>
        /// 删除简历
        /// </summary>
        /// <param name="ID"></param>
        public static void Delete(int ID)
        {
            DAL.Person.Resumes.Delete(ID);
        }
        /// <summary>
        ///  删除简历,删除前先检验pname
        /// </summary>
        /// <param name="ID"></param>
        public static void Delete(int ID, string pname)
        {
            //对语句进行过滤
            pname = StrEncode.FormatStr(pname);

            DAL.Person.Resumes.Delete(ID, pname);
        }

        /// <summary>
        /// 获得某个人的简历数量
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static int PersonResumeNum(string pname)
        {
            //对语句进行过滤
            pname = StrEncode.FormatStr(pname);

            return DAL.Person.Resumes.PersonResumeNum(pname);
        }
        #endregion

        #region 人才头像显示方式
        /// <summary>
        /// 人才头像根据性别和是否设置头像，来控制显示效果
        /// </summary>
        /// <param name="Picture"></param>
        /// <param name="Sex"></param>
        /// <returns></returns>
        public static string GetSexLogo(object Picture, object Sex)
        {
            // Null, empty string and the literal "nohead.jpg" all count as having no picture and
            // give the generic small face.
            if (Picture == null || Picture.ToString() == "" || Picture.ToString() == "nohead.jpg")
            {
                return "/content/images/person_face_none_small.jpg";
            }
            else
            {
                // A picture is present, but the result is still a stock small image chosen by sex.
                // For example, Picture "a.jpg" with Sex "女" gives the women image, and any sex
                // text other than "男"/"女" falls back to the generic one.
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
        }

        public static string GetPersonPhoto(object Picture, object Sex)
        {
            // The condition is the opposite of GetSexLogo's. When a real picture value is present
            // the generic large face is returned. Only when there is no picture does the sex
            // decide between the man, women and generic large images.
            if (Picture != null && Picture.ToString() != "" && Picture.ToString() != "nohead.jpg")
            {
                return "/content/images/person_face_none.jpg";
            }
            else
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
        }

        /// <summary>
        /// 人才头像根据性别和上传头像尺寸（暂时只有上传大头像，其他尺寸的详细图片，由这个方法根据传过去的图片尺寸自动生成），来控制显示效果
        /// </summary>
        /// <param name="Picture"></param>
        /// <param name="Sex"></param>
        /// <returns></returns>
        public static string GetRealPersonPhoto(object Picture, object Sex, int ImageSize)
        {
            // The same three "no picture" cases as GetSexLogo; here they pick a full-size stock
            // image by sex instead of a small one.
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
                // When a picture exists, building the path and sizing it are left to
                // FileManage.ShowFaceImage, which receives the raw Picture object and the
                // requested size.
                return FileManage.ShowFaceImage(Picture, ImageSize);
            }
        }

        #endregion

        #region 整理和筛选简历相关的方法
        /// <summary>
        /// 从界面URL的Query参数，读取搜索条件，并初始化到ResumeSearchKey里
        /// </summary>
        /// <returns></returns>
        public static ResumeSearchKey AutoFillResumeSearchKey()
        {
            // Reads from HttpContext.Current, so it only works while handling a web request; every
            // filter not present in the request is left null or at its default.
            ResumeSearchKey Key = new ResumeSearchKey();
            System.Web.HttpContext CurContext = System.Web.HttpContext.Current;

            //格式检查
            Key.JobTrees = new System.Collections.Generic.List<int>();
            // The HttpRequest indexer looks at query string, form, cookies and server variables in
            // turn, so "job" may come from any of them.
            if (!string.IsNullOrEmpty(CurContext.Request["job"]))
            {
                // The job value is passed through ParentIDtoChildID with "jobtree" before
                // splitting on commas, so the list holds whatever IDs that helper returns, not
                // just the raw parameter.
                string[] jobTrees = BLL.Settings.publicClass.ParentIDtoChildID(CurContext.Request["job"].ToString(), "jobtree").Split(",".ToCharArray());
                foreach (var jobTree in jobTrees)
                {
                    // Items that are not integers are skipped one by one. If the expanded text
                    // were "3,x,5", JobTrees would end up as [3, 5].
                    try
                    {
                        Key.JobTrees.Add(Convert.ToInt32(jobTree));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            //格式检查
            Key.JobTypes = new System.Collections.Generic.List<int>();
            // Unlike "job", the job type list is split as given, with no tree expansion; bad items
            // are skipped the same way.
            if (!string.IsNullOrEmpty(CurContext.Request["jobtype"]))
            {
                string[] jobTypes1 = CurContext.Request["jobtype"].ToString().Split(",".ToCharArray());
                foreach (var jobType1 in jobTypes1)
                {
                    try
                    {
                        Key.JobTypes.Add(Convert.ToInt32(jobType1));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // The UrlParam helpers return null when the parameter is absent, which List4Show reads
            // as "no filter".
            Key.Keyword = UrlParam.GetCanNullParam_String("key", CurContext.Request, CurContext.Server);
            int? KeywordType = UrlParam.GetCanNullParam_Int("key_type", CurContext.Request, CurContext.Server);
            // A missing key_type falls back to searching by Professional.
            if (KeywordType == null)
            {//如果没有传进来
                Key.KeywordType = ResumeSearchKeywordType.Professional;
            }
            else
            {
                // Casting an int to an enum does not check that the value is defined, so any
                // number is stored as is and the catch does not come into play for it.
                try
                {
                    //格式检查
                    Key.KeywordType = (ResumeSearchKeywordType)KeywordType.Value;
                }
                catch (Exception) { }
            }
            // Age holds an AgeType row id, not an age in years; List4Show looks up the range from
            // that id.
            Key.Age = UrlParam.GetCanNullParam_Int("age", CurContext.Request, CurContext.Server);
            Key.NowCity = UrlParam.GetCanNullParam_Int("nowcity", CurContext.Request, CurContext.Server);
            // Sex is read as a nullable bool; List4Show maps true to "男" and false to "女".
            Key.Sex = UrlParam.GetCanNullParam_Bool("sex", CurContext.Request);
            // The city parameter is expanded by ParentIDtoChildID with "fromtree"; the result is
            // kept as a comma-separated string and split later in List4Show.
            Key.ExpectCity = BLL.Settings.publicClass.ParentIDtoChildID(UrlParam.GetCanNullParam_String("city", CurContext.Request, CurContext.Server), "fromtree");
            Key.Experience = UrlParam.GetCanNullParam_Int("exp", CurContext.Request, CurContext.Server);
            Key.Education = UrlParam.GetCanNullParam_Int("edu", CurContext.Request, CurContext.Server);
            Key.Salary = UrlParam.GetCanNullParam_Int("salary", CurContext.Request, CurContext.Server);
            Key.Trade = UrlParam.GetCanNullParam_Int("trade", CurContext.Request, CurContext.Server);
            // A missing pdate leaves PublishDate unset, so no date window is applied.
            int? publishDate = UrlParam.GetCanNullParam_Int("pdate", CurContext.Request, CurContext.Server);
            if (publishDate != null)
            {
                //格式检查
                Key.PublishDate = (PublishDateType)publishDate.Value;
            }
            // A missing order falls back to LatestAddedDesc; a present value is cast without range
            // checking, and List4Show's default branch handles unknown values.
            int? order = UrlParam.GetCanNullParam_Int("order", CurContext.Request, CurContext.Server);
            if (order != null)
            {
                //格式检查
                Key.OrderBy = (ResumeSearchOrderBy)order.Value;
            }
            else
            {
                // LatestAddedDesc sorts by r.id desc and then LatestUpdate desc in List4Show.
                Key.OrderBy = ResumeSearchOrderBy.LatestAddedDesc;
            }

            return Key;
        }

        /// <summary>
        /// 返回封装好的人才简历集合
        /// </summary>
        /// <param name="Key">搜索条件，以及页面传递过来的筛选参数</param>
        /// <param name="Page">当前第几页</param>
        /// <param name="PageSize">每页多少条数据</param>
        /// <param name="RecordCount">总共多少条记录</param>
        /// <param name="PageCount">总共多少页</param>
        /// <returns></returns>
        public static System.Collections.Generic.List<ResumeList4PersonSelf> List4PersonSelf(ResumeSearchKey Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            // This text is inserted as the SELECT list by List4Show. Each alias must match the
            // column name read in the mapping loop below. The "--" parts are SQL line comments,
            // which the "\r\n" at the end of each piece closes. Without those line breaks the rest
            // of the field list would be commented out. Age is '' for a null Birthday, otherwise
            // DATEDIFF(yy), which counts year boundaries crossed: someone born late in one year
            // and queried early the next counts as 1.
            string sqlAllFields =
            " \r\n" +
            " r.ID as ResumeID,\r\n" +
            " r.JobType as JobTypeID,\r\n" +
            " isnull(p.Sex,'') as Sex,\r\n" +
            " p.RealName,\r\n" +
            " case\r\n" +
            " 	when p.Birthday is null then ''\r\n" +
            " 	else DATEDIFF(yy,p.Birthday,getdate())\r\n" +
            " end as Age,\r\n" +
            " r.PName,\r\n" +
            " p.Professional,\r\n" +
            " r.Jobtype as 	JobtypeID,--工作性质：全职，兼职，实习等 enum类型\r\n" +
            " r.WorkCityID ,\r\n" +
            " r.JobID as JobTreeID,--工作类型 关联自JobTree表\r\n" +
            " r.SalaryTypeID,--期望薪水 关联自SalaryType表\r\n" +
            " isnull(st.name,'') as SalaryTypeName,\r\n" +
            " isnull(p.Professional,'') as Professional,--所学专业\r\n" +
            " p.EducationTypeID,--学历 关联自表 EducationType\r\n" +
            " isnull(et.name,'') as EducationTypeName ,\r\n" +
            " p.WorkYears as ExperienceID, --工作经验 关联表ExperienceType\r\n" +
            " isnull(ex.name,'') as ExperienceName ,\r\n" +
            " r.TradeID, --工作经验 关联表TradeTree ,\r\n" +
            " r.[Status],\r\n" +
            " r.AddTime,\r\n" +
            " r.DefaultResume,\r\n" +
            " r.LatestUpdate ";

            // Unlike the Mini/Rich/All methods, IsStop is not forced here, so stopped resumes are
            // included unless the caller set Key.IsStop.
            System.Data.DataTable dtMain = List4Show(Key, Page, PageSize, sqlAllFields, ref RecordCount, ref PageCount);

            //将搜索结果进行格式转换，并放到一个集合容器里
            System.Collections.Generic.List<ResumeList4PersonSelf> resultList = new System.Collections.Generic.List<ResumeList4PersonSelf>();
            // Each row becomes a model; a DBNull in any Convert.ToInt32/ToDateTime/ToBoolean
            // column (e.g. a null EducationTypeID) throws and ends the whole listing.
            foreach (System.Data.DataRow c in dtMain.Rows)
            {
                // Status is converted into the ResumeStatus enum here, while the Rich and All
                // models keep it as text.
                resultList.Add(new ResumeList4PersonSelf()
                {

                    Professional = c["Professional"].ToString(),
                    JobType = EnumHelper.GetEnumDescription((JobType)Convert.ToInt32(c["JobTypeID"])),
                    EducationTypeID = Convert.ToInt32(c["EducationTypeID"]),
                    ExperienceID = Convert.ToInt32(c["ExperienceID"]),
                    EducationTypeName = c["EducationTypeName"].ToString(),
                    ExperienceName = c["ExperienceName"].ToString(),
                    JobTreeID = c["JobTreeID"].ToString(),
                    Age = c["Age"].ToString(),
                    PName = c["PName"].ToString(),
                    RealName = c["RealName"].ToString(),
                    SalaryTypeID = Convert.ToInt32(c["SalaryTypeID"]),
                    SalaryTypeName = c["SalaryTypeName"].ToString(),
                    Sex = c["Sex"].ToString(),
                    Status = (ResumeStatus)Convert.ToInt32(c["Status"]),
                    WorkCityID = c["WorkCityID"].ToString(),
                    AddTime = Convert.ToDateTime(c["AddTime"]),
                    LatestUpdate = Convert.ToDateTime(c["LatestUpdate"]),
                    ResumeID = Convert.ToInt32(c["ResumeID"]),
                    DefaultResume = Convert.ToBoolean(c["DefaultResume"]),
                    JobTypeID = Convert.ToInt32(c["JobTypeID"]),
                    TradeID = c["TradeID"].ToString()
                });
            }

            return resultList;
        }


        /// <summary>
        /// count is an int, so string.Format can only put a number after "top". The WHERE on
        /// w.isStop=0 also drops rows where the left join to WillJob found nothing, because a null
        /// isStop doesn't equal 0. Newest resume IDs come first, and a null nengli is shown as a
        /// fixed placeholder text.
        /// </summary>
        public static DataTable defaultWilljob(int count)
        {
            return DAL.Basic.DbHelper.ExecuteTable(string.Format(@"select top {0} w.id as ResumeID, [Sex] 
                ,case
 	                when Birthday is null then ''
 	                else DATEDIFF(yy,Birthday,getdate())
                 end as Age,t1.Professional,Picture
                ,isnull(nengli,'暂无能力说明') as nengli ,t2.id, w.id
                from [Person_Basemeans] t1 left join person_login t2 on (t1.pname=t2.[username]) left join [WillJob] w on t1.pname=w.pname where w.isStop=0 order by w.id desc,w.LatestUpdate desc", count));
        }

        /// <summary>
        /// 返回封装好的人才简历集合 新简历
        /// </summary>
        /// <param name="Key">搜索条件，以及页面传递过来的筛选参数</param>
        /// <param name="PopNum">返回结果集合的量级</param>
        /// <returns></returns>
        public static System.Collections.Generic.List<ResumeListItemMini> List4Show_Mini(ResumeSearchKey Key, int PopNum)
        {
            // Only running resumes are listed; the paged overload below sets this too.
            Key.IsStop = false;

            // Fetches page 1 with PopNum rows; the totals written into these locals are discarded.
            int PageCount = 0, RecordCount = 0;
            // Calls the paged overload below, which repeats the IsStop setting.
            return List4Show_Mini(Key, 1, PopNum, ref RecordCount, ref PageCount);
        }

        public static System.Collections.Generic.List<ResumeListItemMini> List4Show_Mini(ResumeSearchKey Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            // Set again here because this overload can be called directly, and it changes the
            // caller's Key.
            Key.IsStop = false;
            // The lightest field list: no salary or status columns. NowCityName comes from the
            // unqualified xianjudi column, and Picture and School are made non-null with isnull so
            // the mapping's ToString never sees DBNull.
            string sqlAllFields =
            " \r\n" +
            " r.ID as ResumeID,\r\n" +
            " isnull(p.Sex,'') as Sex,\r\n" +
            " p.RealName,\r\n" +
            " isnull(p.School,'') as School,\r\n" +
            " isnull(p.Picture,'') as Picture,\r\n" +
            " case\r\n" +
            " 	when p.Birthday is null then ''\r\n" +
            " 	else DATEDIFF(yy,p.Birthday,getdate())\r\n" +
            " end as Age,\r\n" +
            " r.PName,\r\n" +
            " r.Jobtype as 	JobTypeID	,--工作性质：全职，兼职，实习等 enum类型\r\n" +
            " isnull(xianjudi,'') as NowCityName,\r\n" +
            " r.WorkCityID ,\r\n" +
            " r.JobID as JobTreeID,--工作类型 关联自JobTree表\r\n" +
            " isnull(p.Professional,'') as Professional,--所学专业\r\n" +
            " p.EducationTypeID,--学历 关联自表 EducationType\r\n" +
            " isnull(et.name,'') as EducationTypeName ,\r\n" +
            " p.WorkYears as ExperienceID, --工作经验 关联表ExperienceType\r\n" +
            " isnull(ex.name,'') as ExperienceName ,\r\n" +
            " r.TradeID, --工作经验 关联表TradeTree ,\r\n" +
            " r.AddTime,\r\n" +
            " r.LatestUpdate ";

            // Same search path as the other listings; only the SELECT list differs.
            System.Data.DataTable dtMain = List4Show(Key, Page, PageSize, sqlAllFields, ref RecordCount, ref PageCount);

            //将搜索结果进行格式转换，并放到一个集合容器里
            System.Collections.Generic.List<ResumeListItemMini> resultList = new System.Collections.Generic.List<ResumeListItemMini>();
            // Conversions follow the aliases above: JobTreeID and WorkCityID stay strings here,
            // since they may hold comma-separated lists.
            foreach (System.Data.DataRow c in dtMain.Rows)
            {
                resultList.Add(new ResumeListItemMini()
                {
                    Professional = c["Professional"].ToString(),
                    JobType = EnumHelper.GetEnumDescription((JobType)Convert.ToInt32(c["JobTypeID"])),
                    EducationTypeID = Convert.ToInt32(c["EducationTypeID"]),
                    ExperienceID = Convert.ToInt32(c["ExperienceID"]),
                    EducationTypeName = c["EducationTypeName"].ToString(),
                    ExperienceName = c["ExperienceName"].ToString(),
                    JobTreeID = c["JobTreeID"].ToString(),
                    Age = c["Age"].ToString(),
                    Picture = c["Picture"].ToString(),
                    PName = c["PName"].ToString(),
                    RealName = c["RealName"].ToString(),
                    Sex = c["Sex"].ToString(),
                    WorkCityID = c["WorkCityID"].ToString(),
                    AddTime = Convert.ToDateTime(c["AddTime"]),
                    LatestUpdate = Convert.ToDateTime(c["LatestUpdate"]),
                    ResumeID = Convert.ToInt32(c["ResumeID"]),
                    School = c["School"].ToString()
                });
            }

            return resultList;
        }

        /// <summary>
        /// 返回封装好的人才简历集合
        /// </summary>
        /// <param name="Key">搜索条件，以及页面传递过来的筛选参数</param>
        /// <param name="PopNum">返回结果集合的量级</param>
        /// <returns></returns>
        public static System.Collections.Generic.List<ResumeListItemRich> List4Show_Rich(ResumeSearchKey Key, int PopNum)
        {
            // Stopped resumes are excluded; a quick way to get the top PopNum matches.
            Key.IsStop = false;

            int PageCount = 0, RecordCount = 0;
            // Page 1 of size PopNum; the counts are not returned to the caller.
            return List4Show_Rich(Key, 1, PopNum, ref RecordCount, ref PageCount);
        }

        public static System.Collections.Generic.List<ResumeListItemRich> List4Show_Rich(ResumeSearchKey Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            // Forced again here so calls that skip the short overload also exclude stopped
            // resumes.
            Key.IsStop = false;

            // Adds salary name, status and DefaultResume to the Mini field list; the leading space
            // in each piece keeps it apart from the previous token.
            string sqlAllFields =
            " \r\n" +
            " r.ID as ResumeID,\r\n" +
            " isnull(p.Sex,'') as Sex,\r\n" +
            " p.RealName,\r\n" +
            " isnull(p.School,'') as School,\r\n" +
            " isnull(p.Picture,'') as Picture,\r\n" +
            " case\r\n" +
            " 	when p.Birthday is null then ''\r\n" +
            " 	else DATEDIFF(yy,p.Birthday,getdate())\r\n" +
            " end as Age,\r\n" +
            " r.PName,\r\n" +
            " isnull(p.Professional,'') as Professional,\r\n" +
            " r.Jobtype as 	JobTypeID	,--工作性质：全职，兼职，实习等 enum类型\r\n" +
            " isnull(xianjudi,'') as NowCityName,\r\n" +
            " r.WorkCityID ,\r\n" +
            " r.JobID as JobTreeID,--工作类型 关联自JobTree表\r\n" +
            " r.SalaryTypeID,--期望薪水 关联自SalaryType表\r\n" +
            " isnull(st.name,'') as SalaryTypeName,\r\n" +
            " p.EducationTypeID,--学历 关联自表 EducationType\r\n" +
            " isnull(et.name,'') as EducationTypeName ,\r\n" +
            " p.WorkYears as ExperienceID, --工作经验 关联表ExperienceType\r\n" +
            " isnull(ex.name,'') as ExperienceName ,\r\n" +
            " r.TradeID, --工作经验 关联表TradeTree ,\r\n" +
            " r.[Status],\r\n" +
            " r.AddTime,\r\n" +
            " r.LatestUpdate,r.DefaultResume ";

            //期望职位描述
            if (Key.ShowDescription)
            {
                // Adds the first 200 characters of Jobelcet, cast to nvarchar(200), under the
                // alias Description.
                sqlAllFields += ",cast(r.Jobelcet as nvarchar(200)) as Description";
            }

            // The paging totals come back through RecordCount and PageCount.
            System.Data.DataTable dtMain = List4Show(Key, Page, PageSize, sqlAllFields, ref RecordCount, ref PageCount);

            //将搜索结果进行格式转换，并放到一个集合容器里
            System.Collections.Generic.List<ResumeListItemRich> resultList = new System.Collections.Generic.List<ResumeListItemRich>();
            // Unlike the Mini list, JobTreeID, WorkCityID and TradeID are converted to int here,
            // and Status is kept as its text.
            foreach (System.Data.DataRow c in dtMain.Rows)
            {
                // The conversions inside this initializer throw on DBNull or non-numeric values,
                // and an exception stops the whole list.
                resultList.Add(new ResumeListItemRich()
                {
                    Professional = c["Professional"].ToString(),
                    Jobtype = EnumHelper.GetEnumDescription((JobType)Convert.ToInt32(c["JobTypeID"])),
                    EducationTypeID = Convert.ToInt32(c["EducationTypeID"]),
                    ExperienceID = Convert.ToInt32(c["ExperienceID"]),
                    EducationTypeName = c["EducationTypeName"].ToString(),
                    ExperienceName = c["ExperienceName"].ToString(),
                    JobTreeID = Convert.ToInt32(c["JobTreeID"]),
                    JobTreeName = c["JobTreeName"].ToString(),
                    Age = c["Age"].ToString(),
                    Picture = c["Picture"].ToString(),
                    PName = c["PName"].ToString(),
                    RealName = c["RealName"].ToString(),
                    SalaryTypeID = Convert.ToInt32(c["SalaryTypeID"]),
                    SalaryTypeName = c["SalaryTypeName"].ToString(),
                    Sex = c["Sex"].ToString(),
                    Status = c["Status"].ToString(),
                    WorkCityID = Convert.ToInt32(c["WorkCityID"]),
                    WorkCityName = c["WorkCityName"].ToString(),
                    TradeID = Convert.ToInt32(c["TradeID"]),
                    TradeName = c["TradeName"].ToString(),
                    AddTime = Convert.ToDateTime(c["AddTime"]),
                    LatestUpdate = Convert.ToDateTime(c["LatestUpdate"]),
                    ResumeID = Convert.ToInt32(c["ResumeID"]),
                    DefaultResume = Convert.ToBoolean(c["DefaultResume"]),
                    School = c["School"].ToString()
                });
            }

            return resultList;
        }

        /// <summary>
        /// 返回封装好的人才简历集合
        /// </summary>
        /// <param name="Key">搜索条件，以及页面传递过来的筛选参数</param>
        /// <param name="PopNum">返回结果集合的量级</param>
        /// <returns></returns>
        public static System.Collections.Generic.List<ResumeListItemRich> List4Show_All(ResumeSearchKey Key, int PopNum)
        {
            // Same short form as List4Show_Rich, but the result includes the full JobAsk and
            // JobElcet columns.
            Key.IsStop = false;

            int PageCount = 0, RecordCount = 0;
            // Page 1 of size PopNum; RecordCount and PageCount are thrown away.
            return List4Show_All(Key, 1, PopNum, ref RecordCount, ref PageCount);
        }

        /// <summary>
        /// The Rich model filled from a wider field list.
        /// </summary>
        public static System.Collections.Generic.List<ResumeListItemRich> List4Show_All(ResumeSearchKey Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            // Forced false, so stopped resumes never appear in this listing.
            Key.IsStop = false;

            // Same as the Rich field list plus JobAsk and JobElcet in full, not truncated.
            string sqlAllFields =
            " \r\n" +
            " r.ID as ResumeID,\r\n" +
            " isnull(p.Sex,'') as Sex,\r\n" +
            " p.RealName,\r\n" +
            " isnull(p.School,'') as School,\r\n" +
            " isnull(p.Picture,'') as Picture,\r\n" +
            " case\r\n" +
            " 	when p.Birthday is null then ''\r\n" +
            " 	else DATEDIFF(yy,p.Birthday,getdate())\r\n" +
            " end as Age,\r\n" +
            " r.PName,\r\n" +
            " isnull(p.Professional,'') as Professional,\r\n" +
            " r.Jobtype as 	JobTypeID,--工作性质：全职，兼职，实习等 enum类型\r\n" +
            " isnull(xianjudi,'') as NowCityName,\r\n" +
            " r.WorkCityID ,\r\n" +
            " r.JobID as JobTreeID,--工作类型 关联自JobTree表\r\n" +
            " r.SalaryTypeID,--期望薪水 关联自SalaryType表\r\n" +
            " isnull(st.name,'') as SalaryTypeName,\r\n" +
            " p.EducationTypeID,--学历 关联自表 EducationType\r\n" +
            " isnull(et.name,'') as EducationTypeName ,\r\n" +
            " p.WorkYears as ExperienceID, --工作经验 关联表ExperienceType\r\n" +
            " isnull(ex.name,'') as ExperienceName ,\r\n" +
            " r.TradeID, --工作经验 关联表TradeTree ,\r\n" +
            " r.[Status],\r\n" +
            " r.AddTime,\r\n" +
            " r.LatestUpdate,\r\n" +
            " r.JobAsk, \r\n" +
            " r.JobElcet, \r\n" +
            " r.DefaultResume ";

            //期望职位描述
            if (Key.ShowDescription)
            {
                // The optional Description alias is the same 200-character cut of Jobelcet as in
                // List4Show_Rich.
                sqlAllFields += ",cast(r.Jobelcet as nvarchar(200)) as Description";
            }

            // Same shared query builder and paging call as the other listings.
            System.Data.DataTable dtMain = List4Show(Key, Page, PageSize, sqlAllFields, ref RecordCount, ref PageCount);

            //将搜索结果进行格式转换，并放到一个集合容器里
            System.Collections.Generic.List<ResumeListItemRich> resultList = new System.Collections.Generic.List<ResumeListItemRich>();
            // Same mapping as the Rich list, with JobAsk and JobElcet added as text.
            foreach (System.Data.DataRow c in dtMain.Rows)
            {
                // The two extra text fields are read with ToString, so DBNull values become empty
                // strings.
                resultList.Add(new ResumeListItemRich()
                {
                    Professional = c["Professional"].ToString(),
                    Jobtype = EnumHelper.GetEnumDescription((JobType)Convert.ToInt32(c["JobTypeID"])),
                    EducationTypeID = Convert.ToInt32(c["EducationTypeID"]),
                    ExperienceID = Convert.ToInt32(c["ExperienceID"]),
                    EducationTypeName = c["EducationTypeName"].ToString(),
                    ExperienceName = c["ExperienceName"].ToString(),
                    JobTreeID = Convert.ToInt32(c["JobTreeID"]),
                    JobTreeName = c["JobTreeName"].ToString(),
                    Age = c["Age"].ToString(),
                    Picture = c["Picture"].ToString(),
                    PName = c["PName"].ToString(),
                    RealName = c["RealName"].ToString(),
                    SalaryTypeID = Convert.ToInt32(c["SalaryTypeID"]),
                    SalaryTypeName = c["SalaryTypeName"].ToString(),
                    Sex = c["Sex"].ToString(),
                    Status = c["Status"].ToString(),
                    WorkCityID = Convert.ToInt32(c["WorkCityID"]),
                    WorkCityName = c["WorkCityName"].ToString(),
                    TradeID = Convert.ToInt32(c["TradeID"]),
                    TradeName = c["TradeName"].ToString(),
                    AddTime = Convert.ToDateTime(c["AddTime"]),
                    LatestUpdate = Convert.ToDateTime(c["LatestUpdate"]),
                    ResumeID = Convert.ToInt32(c["ResumeID"]),
                    DefaultResume = Convert.ToBoolean(c["DefaultResume"]),
                    School = c["School"].ToString(),
                    JobAsk = c["JobAsk"].ToString(),
                    JobElcet = c["JobElcet"].ToString()
                });
            }

            // The list is empty when no rows match; it is never null.
            return resultList;
        }
        #endregion

        #region 以下是私有方法：获取人才简历集合


        /// <summary>
        /// 依据搜索条件，返回结果。原来旧的方法为内部使用
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Page"></param>
        /// <param name="PageSize"></param>
        /// <param name="sqlAllFields"></param>
        /// <param name="RecordCount"></param>
        /// <param name="PageCount"></param>
        /// <returns></returns>
        private static DataTable List4Show(ResumeSearchKey Key, int Page, int PageSize, string sqlAllFields, ref int RecordCount, ref int PageCount)
        {
            //联合个人基础表、简历表 和其他辅助表的sql连接语句
            string sqlAllTables =
                " Person_Basemeans p " +
                " inner join WillJob r on p.pname=r.pname " +
                " left join SalaryType st on st.id=r.SalaryTypeID " +
                " left join EducationType et on et.id=p.EducationTypeID " +
                " left join ExperienceType ex on ex.id=p.WorkYears ";

            //基础条件
            string sqlCondition = "  ";

            //如果有搜索条件，则加入
            string sqlOrderBy = "";

            //简历ID
            if (Key.ResumeID != null)
            {
                // ResumeID is an int, so only digits are added to the SQL. Every fragment starts
                // with " and ", and the condition string is passed to MyExecutePage as a chain of
                // AND clauses after the leading spaces.
                sqlCondition += " and r.id=" + Key.ResumeID.Value + " ";
            }

            //简历归属
            if (!string.IsNullOrEmpty(Key.Pname))
            {
                // Single quotes are doubled before quoting, e.g. O'Neil becomes 'O''Neil'.
                sqlCondition += " and r.pname='" + Key.Pname.Replace("'", "''") + "' ";
            }

            //应聘状态 bool?
            if (Key.IsStop != null)
            {
                // The nullable bool becomes 1 or 0; null leaves the flag unfiltered.
                sqlCondition += " and r.IsStop=" + (Key.IsStop.Value ? 1 : 0) + " ";
            }

            //所求职位
            if (Key.JobTrees != null && Key.JobTrees.Count > 0)
            {
                // Builds one LIKE per job id, joined with OR.
                string jobClause = "";
                // The ids come from JobTreesString, not straight from the JobTrees list.
                string[] jobIds = Key.JobTreesString.Split(",".ToCharArray());
                foreach (var jobId in jobIds)
                {
                    // Commas are added around both the stored list and the id, so id 3 matches
                    // ",3," inside ",13,3," but not the ",13," entry.
                    jobClause += " or ','+r.jobid+',' like '%," + jobId + ",%' ";
                }
                // Substring(3) strips the leading " or". For ids 3 and 5 the result is "and (
                // ','+r.jobid+',' like '%,3,%'  or ','+r.jobid+',' like '%,5,%'  )".
                sqlCondition += " and (" + jobClause.Substring(3) + " )";//过滤OR
            }

            if (!string.IsNullOrEmpty(Key.Keyword))
            {
                // The formatted keyword is written back into Key, so the caller's Key holds the
                // filtered text afterwards.
                Key.Keyword = StrEncode.FormatStr(Key.Keyword);
                // Both branches add the same Professional LIKE; the keyword type doesn't change
                // the filter in the code shown.
                switch (Key.KeywordType)
                {
                    case ResumeSearchKeywordType.Professional:
                        sqlCondition += " and p.Professional like '%" + Key.Keyword + "%'";
                        break;
                    default:
                        sqlCondition += " and p.Professional like '%" + Key.Keyword + "%' ";
                        break;
                }
            }

            //年龄范围
            if (Key.Age != null)
            {
                // Key.Age is an AgeType id; both bounds come from that row and are inclusive. A
                // null Birthday makes DATEDIFF null, so such people drop out whenever an age
                // filter is set.
                sqlCondition += " and DATEDIFF(yy,p.Birthday,getdate())>=(select top 1 LowAge from AgeType where id=" + Key.Age.Value + ")"
                + " and DATEDIFF(yy,p.Birthday,getdate())<=(select top 1 HighAge from AgeType where id=" + Key.Age.Value + ") ";
            }

            //期望城市，支持多选
            if (Key.ExpectCity != null)
            {
                // Same comma-wrapped LIKE pattern as the job filter, applied to WorkCityID.
                string cityClause = "";
                string[] expectCities = Key.ExpectCity.Split(",".ToCharArray());
                foreach (var expectCity in expectCities)
                {
                    // Each city id has its quotes doubled because ExpectCity is a string built
                    // from the request.
                    cityClause += " or ','+WorkCityID+',' like '%," + expectCity.Replace("'", "''") + ",%' ";
                }
                // Strips the first " or" the same way as the job clause.
                sqlCondition += " and (" + cityClause.Substring(3) + " )";//过滤OR
            }

            //性别控制
            if (Key.Sex != null)
            {
                // true maps to "男" and false to "女".
                sqlCondition += " and p.Sex='" + (Key.Sex.Value ? "男" : "女") + "' ";
            }

            //性别控制
            if (Key.Sex != null)
            {
                sqlCondition += " and p.Sex='" + (Key.Sex.Value ? "男" : "女") + "' ";
            }

            //工作经验
            if (Key.Experience != null)
            {
                // Experience holds an ExperienceType id compared with WorkYears.
                sqlCondition += " and p.WorkYears=" + Key.Experience.Value + " ";
            }

            //学历
            if (Key.Education != null)
            {
                // Exact match on the education type id.
                sqlCondition += " and p.EducationTypeID=" + Key.Education.Value + " ";
            }

            //期望薪水
            if (Key.Salary != null)
            {
                // Exact match on the expected salary type id.
                sqlCondition += " and r.SalaryTypeID=" + Key.Salary.Value + " ";
            }

            //工作类型
            if (Key.JobTypes != null)
            {
                // One type uses "=", several use IN with JobTypesString, and an empty list adds
                // nothing.
                if (Key.JobTypes.Count == 1)
                {
                    sqlCondition += " and r.Jobtype=" + Key.JobTypes[0] + " ";
                }
                else if (Key.JobTypes.Count > 0)
                {
                    sqlCondition += " and r.Jobtype in (" + Key.JobTypesString + ") ";
                }
            }

            //发布日期范围
            if (Key.PublishDate != null)
            {
                // The day windows use datediff(day), which counts midnight boundaries: "< 1" means
                // the same calendar day, and "< 7" allows up to 6 boundaries back. The month
                // windows compare the full timestamp with dateadd(mm) and use strict ">". An
                // unmatched value adds no filter.
                switch ((PublishDateType)Key.PublishDate.Value)
                {
                    case PublishDateType.LastOneDay:
                        sqlCondition += " and datediff(day, r.LatestUpdate, getdate()) < 1";
                        break;
                    case PublishDateType.LastThreeDay:
                        sqlCondition += " and datediff(day, r.LatestUpdate, getdate()) < 3";
                        break;
                    case PublishDateType.LastOneWeek:
                        sqlCondition += " and datediff(day, r.LatestUpdate, getdate()) < 7";
                        break;
                    case PublishDateType.LastTwoWeek:
                        sqlCondition += " and datediff(day, r.LatestUpdate, getdate()) < 14";
                        break;
                    case PublishDateType.LastOneMonth:
                        sqlCondition += " and r.LatestUpdate > dateadd(mm, -1, getdate())";
                        break;
                    case PublishDateType.LastThreeMonth:
                        sqlCondition += " and r.LatestUpdate > dateadd(mm, -3, getdate())";
                        break;
                    case PublishDateType.LastHalfYear:
                        sqlCondition += " and r.LatestUpdate > dateadd(mm, -6, getdate())";
                        break;
                    case PublishDateType.LastOneYear:
                        sqlCondition += " and r.LatestUpdate > dateadd(mm, -12, getdate())";
                        break;
                    default:
                        break;
                }
            }

            //类型控制
            switch (Key.ListType)
            {
                // ListType may add extra conditions here and also sets sqlOrderBy, but the OrderBy
                // switch below assigns sqlOrderBy in every branch. In the end only these
                // conditions take effect.
                case ResumeListType.PersonSelf:
                    //个人中心，按照简历状态排序
                    sqlOrderBy = " p.status desc, r.status desc, r.id desc ";
                    break;
                case ResumeListType.CompanySearch:
                    //最新更新、不一定是推荐的
                    sqlOrderBy = " r.LatestUpdate desc ";
                    break;
                case ResumeListType.CompanySearchHasHead:
                    //状态2：审核通过
                    sqlCondition += " and r.DefaultResume=1 and p.[status]='2' and p.Picture is not null and p.Picture!='' and p.Picture!='nohead.jpg'";
                    sqlOrderBy = " r.id desc ";
                    break;
                case ResumeListType.SearchPartTime:
                    //工作性质2：兼职
                    sqlCondition += " and r.Jobtype=2";
                    sqlOrderBy = " r.id desc ";
                    break;
                case ResumeListType.SearchFullTime:
                    //搜索全职，就是人才已经通过了审核的、非兼职、期望简历不是屏蔽状态的
                    sqlCondition += " and r.[status]='2' and r.Jobtype<>2 ";
                    sqlOrderBy = " r.id desc ";
                    break;
                case ResumeListType.Default:
                    //搜索默认简历
                    //默认是全职，就是人才已经通过了审核的、非兼职、期望简历默认简历是非屏蔽状态的
                    sqlCondition += " and r.DefaultResume=1 and p.[status]='2' ";
                    sqlOrderBy = " r.id desc ";
                    break;
                default:
                    sqlOrderBy = " r.id desc ";
                    break;
            }

            //排序控制
            switch (Key.OrderBy)
            {
                // Each branch, including default, sets sqlOrderBy, so this switch alone decides
                // the order; an undefined OrderBy value falls to r.id desc.
                case ResumeSearchOrderBy.AgeDesc:
                    // People with a null Birthday get a null sort value; SQL Server puts nulls
                    // first in ascending order, so here they come last.
                    sqlOrderBy = " DATEDIFF(yy,p.Birthday,getdate()) desc ";
                    break;
                case ResumeSearchOrderBy.LatestEducationDesc:
                    // Sorts by the EducationType row id, so the order follows that table's ids;
                    // LatestUpdate breaks ties.
                    sqlOrderBy = " et.id desc,r.LatestUpdate desc ";
                    break;
                case ResumeSearchOrderBy.WorkExperienceDesc:
                    sqlOrderBy = " ex.id desc,r.LatestUpdate desc ";
                    break;
                case ResumeSearchOrderBy.LatestAddedDesc:
                    sqlOrderBy = " r.id desc,r.LatestUpdate desc ";
                    break;
                case ResumeSearchOrderBy.PublishDateDesc:
                    sqlOrderBy = " r.LatestUpdate desc ";
                    break;
                default:
                    sqlOrderBy = " r.id desc ";
                    break;
            }

            // "r.id" is passed as the key column for paging. The totals are returned through the
            // out parameters and written back to the caller's ref variables.
            return BrivaNor.DAL.Basic.DB.MyExecutePage(sqlAllFields, sqlAllTables, sqlCondition, "r.id", sqlOrderBy, Page, PageSize, out RecordCount, out PageCount);
        }


        #endregion

    }
}
