/*
 * Business-layer operations for job postings: a quota check, adding and updating posts, status
 * changes for a company's own posts, and several search listings built as SQL text. The public
 * listing path starts with AutoFillPostSearchKey, which turns the current request's query string
 * into a PostSearchKey. List4Show_Mini and List4Show_Rich each choose a column list and pass it,
 * with the key, to List4Show. List4Show builds joins, a WHERE clause and an ORDER BY, then pages
 * the results through DB.MyExecutePage before the rows are mapped to model objects.
 * List4MapDataTable and List4ShowWithCompany apply the same filter rules against their own join
 * aliases and run one unpaged query through DbHelper.ExecuteTable. Most writes and lookups
 * delegate to the DAL post class, with string inputs passed through StrEncode.FormatStr and
 * comma-separated id strings reduced to integers by SafeIdList.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using BrivaNor.DAL;
using BrivaNor.DAL.Basic;
using BrivaNor.Model.Company.Post;
using BrivaNor.Model.Company.Post.Model;
using BrivaNor.Model.Company.Post.Enums;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.CommonFunction.Data;

namespace BrivaNor.BLL.Company
{
    public partial class Posts
    {
        /// <summary>
        /// Returns false and fills message when the company has already reached its posting quota;
        /// otherwise returns true and leaves message untouched. Example: Published 5 and MaxPostNum
        /// 5 gives 5 &gt;= 5, so the result is false. Published 4 with the same limit gives true.
        /// </summary>
        public static bool CanAddPost(string CompanyPname, ref string message)
        {
            // The name is formatted the same way Add and Get format it, so the DAL query looks up
            // the same stored form.
            CompanyPname = StrEncode.FormatStr(CompanyPname);

            // Only the first row is read. If the DAL query returns no rows, indexing Rows[0]
            // throws instead of returning a result.
            DataTable dt = BrivaNor.DAL.Company.Post.CanAddPost(CompanyPname);
            int PostNumNow = Convert.ToInt32(dt.Rows[0]["Published"]);
            int CanPublish = Convert.ToInt32(dt.Rows[0]["MaxPostNum"]);
            if (PostNumNow >= CanPublish)
            {
                // The message embeds the MaxPostNum value, so the user sees the company's actual
                // limit rather than a fixed number.
                message = "您最多能发布" + CanPublish.ToString() + "个职位，您发布的职位数量已经达到上限！可以在后台升级您的服务类型发布更多职位。";
                return false;
            }
            return true;
        }

        #region ========Add Update======
        /// <summary>
        /// 添加职位
        /// </summary>
        public static void Add(string CompanyPname,
	    string Address, int AgeMax, int AgeMin, string Email, string Huji, string Mobile, string Other, string Person, int PersonNum, string PostName, string Professional, string LanguageLevel, string Sex, string Bumen, int JobType, int Edu, int WorkExperience, int Language, int Salary, int PoliticalLandscape, int WorkCity, int JobTree, ref int PostID)
        {
            // Every string argument goes through StrEncode.FormatStr, while the integer codes pass
            // through unchanged. Add does not check the quota itself, so call CanAddPost first
            // when the limit must hold.
            CompanyPname = StrEncode.FormatStr(CompanyPname);
            Address = StrEncode.FormatStr(Address);
            Email = StrEncode.FormatStr(Email);
            Huji = StrEncode.FormatStr(Huji);
            Mobile = StrEncode.FormatStr(Mobile);
            Other = StrEncode.FormatStr(Other);
            Person = StrEncode.FormatStr(Person);
            PostName = StrEncode.FormatStr(PostName);
            Professional = StrEncode.FormatStr(Professional);
            LanguageLevel = StrEncode.FormatStr(LanguageLevel);
            Sex = StrEncode.FormatStr(Sex);
            Bumen = StrEncode.FormatStr(Bumen);

            // PostID is passed by reference straight into the DAL call, so any value that call
            // assigns reaches this method's caller.
            BrivaNor.DAL.Company.Post.Add(CompanyPname, Address, AgeMax, AgeMin, Email, Huji, Mobile, Other, Person, PersonNum, PostName, Professional, LanguageLevel, Sex, Bumen, JobType, Edu, WorkExperience, Language, Salary, PoliticalLandscape, WorkCity, JobTree, ref PostID);
	}

        /// <summary>
        /// 更新职位
        /// </summary>
        public static void Update(int ID, string Address, int AgeMax, int AgeMin, string Email, string Huji, string Mobile, string Other, string Person, int PersonNum, string PostName, string Professional, string LanguageLevel, string Sex, string Bumen, int JobType, int Edu, int WorkExperience, int Language, int Salary, int PoliticalLandscape, int WorkCity, int JobTree)
        {
            // Formats the same fields as Add, except there is no company name. The row is
            // identified by ID alone, so nothing here checks which company owns it.
            Address = StrEncode.FormatStr(Address);
            Email = StrEncode.FormatStr(Email);
            Huji = StrEncode.FormatStr(Huji);
            Mobile = StrEncode.FormatStr(Mobile);
            Other = StrEncode.FormatStr(Other);
            Person = StrEncode.FormatStr(Person);
            PostName = StrEncode.FormatStr(PostName);
            Professional = StrEncode.FormatStr(Professional);
            LanguageLevel = StrEncode.FormatStr(LanguageLevel);
            Sex = StrEncode.FormatStr(Sex);
            Bumen = StrEncode.FormatStr(Bumen);

            BrivaNor.DAL.Company.Post.Update(ID, Address, AgeMax, AgeMin, Email, Huji, Mobile, Other, Person, PersonNum, PostName, Professional, LanguageLevel, Sex, Bumen, JobType, Edu, WorkExperience, Language, Salary, PoliticalLandscape, WorkCity, JobTree);
        }
        #endregion

        #region ========Get List==========
        /// <summary>
        /// Reads HttpContext.Current, so this only works while a web request is being handled.
        /// JobTree always ends up as a list, possibly empty. JobType stays null unless a jobtype
        /// parameter is present. The list builders check both for null and for Count &gt; 0, so
        /// either state is handled.
        /// </summary>
        public static PostSearchKey AutoFillPostSearchKey()
        {
            PostSearchKey Key = new PostSearchKey();
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            Key.JobTree = new List<int>();
            if (!string.IsNullOrEmpty(context.Request.QueryString["job"]))
            {
                // Each comma-separated token is converted on its own, and tokens that fail
                // conversion are dropped. For example, job=12,ab,15 gives [12, 15].
                foreach (string one in context.Request.QueryString["job"].ToString().Split(','))
                {
                    try
                    {
                        Key.JobTree.Add(Convert.ToInt32(one));
                    }
                    catch (Exception error)
                    {
                    }
                }
            }
            // Trade is kept as raw text here; the builders later reduce it to integers with
            // SafeIdList.
            Key.Trade = UrlParam.GetCanNullParam_String("trade", context.Request, context.Server);
            int? KeywordTypeNum = UrlParam.GetCanNullParam_Int("keytype", context.Request, context.Server);
            // When keytype is absent, the keyword searches all fields. Casting an integer to an
            // enum never fails in C#, so a number with no named member is kept as is. Such a value
            // matches no case in the keyword switch, and the keyword then adds no filter.
            if (KeywordTypeNum == null)
            {
                Key.KeywordType = PostSearchKeywordType.All;
            }
            else
            {
                try
                {
                    Key.KeywordType = (PostSearchKeywordType)KeywordTypeNum.Value;
                }
                catch (Exception error)
                {
                }
            }

            Key.Keyword = UrlParam.GetCanNullParam_String("key", context.Request, context.Server);
            Key.FromCity = UrlParam.GetCanNullParam_String("city", context.Request, context.Server);
            // Sex, exp, edu, salary, pdate, nature and companysize stay null when not supplied.
            // Each non-null value later becomes one WHERE term in the list builders.
            Key.Sex = UrlParam.GetCanNullParam_Int("sex", context.Request, context.Server);
            Key.Experience = UrlParam.GetCanNullParam_Int("exp", context.Request, context.Server);
            Key.Education = UrlParam.GetCanNullParam_Int("edu", context.Request, context.Server);
            Key.Salary = UrlParam.GetCanNullParam_Int("salary", context.Request, context.Server);
            Key.PublishDate = UrlParam.GetCanNullParam_Int("pdate", context.Request, context.Server);
            Key.NatureofCompany = UrlParam.GetCanNullParam_Int("nature", context.Request, context.Server);
            Key.CompanySize = UrlParam.GetCanNullParam_Int("companysize", context.Request, context.Server);
            int? OrderNum = UrlParam.GetCanNullParam_Int("order", context.Request, context.Server);
            // When order is absent, the default is IDDesc (highest id first). As with keytype, an
            // unnamed number is kept as is and matches no OrderBy case, which leaves the builder's
            // own default ordering in place.
            if (OrderNum == null)
            {
                Key.OrderBy = PostListOrderbyType.IDDesc;
            }
            else
            {
                try
                {
                    Key.OrderBy = (PostListOrderbyType)OrderNum.Value;
                }
                catch (Exception error)
                {
                }
            }
            // Parsed the same way as job, but the list is only created when the parameter is
            // non-empty. Without the parameter, Key.JobType stays null.
            if (!string.IsNullOrEmpty(System.Web.HttpContext.Current.Request.QueryString["jobtype"]))
            {
                string[] tempArr = System.Web.HttpContext.Current.Request.QueryString["jobtype"].Split(',');
                Key.JobType = new List<int>();
                foreach (string OneJobTypeNum in tempArr)
                {
                    try
                    {
                        // Tokens that fail conversion are skipped. For example, jobtype=1,x,3
                        // gives [1, 3].
                        Key.JobType.Add(Convert.ToInt32(OneJobTypeNum));
                    }
                    catch (Exception error)
                    {
                    }
                }
            }
            return Key;
        }

        /// <summary>
        /// Convenience overload that returns only the first page, with PopNum rows. The total
        /// record and page counts are discarded.
        /// </summary>
        public static List<PostListItemMini> List4Show_Mini(PostSearchKey Key, int PopNum)
        {
            int RecordCount = 0;
            int PageCount = 0;
            return Posts.List4Show_Mini(Key, 1, PopNum, ref RecordCount, ref PageCount);
        }

        public static List<PostListItemMini> List4Show_Mini(PostSearchKey Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            // Selects five columns under fixed aliases. The mapping below reads these aliases by
            // name, so renaming one means changing both places.
            string sqlAllFields = "a.id as PostID,a.zpzw as PostName,company.qyname as CompanyName,a.qyname as CompanyPname,a.uptime as LatestUpdate";
            DataTable dt = Posts.List4Show(Key, Page, PageSize, sqlAllFields, ref RecordCount, ref PageCount);
            List<PostListItemMini> model = new List<PostListItemMini>();
            foreach (DataRow item in dt.Rows)
            {
                // Convert.ToDateTime on LatestUpdate is not guarded against DBNull, but List4Show
                // filters out null uptime, so every row has a value here.
                model.Add(new PostListItemMini()
                {
                    CompanyName = item["CompanyName"].ToString(),
                    CompanyPname = item["CompanyPname"].ToString(),
                    PostName = item["PostName"].ToString(),
                    PostID = Convert.ToInt32(item["PostID"]),
                    LatestUpdate = Convert.ToDateTime(item["LatestUpdate"])
                });
            }
            return model;
        }

        /// <summary>
        /// Convenience overload that returns the first page of PopNum rich items; the totals are
        /// discarded.
        /// </summary>
        public static List<PostListItemRich> List4Show_Rich(PostSearchKey Key, int PopNum)
        {
            int RecordCount = 0;
            int PageCount = 0;
            return Posts.List4Show_Rich(Key, 1, PopNum, ref RecordCount, ref PageCount);
        }

        public static List<PostListItemRich> List4Show_Rich(PostSearchKey Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            // The field list ends with a comma so that exactly one Description column can be
            // appended below. FromCityName joins the province name before the city name, and
            // isnull turns a missing level into empty text. Salary falls back to a fixed literal
            // when no SalaryType row matches.
            string sqlAllFields = "a.id as PostID,"
                + "a.zpzw as PostName,"
                + "a.zpzwid as JobTreeID,"
                + "company.qyname as CompanyName,"
                + "a.qyname as CompanyPname,"
                + "isnull(city1.name,'') + isnull(city.name,'') as FromCityName,"
                + "a.addtime as AddTime,"
                + "a.uptime as UpdateTime,"
                + "company.famous Famous,"
                + "isnull(st.name,'面议') as Salary,"
                + "a.gztype as JobType,"
                + "isnull(job.name,'') as JobTreeName,"
                + "a.zpsex as Sex,"
                + "a.urgent as IsUrgent,"
                + "isnull(et.name,'') as EducationTypeName,"
                + "isnull(ex.name,'') as ExperienceName,"
                + "cast(a.zpminyear as nvarchar(50))+'-'+cast(a.zpmaxyear as nvarchar(50)) as Age,"
                + "a.uptime as LatestUpdate,"
                + "isnull(a.overtime,'') as OverTime,";

            // With ShowDescription set, the description is cast to nvarchar(180), which truncates
            // it to 180 characters. Otherwise an empty literal keeps a Description column present,
            // so the mapping below still finds it.
            if (Key.ShowDescription)
            {
                sqlAllFields += " cast(a.desp as nvarchar(180)) as Description";
            }
            else
            {
                sqlAllFields += " '' as Description";
            }

            // The same builder and paging serve both the rich and mini lists; only the select list
            // differs.
            DataTable dt = Posts.List4Show(Key, Page, PageSize, sqlAllFields, ref RecordCount, ref PageCount);
            List<PostListItemRich> model = new List<PostListItemRich>();
            foreach (DataRow item in dt.Rows)
            {
                // The stored JobType code becomes display text through the enum description.
                // IsUrgent is true only when the stored code equals UrgentJobStatus.Agree's
                // GetHashCode value. Age arrives as min-max text, so 18 and 35 become 18-35. A
                // null overtime is turned by isnull(…,'') into SQL Server's base date rather than
                // DBNull, so Convert.ToDateTime still receives a value.
                model.Add(new PostListItemRich()
                {
                    CompanyName = item["CompanyName"].ToString(),
                    CompanyPname = item["CompanyPname"].ToString(),
                    PostName = item["PostName"].ToString(),
                    PostID = Convert.ToInt32(item["PostID"]),
                    AddTime = Convert.ToDateTime(item["AddTime"]),
                    UpdateTime = Convert.ToDateTime(item["UpdateTime"]),
                    Description = item["Description"].ToString(),
                    FromCityName = item["FromCityName"].ToString(),
                    JobTreeName = item["JobTreeName"].ToString(),
                    PostTypeName = DAL.Basic.EnumHelper.GetEnumDescription((BrivaNor.Model.Dictionary.Enums.JobType)(Convert.ToInt32(item["JobType"]))),
                    Salary = item["Salary"].ToString(),
                    JobTreeID = Convert.ToInt32(item["JobTreeID"]),
                    IsUrgent = Convert.ToInt32(item["IsUrgent"]) == UrgentJobStatus.Agree.GetHashCode() ? true : false,
                    OverTime = Convert.ToDateTime(item["OverTime"]),
                    Sex = item["Sex"].ToString(),
                    EducationTypeName = item["EducationTypeName"].ToString(),
                    ExperienceName = item["ExperienceName"].ToString(),
                    Age = item["Age"].ToString()
                });
            }
            return model;
        }

        /// <summary>
        /// Shared query builder for the paged public lists. The caller supplies the select list,
        /// which may use any alias in Tables: a, city, city1, job, company, et, ex or st. The key
        /// is read but never changed. RecordCount and PageCount come back through the out
        /// parameters of DB.MyExecutePage.
        /// </summary>
        public static DataTable List4Show(PostSearchKey Key, int Page, int PageSize, string sqlAllFields, ref int RecordCount, ref int PageCount)
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            // Every lookup is a left join, so a post still appears when its city, category,
            // company or type row is missing. A filter on one of those aliases then excludes it,
            // because the joined column is null.
            string Tables = "invite_info a "
                + "left join FromTree city on a.zpfromid=city.id " //该职位所在城市
                + "left join FromTree city1 on city.pid=city1.id " //该职位所在省份
                + "left join JobTree job on a.zpzwid=job.id " //该职位分类
                + "left join Company_Basemeans company on a.qyname=company.pname " //企业公企业公开信息信息 
                + "left join EducationType et on et.id=a.EducationTypeID "
                + "left join ExperienceType ex on ex.id=a.ExperienceID "
                + "left join SalaryType st on st.id=a.SalaryTypeID ";

            // Posts with no uptime are always excluded, and every filter below is appended with a
            // leading and. The ORDER BY starts as latest update first. The list type may replace
            // it, and then the OrderBy switch may replace it again, so OrderBy wins whenever it
            // matches a case.
            string Condition = "a.uptime is not null ";
            string sqlOrderBy = "a.uptime desc  ";

            //职位分类
            if (Key.JobTree != null && Key.JobTree.Count > 0)
            {
                string JobTreeIDs = Key.JobTreeString;
                // Matching job.pid as well as job.id means that choosing a parent category also
                // returns posts in its direct child categories, one level down only.
                Condition += " and (job.id in (" + JobTreeIDs + ") or job.pid in (" + JobTreeIDs + ")) ";
            }

            //行业过滤
            if (!(string.IsNullOrEmpty(Key.Trade)))
            {
                // Trade is reduced by SafeIdList to integers. For example, '3, x,7' becomes 3,7,
                // and a value with no valid number becomes 0.
                Condition += " and company.TradeID in (" + SafeIdList(Key.Trade) + ")";
            }

            //关键词
            if (!string.IsNullOrEmpty(Key.Keyword))
            {
                // The keyword is formatted once and reused in every LIKE pattern. It is wrapped in
                // % on both sides, so it matches as a substring anywhere in the column.
                string keyword = StrEncode.FormatStr(Key.Keyword);
                switch (Key.KeywordType)
                {
                    case PostSearchKeywordType.All:
                        // The All case searches the post name, company name, company qyfrom, and
                        // both the city and province names. Unlike the map query, it does not
                        // search job.name or the company address.
                        Condition += " and ( a.zpzw like '%" + keyword + "%'"
                            + " or company.qyname like '%" + keyword + "%'"
                            + " or company.qyfrom like '%" + keyword + "%'"
                            + " or city.name like '%" + keyword + "%'"
                            + " or city1.name like '%" + keyword + "%') ";
                        break;
                    case PostSearchKeywordType.CompanyName:
                        Condition += " and company.qyname like '%" + keyword + "%' ";
                        break;
                    case PostSearchKeywordType.PostName:
                        Condition += " and a.zpzw like '%" + keyword + "%' ";
                        break;
                    case PostSearchKeywordType.PostType:
                        Condition += " and job.name like '%" + keyword + "%' ";
                        break;
                    case PostSearchKeywordType.CompanyAddress:
                        Condition += " and company.qydizhi like '%" + keyword + "%' ";
                        break;
                    case PostSearchKeywordType.WorkCity:
                        Condition += " and (city.name like '%" + keyword + "%' or city1.name like '%" + keyword + "%') ";
                        break;
                }
            }

            //职位归属城市
            if (!string.IsNullOrEmpty(Key.FromCity))
            {
                // Uses the same id-or-parent rule as the job category, so an id from the parent
                // level also returns posts whose city sits under it.
                Condition += " and (city.id in (" + SafeIdList(Key.FromCity) + ") or city.pid in (" + SafeIdList(Key.FromCity) + ")) ";
            }

            //工作经验
            if (Key.Experience != null)
            {
                // Experience, education and salary are compared with the post's id columns.
                // List4ShowWithCompany instead compares them through lookup names.
                Condition += " and a.ExperienceID=" + Key.Experience.Value + " ";
            }

            //学历要求
            if (Key.Education != null)
            {
                Condition += " and a.EducationTypeID=" + Key.Education.Value + " ";
            }

            //月薪范围
            if (Key.Salary != null)
            {
                Condition += " and a.SalaryTypeID= " + Key.Salary.Value + "  ";
            }

            //性别
            if (Key.Sex != null)
            {
                // A value of -1 matches posts with no sex requirement or with the unrestricted
                // literal. The values 1 and 0 each match one fixed literal. Any other value adds
                // no filter.
                switch (Key.Sex)
                {
                    case -1:
                        //不限
                        Condition += " and (a.zpsex is null or a.zpsex='不限')  ";
                        break;
                    case 1:
                        Condition += " and a.zpsex='男' ";
                        break;
                    case 0:
                        Condition += " and a.zpsex='女' ";
                        break;
                }
            }

            //发布时间
            if (Key.PublishDate != null)
            {
                // Day ranges count calendar-day boundaries with datediff. D1 (< 1) therefore means
                // updated on today's date: a post updated at 23:59 yesterday is already excluded
                // at 00:01. Month ranges use dateadd, which gives a rolling window back from the
                // current moment. An unnamed code adds no filter.
                switch ((PublishDateType)(Key.PublishDate.Value))
                {
                    case PublishDateType.D1:
                        Condition += " and datediff(day, uptime, getdate()) < 1";
                        break;
                    case PublishDateType.D3:
                        Condition += " and datediff(day, uptime, getdate()) < 3";
                        break;
                    case PublishDateType.W1:
                        Condition += " and datediff(day, uptime, getdate()) < 7";
                        break;
                    case PublishDateType.W2:
                        Condition += " and datediff(day, uptime, getdate()) < 14";
                        break;
                    case PublishDateType.M1:
                        Condition += " and uptime >= dateadd(mm, -1, getdate())";
                        break;
                    case PublishDateType.M3:
                        Condition += " and uptime >= dateadd(mm, -3, getdate())";
                        break;
                    case PublishDateType.M6:
                        Condition += " and uptime >= dateadd(mm, -6, getdate())";
                        break;
                    case PublishDateType.M12:
                        Condition += " and uptime >= dateadd(mm, -12, getdate())";
                        break;
                }
            }

            //企业性质
            if (Key.NatureofCompany != null)
            {
                // Company nature and size compare the chosen id with the company's type id
                // columns. If the company row is missing, the left-joined column is null and the
                // post is excluded.
                Condition += " and company.CompanyTypeID=" + Key.NatureofCompany.Value + "  ";
            }

            //企业规模
            if (Key.CompanySize != null)
            {
                Condition += " and company.CompanySizeTypeID=" + Key.CompanySize.Value + "   ";
            }

            //职位类型
            if (Key.JobType != null && Key.JobType.Count > 0)
            {
                // Builds a quoted list. For example, JobType [1, 2] gives ,'1','2', and
                // Substring(1) removes the leading comma to give '1','2'. The Count > 0 guard
                // matters, because Substring(1) on an empty string throws.
                string str = "";
                foreach (int one in Key.JobType)
                {
                    str += ",'" + one.ToString() + "'";
                }
                str = str.Substring(1);
                Condition += " and a.gztype in (" + str + ") ";
            }

            //不上显示过期企业
            if (context.Application["isPastShow"].ToString() != "显示")
            {
                // Unless the application-level isPastShow setting equals the literal compared
                // above, only companies with isPast = 1 are listed. ToString is called on that
                // setting directly, so the application must hold a value under this key.
                Condition += " and company.isPast=" + 1 + " ";
            }

            //是不是显示知名企业的职位
            if (Key.IsFamousCompany != null)
            {
                // Only true restricts the list to famous = 2; false behaves the same as null.
                if (Key.IsFamousCompany.Value)
                {
                    Condition += " and company.famous=" + 2 + " ";
                }
            }

            // ListType adds its own restriction. TodayNew only sets the order, and the OrderBy
            // switch below overwrites that whenever OrderBy is one of its cases.
            // AutoFillPostSearchKey defaults OrderBy to IDDesc.
            switch (Key.ListType)
            {
                case PostListType.TodayNew:
                    {
                        sqlOrderBy = "a.uptime desc";
                        break;
                    }
                case PostListType.FamousCompany:
                    {
                        Condition += " and company.famous=" + 2 + " ";
                        break;
                    }
                case PostListType.Intership:
                    {
                        // The internship list keeps posts whose job-type code is 2 or 3.
                        Condition += " and a.gztype in (" + 2 + "," + 3 + ") ";
                        break;
                    }
                case PostListType.Hot:
                    {
                        // The hot, urgent and high-salary lists keep only posts whose flag equals
                        // the Agree code; posts that have only applied (Apply) do not appear.
                        Condition += " and a.Hot=" + HotJobStatus.Agree.GetHashCode() + " ";
                        break;
                    }
                case PostListType.Urgent:
                    {
                        Condition += " and a.Urgent='" + UrgentJobStatus.Agree.GetHashCode() + "' ";
                        break;
                    }
                case PostListType.Height:
                    {
                        Condition += " and a.Height='" + HeightJobStatus.Agree.GetHashCode() + "' ";
                        break;
                    }
            }


            // The salary, education and experience orders sort by the lookup id, highest first,
            // and break ties by latest update.
            switch (Key.OrderBy)
            {
                case PostListOrderbyType.IDDesc:
                    {
                        sqlOrderBy = "a.id desc";
                        break;
                    }
                case PostListOrderbyType.PublishDateDesc:
                    {
                        sqlOrderBy = "a.uptime desc";
                        break;
                    }
                case PostListOrderbyType.SalaryDesc:
                    {
                        sqlOrderBy = "st.id desc,a.uptime desc";
                        break;
                    }
                case PostListOrderbyType.EducationDesc:
                    {
                        sqlOrderBy = " et.id desc,a.uptime desc ";
                        break;
                    }
                case PostListOrderbyType.ExperienceDesc:
                    {
                        sqlOrderBy = " ex.id desc,a.uptime desc ";
                        break;
                    }
            }
            // a.id is handed over as the key column together with the page number and page size;
            // the totals are written through the out parameters.
            return DB.MyExecutePage(sqlAllFields, Tables, Condition, "a.id", sqlOrderBy, Page, PageSize, out RecordCount, out PageCount);
        }

        /// <summary>
        /// Produces one map item per row of the query, which selects distinct companies, so a
        /// company with several matching posts appears once. Coordinates are returned as text.
        /// </summary>
        public static List<PostListItem4Map> List4Map(PostSearchKey Key, int ShowNum, double minX, double maxX, double minY, double maxY)
        {
            DataTable dt = Posts.List4MapDataTable(Key, ShowNum, minX, maxX, minY, maxY);
            List<PostListItem4Map> model = new List<PostListItem4Map>();
            foreach (DataRow item in dt.Rows)
            {
                model.Add(new PostListItem4Map()
                {
                    CompanyID = Convert.ToInt32(item["CompanyID"]),
                    CompanyName = item["CompanyName"].ToString(),
                    CompanyPname = item["CompanyPname"].ToString(),
                    map_x = item["map_x"].ToString(),
                    map_y = item["map_y"].ToString()
                });
            }
            return model;
        }

        private static DataTable List4MapDataTable(PostSearchKey Key, int ShowNum, double minX, double maxX, double minY, double maxY)
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;

            // distinct top ShowNum collapses the repeated company rows that multiple posts produce
            // and caps the result. For example, ShowNum 50 returns at most 50 rows.
            string sqlAllFields = " distinct top " + ShowNum.ToString()
                + " \r\n"
                + " company.id as CompanyID,\r\n"
                + " company.qyname as CompanyName,\r\n"
                + " a.qyname as CompanyPname,\r\n"
                + " a.qyname as CompanyPname,map.map_y,map.map_x";


            // The inner join to Mapkey keeps only companies that have a map row with coordinates
            // strictly inside the given box, so a point exactly on an edge is excluded. The bounds
            // are written into the SQL with double.ToString.
            string TableName = "\r\n"
                + " invite_info a \r\n"
                + " left join Company_Basemeans company on a.qyname=company.pname \r\n"
                + " join Mapkey map on company.pname=map.username and map.map_x>" + minX.ToString() + " and map.map_x<" + maxX.ToString() + " and map.map_y>" + minY.ToString() + " and map.map_y<" + maxY.ToString() + "\r\n"
                + " left join FromTree city on a.zpfromid=city.id  \r\n"
                + " left join FromTree city1 on city.pid=city1.id  \r\n"
                + " left join JobTree job on a.zpzwid=job.id  \r\n"
                + " left join EducationType et on et.id=a.EducationTypeID \r\n"
                + " left join ExperienceType ex on ex.id=a.ExperienceID \r\n"
                + " left join SalaryType st on st.id=a.SalaryTypeID ";

            // As in List4Show, posts without an uptime are always excluded; the default order is
            // highest company id first.
            string where = "a.uptime is not null ";
            string order = "order by company.id desc";

            //职位分类
            if (Key.JobTree != null && Key.JobTree.Count > 0)
            {
                string JobTreeIDs = Key.JobTreeString;
                where += " and (job.id in (" + JobTreeIDs + ") or job.pid in (" + JobTreeIDs + ")) ";
            }

            //行业过滤
            if (!(string.IsNullOrEmpty(Key.Trade)))
            {
                where += " and company.TradeID in (" + SafeIdList(Key.Trade) + ") ";
            }

            //关键词
            if (!string.IsNullOrEmpty(Key.Keyword))
            {
                // Keyword matching for the map differs from List4Show. All covers the post name,
                // company name, category name, company address and qyfrom. WorkCity searches
                // company qyfrom instead of the city tables.
                string keyword = StrEncode.FormatStr(Key.Keyword);
                switch (Key.KeywordType)
                {
                    case PostSearchKeywordType.All:
                        where += " and ( a.zpzw like '%" + keyword + "%'"
                            + " or company.qyname like '%" + keyword + "%'"
                            + " or job.name like '%" + keyword + "%'"
                            + " or company.qydizhi like '%" + keyword + "%'"
                            + " or company.qyfrom like '%" + keyword + "%' ) ";
                        break;
                    case PostSearchKeywordType.CompanyName:
                        where += " and company.qyname like '%" + keyword + "%' ";
                        break;
                    case PostSearchKeywordType.PostName:
                        where += " and a.zpzw like '%" + keyword + "%' ";
                        break;
                    case PostSearchKeywordType.PostType:
                        where += " and job.name like '%" + keyword + "%' ";
                        break;
                    case PostSearchKeywordType.CompanyAddress:
                        where += " and company.qydizhi like '%" + keyword + "%' ";
                        break;
                    case PostSearchKeywordType.WorkCity:
                        where += " and company.qyfrom like '%" + keyword + "%' ";
                        break;
                }
            }

            //职位归属城市
            if (!string.IsNullOrEmpty(Key.FromCity))
            {
                where += " and (city.id in (" + SafeIdList(Key.FromCity) + ") or city.pid in (" + SafeIdList(Key.FromCity) + ")) ";
            }

            //工作经验
            if (Key.Experience != null)
            {
                where += " and a.ExperienceID=" + Key.Experience.Value + " ";
            }

            //学历要求
            if (Key.Education != null)
            {
                where += " and a.EducationTypeID=" + Key.Education.Value + " ";
            }

            //月薪范围
            if (Key.Salary != null)
            {
                where += " and a.SalaryTypeID= " + Key.Salary.Value + "  ";
            }

            //性别
            if (Key.Sex != null)
            {
                // Same sex rule as List4Show: -1 is unrestricted or null, 1 and 0 each match one
                // literal, and other values are ignored.
                switch (Key.Sex)
                {
                    case -1:
                        //不限
                        where += " and (a.zpsex is null or a.zpsex='不限')  ";
                        break;
                    case 1:
                        where += " and a.zpsex='男' ";
                        break;
                    case 0:
                        where += " and a.zpsex='女' ";
                        break;
                }
            }

            //发布时间
            if (Key.PublishDate != null)
            {
                // Same publish-date windows as List4Show: calendar-day counts for the D and W
                // codes, rolling months for the M codes.
                switch ((PublishDateType)(Key.PublishDate.Value))
                {
                    case PublishDateType.D1:
                        where += " and datediff(day, uptime, getdate()) < 1";
                        break;
                    case PublishDateType.D3:
                        where += " and datediff(day, uptime, getdate()) < 3";
                        break;
                    case PublishDateType.W1:
                        where += " and datediff(day, uptime, getdate()) < 7";
                        break;
                    case PublishDateType.W2:
                        where += " and datediff(day, uptime, getdate()) < 14";
                        break;
                    case PublishDateType.M1:
                        where += " and uptime >= dateadd(mm, -1, getdate())";
                        break;
                    case PublishDateType.M3:
                        where += " and uptime >= dateadd(mm, -3, getdate())";
                        break;
                    case PublishDateType.M6:
                        where += " and uptime >= dateadd(mm, -6, getdate())";
                        break;
                    case PublishDateType.M12:
                        where += " and uptime >= dateadd(mm, -12, getdate())";
                        break;
                }
            }

            //企业性质
            if (Key.NatureofCompany != null)
            {
                where += " and company.CompanyTypeID=" + Key.NatureofCompany.Value + "  ";
            }

            //企业规模
            if (Key.CompanySize != null)
            {
                where += " and company.CompanySizeTypeID=" + Key.CompanySize.Value + "   ";
            }

            //职位类型
            if (Key.JobType != null && Key.JobType.Count > 0)
            {
                string str = "";
                foreach (int one in Key.JobType)
                {
                    // Here the job-type codes are converted to their enum descriptions before
                    // quoting. a.gztype is therefore matched against description text, not the
                    // numeric codes that List4Show uses.
                    str += ",'" + DAL.Basic.EnumHelper.GetEnumDescription((BrivaNor.Model.Dictionary.Enums.JobType)one) + "'";
                }
                str = str.Substring(1);
                where += " and a.gztype=(" + str + ") ";
            }

            //不上显示过期企业
            if (context.Application["isPastShow"].ToString() != "显示")
            {
                where += " and company.isPast=" + 1 + " ";
            }

            //是不是显示知名企业的职位
            if (Key.IsFamousCompany != null)
            {
                if (Key.IsFamousCompany.Value)
                {
                    where += " and company.famous=" + 2 + " ";
                }
            }

            // The list-type restrictions mirror List4Show, with the urgent and high-salary codes
            // written unquoted.
            switch (Key.ListType)
            {
                case PostListType.TodayNew:
                    {
                        order = "a.uptime desc";
                        break;
                    }
                case PostListType.FamousCompany:
                    {
                        where += " and company.famous=" + 2 + " ";
                        break;
                    }
                case PostListType.Intership:
                    {
                        where += " and a.gztype in (" + 2 + "," + 3 + ") ";
                        break;
                    }
                case PostListType.Hot:
                    {
                        where += " and a.Hot=" + HotJobStatus.Agree.GetHashCode() + " ";
                        break;
                    }
                case PostListType.Urgent:
                    {
                        where += " and a.Urgent=" + UrgentJobStatus.Agree.GetHashCode() + " ";
                        break;
                    }
                case PostListType.Height:
                    {
                        where += " and a.Height=" + HeightJobStatus.Agree.GetHashCode() + " ";
                        break;
                    }
            }

            // Runs one unpaged query, joining the select list, tables, where clause and order
            // string exactly as built above.
            return DbHelper.ExecuteTable("select " + sqlAllFields + " from " + TableName + " where " + where + " " + order);
        }

        /// <summary>
        /// Returns up to ShowCompanyNum companies, each carrying up to ShowPostNum of its newest
        /// matching posts. The joins here are inner joins, so a post missing a city, category,
        /// salary type or company row never appears.
        /// </summary>
        public static List<PostListItemWithCompanyDetails> List4ShowWithCompany(PostSearchKey Key, int ShowCompanyNum, int ShowPostNum)
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;

            string sqlAllFields = "a.id as PostID,"
                + "a.zpzw as PostName,"
                + "s.Name as Money, "
                + "d.qyname as CompanyName,"
                + "a.qyname as CompanyPname,"
                + "a.uptime as LatestUpdate,"
                + "d.qyimg as CompanyLogo,"
                + "d.famous as FamousType,"
                + "d.Piczp as ImageRecruitment ";

            string Tables = "invite_info a " +
                " join FromTree b on a.zpfromid=b.id " +
                " join JobTree c on a.zpzwid=c.id " +
                " join SalaryType s on a.SalaryTypeID=s.id " +
                " join Company_Basemeans d on a.qyname=d.pname ";

            // Posts without an uptime are excluded here too. Companies are ordered by d.agent
            // (highest first), and the OrderBy switch appends a tiebreak.
            string Condition = " a.uptime is not null ";
            string sqlOrderBy = " d.agent desc ";

            //职位分类
            if (Key.JobTree != null && Key.JobTree.Count > 0)
            {
                string JobTreeIDs = Key.JobTreeString;
                // Same id-or-parent category rule as List4Show, written with the c alias.
                Condition += " and (c.id in (" + JobTreeIDs + ") or c.pid in (" + JobTreeIDs + ")) ";
            }

            //行业过滤
            if (!(string.IsNullOrEmpty(Key.Trade)))
            {
                Condition += " and d.tradeID in (" + SafeIdList(Key.Trade) + ") ";
            }

            //关键词
            if (!string.IsNullOrEmpty(Key.Keyword))
            {
                string keyword = StrEncode.FormatStr(Key.Keyword);
                switch (Key.KeywordType)
                {
                    case PostSearchKeywordType.All:
                        // Company-name matching uses the post's a.qyname2 column, not the company
                        // table's name.
                        Condition += " and ( a.zpzw like '%" + keyword + "%'"
                            + " or a.qyname2 like '%" + keyword + "%'"
                            + " or c.name like '%" + keyword + "%'"
                            + " or d.qydizhi like '%" + keyword + "%'"
                            + " or d.qyfrom like '%" + keyword + "%' ) ";
                        break;
                    case PostSearchKeywordType.CompanyName:
                        Condition += " and a.qyname2 like '%" + keyword + "%' ";
                        break;
                    case PostSearchKeywordType.PostName:
                        Condition += " and a.zpzw like '%" + keyword + "%' ";
                        break;
                    case PostSearchKeywordType.PostType:
                        Condition += " and c.name like '%" + keyword + "%' ";
                        break;
                    case PostSearchKeywordType.CompanyAddress:
                        Condition += " and d.qydizhi like '%" + keyword + "%' ";
                        break;
                    case PostSearchKeywordType.WorkCity:
                        Condition += " and d.qyfrom like '%" + keyword + "%' ";
                        break;
                }
            }

            //职位归属城市
            if (!string.IsNullOrEmpty(Key.FromCity))
            {
                Condition += " and (b.id in (" + SafeIdList(Key.FromCity) + ") or b.pid in (" + SafeIdList(Key.FromCity) + ")) ";
            }

            //工作经验
            if (Key.Experience != null)
            {
                // These filters look up the type's name by id and compare it with the post's text
                // columns gzyear, zpxl and zpmoney. They only match when those texts equal the
                // lookup names exactly.
                Condition += " and a.gzyear=(select top 1 name from ExperienceType where id=" + Key.Experience.Value + ")  ";
            }

            //学历要求
            if (Key.Education != null)
            {
                Condition += " and a.zpxl=(select top 1 name from EducationType where id=" + Key.Education.Value + ")  ";
            }

            //月薪范围
            if (Key.Salary != null)
            {
                Condition += " and a.zpmoney=(select top 1 name from SalaryType where id=" + Key.Salary.Value + ")  ";
            }

            //性别
            if (Key.Sex != null)
            {
                switch (Key.Sex)
                {
                    case -1:
                        //不限
                        Condition += " and (a.zpsex is null or a.zpsex='不限')  ";
                        break;
                    case 1:
                        Condition += " and a.zpsex='男' ";
                        break;
                    case 0:
                        Condition += " and a.zpsex='女' ";
                        break;
                }
            }

            //发布时间
            if (Key.PublishDate != null)
            {
                switch ((PublishDateType)(Key.PublishDate.Value))
                {
                    case PublishDateType.D1:
                        Condition += " and datediff(day, uptime, getdate()) < 1";
                        break;
                    case PublishDateType.D3:
                        Condition += " and datediff(day, uptime, getdate()) < 3";
                        break;
                    case PublishDateType.W1:
                        Condition += " and datediff(day, uptime, getdate()) < 7";
                        break;
                    case PublishDateType.W2:
                        Condition += " and datediff(day, uptime, getdate()) < 14";
                        break;
                    case PublishDateType.M1:
                        Condition += " and uptime >= dateadd(mm, -1, getdate())";
                        break;
                    case PublishDateType.M3:
                        Condition += " and uptime >= dateadd(mm, -3, getdate())";
                        break;
                    case PublishDateType.M6:
                        Condition += " and uptime >= dateadd(mm, -6, getdate())";
                        break;
                    case PublishDateType.M12:
                        Condition += " and uptime >= dateadd(mm, -12, getdate())";
                        break;
                }
            }

            //企业性质
            if (Key.NatureofCompany != null)
            {
                Condition += " and d.CompanyTypeID=" + Key.NatureofCompany.Value + " ";
            }

            //企业规模
            if (Key.CompanySize != null)
            {
                Condition += " and d.CompanySizeTypeID=" + Key.CompanySize.Value + " ";
            }

            //职位类型
            if (Key.JobType != null && Key.JobType.Count > 0)
            {
                string str = "";
                foreach (int one in Key.JobType)
                {
                    // Job-type codes are quoted as in List4Show. For example, [2, 3] becomes
                    // '2','3'.
                    str += ",'" + one.ToString() + "'";
                }
                str = str.Substring(1);
                Condition += " and a.gztype in (" + str + ") ";

            }

            //不上显示过期企业
            if (context.Application["isPastShow"].ToString() != "显示")
            {
                Condition += " and d.isPast=" + 1 + " ";
            }

            //是不是显示知名企业的职位
            if (Key.IsFamousCompany != null)
            {
                if (Key.IsFamousCompany.Value)
                {
                    Condition += " and d.famous=" + 2 + " ";
                }
            }

            // This switch has an extra case for image-recruitment companies (Piczp = 2) and no
            // TodayNew case, so TodayNew adds nothing here.
            switch (Key.ListType)
            {
                case PostListType.FamousCompany:
                    {
                        Condition += " and d.famous=" + 2 + " ";
                        break;
                    }
                case PostListType.EnterprisesofImageRecruitment:
                    {
                        Condition += " and d.Piczp=" + 2 + " ";
                        break;
                    }
                case PostListType.Intership:
                    {
                        Condition += " and a.gztype in (" + 2 + "," + 3 + ") ";
                        break;
                    }
                case PostListType.Hot:
                    {
                        Condition += " and a.Hot=" + HotJobStatus.Agree.GetHashCode() + " ";
                        break;
                    }
                case PostListType.Urgent:
                    {
                        Condition += " and a.Urgent=" + UrgentJobStatus.Agree.GetHashCode() + " ";
                        break;
                    }
                case PostListType.Height:
                    {
                        Condition += " and a.Height=" + HeightJobStatus.Agree.GetHashCode() + " ";
                        break;
                    }
            }

            // Grouporder sorts the company subquery by each company's highest id or latest update.
            // For any other OrderBy value it stays empty, the subquery has no order by, and the
            // outer order is d.agent alone.
            string Grouporder = "";
            switch (Key.OrderBy)
            {
                case PostListOrderbyType.IDDesc:
                    {
                        sqlOrderBy += ", a.id desc";
                        Grouporder = " order by max(a.id) desc ";
                        break;
                    }
                case PostListOrderbyType.PublishDateDesc:
                    {
                        sqlOrderBy += ", a.uptime desc";
                        Grouporder = " order by max(a.uptime) desc ";
                        break;
                    }
            }

            // The condition built so far is embedded twice. Inside the subquery, it picks the top
            // ShowCompanyNum company names grouped by a.qyname. The outer query then keeps
            // matching posts from those companies only. This line must come after every filter so
            // that both levels apply the same filters. Example: ShowCompanyNum 3 limits the result
            // to posts from at most 3 companies.
            Condition += " and a.qyname in ( select top " + ShowCompanyNum.ToString()
                + " a.qyname as CompanyPname from " + Tables + " where " + Condition + " group by a.qyname " + Grouporder + ")";
            // Returns every matching post of the chosen companies. The per-company cut to
            // ShowPostNum happens in memory below, not in SQL.
            DataTable dt = DbHelper.ExecuteTable("select " + sqlAllFields + " from " + Tables + " where " + Condition + " order by " + sqlOrderBy);

            List<PostListItemMini> list = new List<PostListItemMini>();
            foreach (DataRow item in dt.Rows)
            {
                list.Add(new PostListItemMini()
                {
                    CompanyName = item["CompanyName"].ToString(),
                    CompanyPname = item["CompanyPname"].ToString(),
                    PostName = item["PostName"].ToString(),
                    Money = item["Money"].ToString(),
                    PostID = Convert.ToInt32(item["PostID"]),
                    LatestUpdate = Convert.ToDateTime(item["LatestUpdate"]),
                    CompanyLogo = item["CompanyLogo"].ToString()
                });
            }
            // LINQ GroupBy keeps groups in the order their first row appears, so the company order
            // follows the SQL order by.
            List<System.Linq.IGrouping<string, PostListItemMini>> temp = list.GroupBy(x => { return x.CompanyPname; }).ToList();

            List<PostListItemWithCompanyDetails> model = new List<PostListItemWithCompanyDetails>();
            foreach (System.Linq.IGrouping<string, PostListItemMini> item in temp)
            {
                // Within each company, posts are re-sorted by LatestUpdate (newest first) and cut
                // to ShowPostNum. A company with 5 posts and ShowPostNum 2 keeps its 2 newest.
                // With ShowPostNum 0 every list is empty, and the Count check drops every company.
                List<PostListItemMini> posts = item.OrderByDescending(x => { return x.LatestUpdate; }).Take(ShowPostNum).ToList();
                if (posts.Count > 0)
                {
                    // The summary fields come from the company's newest post, and CompanyIntroduce
                    // is always empty here.
                    model.Add(new PostListItemWithCompanyDetails()
                    {
                        CompanyIntroduce = "",
                        CompanyName = posts[0].CompanyName,
                        Money = posts[0].Money,
                        CompanyPname = posts[0].CompanyPname,
                        LatestUpdatePost = posts[0].LatestUpdate,
                        PostName = posts[0].PostName,
                        PostID = posts[0].PostID.ToString(),
                        Posts = posts,
                        CompanyLogo = posts[0].CompanyLogo
                    });
                }
            }
            return model;
        }

        /// <summary>
        /// Returns the distinct rows over the named columns, using DataView.ToTable(true, …). An
        /// empty input returns a clone with every original column, while a non-empty input returns
        /// only the named columns. Any failure is rethrown as a new Exception carrying the original
        /// message.
        /// </summary>
        public static DataTable GetDistincTable(DataTable dt, params string[] columnName)
        {
            DataTable proclone = dt.Clone();
            try
            {
                if (dt.Rows.Count > 0)
                {
                    proclone = dt.DefaultView.ToTable(true, columnName);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return proclone;

        }

        /// <summary>
        /// Splits on commas, trims each token, keeps only tokens that parse as int, and rejoins
        /// them with commas. Example: ' 3, x,7' gives 3,7, and 'a,b' gives 0, so an IN list never
        /// ends up empty. Throws on null; every caller checks IsNullOrEmpty first.
        /// </summary>
        private static string SafeIdList(string ids)
        {
            List<string> parts = new List<string>();
            foreach (string one in ids.Split(','))
            {
                int id;
                if (int.TryParse(one.Trim(), out id))
                {
                    parts.Add(id.ToString());
                }
            }
            return parts.Count > 0 ? string.Join(",", parts) : "0";
        }
        #endregion

        #region 企业职位自助编辑

        /// <summary>
        /// Back-office list of a company's own posts. Each CanApply column is 1 unless that flag's
        /// status is already Apply or Agree, so a post can request a promotion only while neither
        /// pending nor granted. IsActive is 1 when overtime is still in the future and uptime is
        /// set.
        /// </summary>
        public static List<PostListItem4CompanyEdit> List4CompanyEdit(PostSearchKey4CompanyEdit Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            string sqlAllFields = "";
            sqlAllFields += " a.id as PostID,a.qyname as CompanyPName, ";
            sqlAllFields += " a.zpzw as PostName, ";
            sqlAllFields += " isnull(city1.name, '') + isnull(city.name, '') as FromCityName, ";
            sqlAllFields += " isnull(a.bumen, '默认部门') as Bumen, ";
            sqlAllFields += " a.addtime, ";
            sqlAllFields += " a.overtime, ";
            sqlAllFields += " isnull(a.uptime,'') as uptime, ";
            sqlAllFields += " a.lookcount,a.urgent,a.hot, a.height, ";
            sqlAllFields += " case ";
            sqlAllFields += "     when a.urgent=" + UrgentJobStatus.Apply.GetHashCode() + " then 0 ";
            sqlAllFields += "     when a.urgent=" + UrgentJobStatus.Agree.GetHashCode() + " then 0 ";
            sqlAllFields += "     else 1 ";
            sqlAllFields += " end as CanApplyUrgentJob, ";
            sqlAllFields += " case ";
            sqlAllFields += "     when a.hot=" + HotJobStatus.Apply.GetHashCode() + " then 0 ";
            sqlAllFields += "     when a.hot=" + HotJobStatus.Agree.GetHashCode() + " then 0 ";
            sqlAllFields += "     else 1 ";
            sqlAllFields += " end as CanApplyHotJob, ";
            sqlAllFields += " case ";
            sqlAllFields += "     when a.height=" + HeightJobStatus.Apply.GetHashCode() + " then 0 ";
            sqlAllFields += "     when a.height=" + HeightJobStatus.Agree.GetHashCode() + " then 0 ";
            sqlAllFields += "     else 1 ";
            sqlAllFields += " end as CanApplyHeightJob, ";
            sqlAllFields += " case ";
            sqlAllFields += "     when a.overtime>getdate() and uptime is not null then 1 ";
            sqlAllFields += "     else 0 ";
            sqlAllFields += " end as IsActive ";


            // The private overload takes its arguments in the order Key, Page, fields, PageSize,
            // which differs from List4Show.
            DataTable dt = Posts.List4CompanyEdit(Key, Page, sqlAllFields, PageSize, ref RecordCount, ref PageCount);
            List<PostListItem4CompanyEdit> model = new List<PostListItem4CompanyEdit>();
            foreach (DataRow item in dt.Rows)
            {
                // UpTime shows - when the column reads as empty and yyyy-MM-dd otherwise. The
                // CanApply columns hold 0 or 1, which Convert.ToBoolean turns into false or true.
                // IsActive compares the column's text with "1".
                model.Add(new PostListItem4CompanyEdit()
                {
                    AddTime = Convert.ToDateTime(item["AddTime"]),
                    OverTime = Convert.ToDateTime(item["OverTime"]),
                    UpTime = (item["UpTime"].ToString().Equals("") ? "-" : Convert.ToDateTime(item["UpTime"]).ToString("yyyy-MM-dd")),
                    PostName = item["PostName"].ToString(),
                    PostID = Convert.ToInt32(item["PostID"]),
                    FromCityName = item["FromCityName"].ToString(),
                    Bumen = item["Bumen"].ToString(),
                    LookCount = Convert.ToInt32(item["LookCount"]),
                    CanApplyHeightJob = Convert.ToBoolean(item["CanApplyHeightJob"]),
                    CanApplyHotJob = Convert.ToBoolean(item["CanApplyHotJob"]),
                    CanApplyUrgentJob = Convert.ToBoolean(item["CanApplyUrgentJob"]),
                    CompanyPName = item["CompanyPName"].ToString(),
                    IsActive = item["IsActive"].ToString() == "1" ? true : false,
                    Height = item["Height"].ToString(),
                    Hot = item["Hot"].ToString(),
                    Urgent = item["Urgent"].ToString()
                });
            }
            return model;
        }

        /// <summary>
        /// Pages one company's posts. There is no uptime filter, so posts with a null uptime also
        /// appear; the IsActive and UpTime columns show their state. With no key fields set, the
        /// condition is just a space.
        /// </summary>
        private static DataTable List4CompanyEdit(PostSearchKey4CompanyEdit Key, int Page, string sqlAllFields, int PageSize, ref int RecordCount, ref int PageCount)
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;

            string Tables = "invite_info a " +
                "left join FromTree city on a.zpfromid=city.id " + //该职位所在城市
                "left join FromTree city1 on city.pid=city1.id " + //该职位所在省份
                "left join JobTree job on a.zpzwid=job.id " + //该职位分类
                "left join EducationType et on et.id=a.EducationTypeID "+
                "left join ExperienceType ex on ex.id=a.ExperienceID "+
                "left join SalaryType st on st.id=a.SalaryTypeID ";

            string Condition = " ";
            string sqlOrderBy = "a.id desc ";

            //所属企业
            if (!string.IsNullOrEmpty(Key.CompanyPname))
            {
                // The company name is formatted before being quoted into the condition, the same
                // formatting used by Add and Get.
                Condition += " and a.qyname='" + StrEncode.FormatStr(Key.CompanyPname) + "' ";
            }

            //是否在发布状态(过期)
            if (Key.InPublishing != null)
            {
                // true keeps posts whose overtime is still ahead, and false keeps those already
                // past. A null overtime matches neither.
                if (Key.InPublishing.Value)
                {
                    Condition += " and a.overtime>getdate() ";
                }
                else
                {
                    Condition += " and a.overtime<getdate() ";
                }
            }

            //是不是职位推荐
            if (Key.IsHotJob != null)
            {
                // Each promotion filter applies only when its flag is true, and then requires the
                // Agree status; false behaves the same as null.
                if (Key.IsHotJob.Value)
                {
                    Condition += " and a.Hot=" + HotJobStatus.Agree.GetHashCode() + " ";
                }
            }

            //是不是紧急招聘
            if (Key.IsUrgentJob != null)
            {
                if (Key.IsUrgentJob.Value)
                {
                    Condition += " and a.Urgent=" + UrgentJobStatus.Agree.GetHashCode() + " ";
                }
            }

            //是不是高薪职位
            if (Key.IsHeightJob != null)
            {
                if (Key.IsHeightJob.Value)
                {
                    Condition += " and a.Height=" + HeightJobStatus.Agree.GetHashCode() + " ";
                }
            }

            return DB.MyExecutePage(sqlAllFields, Tables, Condition, "a.id", sqlOrderBy, Page, PageSize, out RecordCount, out PageCount);
        }

        public static void Delete(int ID)
        {
            BrivaNor.DAL.Company.Post.Delete(ID);
        }

        public static void Stop(int ID)
        {
            BrivaNor.DAL.Company.Post.Stop(ID);
        }

        /// <summary>
        /// Uses the same DAL Refresh call as Refresh but skips the expiry check, and always returns
        /// true.
        /// </summary>
        public static bool CancelStop(int ID)
        {
            BrivaNor.DAL.Company.Post.Refresh(ID);
            return true;
        }

        /// <summary>
        /// Refuses when the post has no overtime or its overtime has already passed. An overtime of
        /// yesterday gives false plus the error text; an overtime of tomorrow refreshes the post
        /// and returns true. GetOverTime loads the row through Get, so the post must exist.
        /// </summary>
        public static bool Refresh(int ID, ref string error)
        {
            DateTime? OverTime = GetOverTime(ID);
            if (OverTime == null || OverTime < DateTime.Now)
            {
                error = "刷新职位失败，原因：职位已经过期！";
                return false;
            }
            else
            {
                BrivaNor.DAL.Company.Post.Refresh(ID);
                return true;
            }
        }

        /// <summary>
        /// Each promotion flag (urgent, high-salary, hot) has three setters, mapping to the Apply,
        /// Agree and Set values. Apply and Agree are the two states that make the CanApply column 0
        /// in List4CompanyEdit, and Agree is the state the public lists filter on.
        /// </summary>
        public static void ChangeUrgentJobStatus_Apply(int ID)
        {
            BrivaNor.DAL.Company.Post.ChangeUrgentJobStatus(ID, UrgentJobStatus.Apply);
        }

        public static void ChangeUrgentJobStatus_Agree(int ID)
        {
            BrivaNor.DAL.Company.Post.ChangeUrgentJobStatus(ID, UrgentJobStatus.Agree);
        }

        public static void ChangeUrgentJobStatus_Clear(int ID)
        {
            BrivaNor.DAL.Company.Post.ChangeUrgentJobStatus(ID, UrgentJobStatus.Set);
        }

        public static void ChangeHeightJobStatus_Apply(int ID)
        {
            BrivaNor.DAL.Company.Post.ChangeHeightJobStatus(ID, HeightJobStatus.Apply);
        }

        public static void ChangeHeightJobStatus_Agree(int ID)
        {
            BrivaNor.DAL.Company.Post.ChangeHeightJobStatus(ID, HeightJobStatus.Agree);
        }

        public static void ChangeHeightJobStatus_Clear(int ID)
        {
            BrivaNor.DAL.Company.Post.ChangeHeightJobStatus(ID, HeightJobStatus.Set);
        }

        public static void ChangeHotJobStatus_Apply(int ID)
        {
            BrivaNor.DAL.Company.Post.ChangeHotJobStatus(ID, HotJobStatus.Apply);
        }

        public static void ChangeHotJobStatus_Agree(int ID)
        {
            BrivaNor.DAL.Company.Post.ChangeHotJobStatus(ID, HotJobStatus.Agree);
        }

        public static void ChangeHotJobStatus_Clear(int ID)
        {
            BrivaNor.DAL.Company.Post.ChangeHotJobStatus(ID, HotJobStatus.Set);
        }

        #endregion
        #region 基础方法

        public static DataRow Get(int ID)
        {
            return BrivaNor.DAL.Company.Post.Get(ID);
        }

        /// <summary>
        /// Formats the company name before the lookup by id and owner, matching how CanAddPost and
        /// Add format it.
        /// </summary>
        public static DataRow Get(int ID, string CompanyPName)
        {
            CompanyPName = StrEncode.FormatStr(CompanyPName);
            return BrivaNor.DAL.Company.Post.Get(ID, CompanyPName);
        }

        /// <summary>
        /// Returns null when the overtime column is DBNull and the converted value otherwise. Get
        /// must return a row, because indexing a null row throws.
        /// </summary>
        public static DateTime? GetOverTime(int ID)
        {
            DataRow model = Get(ID);
            DateTime? OverTime = null;
            if (!(model["overtime"] is DBNull))
            {
                OverTime = Convert.ToDateTime(model["overtime"]);
            }
            return OverTime;
        }

        /// <summary>
        /// Passes the chosen add and expiry times straight to the DAL; Refresh later checks against
        /// this expiry.
        /// </summary>
        public static void Publish(int ID, DateTime AddTime, DateTime OverTime)
        {
            BrivaNor.DAL.Company.Post.Publish(ID, AddTime, OverTime);
        }
        #endregion
    }

}
