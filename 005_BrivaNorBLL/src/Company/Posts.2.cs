using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using BrivaNor.Model;
using BrivaNor.DAL;
using BrivaNor.BLL.Settings;
using BrivaNor.DAL.Basic;
using System.Web;
using BrivaNor.Model.Company;
using BrivaNor.Model.Company.Post;
using BrivaNor.Model.Company.Post.Model;
using BrivaNor.Model.Company.Post.Enums;

namespace BrivaNor.BLL.Company
{
    public class Posts
    {  
        /// <summary>
        /// 判断是否能继续发布职位
        /// </summary>
        /// <param name="CompanyPname"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool CanAddPost(string CompanyPname, ref string message)
        {
            // The company account name is normalised here before the DAL looks up its published
            // count and its quota.
            CompanyPname = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(CompanyPname);
            DataTable dt = BrivaNor.DAL.Company.Post.CanAddPost(CompanyPname);
            // Assumes the DAL always returns at least one row; an empty table throws here.
            int published = Convert.ToInt32(dt.Rows[0]["Published"]);
            int maxpostnum = Convert.ToInt32(dt.Rows[0]["MaxPostNum"]);
            // The quota is reached once published equals maxpostnum, e.g. 10 of 10 is refused,
            // while 9 of 10 may still add one more.
            if (published >= maxpostnum)
            {
                message = "您最多能发布" + maxpostnum + "个职位，您发布的职位数量已经达到上限！";
                return false;
            }
            return true;
        }
        /// <summary>
        /// 添加职位
        /// </summary>
        public static void Add(string bigjobClass, string CompanyPname, string Address, int AgeMax, int AgeMin, string Email,
            string Huji, string Mobile, string Other, string Person, int PersonNum, string PostName,
            string Professional, string LanguageLevel, string Sex, string Bumen, int JobType, int Edu, int WorkExperience,
            int Language, int Salary, int PoliticalLandscape, string WorkCity, string JobTree, ref int PostID)
        {
            CompanyPname = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(CompanyPname);
            Address = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Address);
            Email = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Email);
            Huji = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Huji);
            Mobile = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Mobile);
            Other = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Other);
            Person = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Person);
            PostName = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(PostName);
            Professional = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Professional);
            LanguageLevel = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(LanguageLevel);
            Sex = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Sex);
            Bumen = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Bumen);
            // PostID is set by the DAL through ref to the id of the newly inserted post.
            BrivaNor.DAL.Company.Post.Add(bigjobClass, CompanyPname, Address, AgeMax, AgeMin, Email, Huji, Mobile, Other, Person,
                PersonNum, PostName, Professional,
                LanguageLevel, Sex, Bumen, JobType, Edu, WorkExperience, Language, Salary, PoliticalLandscape, WorkCity, JobTree, ref PostID);
        }     
        /// <summary>
        /// 修改职位
        /// </summary>
        /// <param name="bigJobClass"></param>
        /// <param name="ID"></param>
        /// <param name="Address"></param>
        /// <param name="AgeMax"></param>
        /// <param name="AgeMin"></param>
        /// <param name="Email"></param>
        /// <param name="Huji"></param>
        /// <param name="Mobile"></param>
        /// <param name="Other"></param>
        /// <param name="Person"></param>
        /// <param name="PersonNum"></param>
        /// <param name="PostName"></param>
        /// <param name="Professional"></param>
        /// <param name="LanguageLevel"></param>
        /// <param name="Sex"></param>
        /// <param name="Bumen"></param>
        /// <param name="JobType"></param>
        /// <param name="Edu"></param>
        /// <param name="WorkExperience"></param>
        /// <param name="Language"></param>
        /// <param name="Salary"></param>
        /// <param name="PoliticalLandscape"></param>
        /// <param name="WorkCity"></param>
        /// <param name="JobTree"></param>
        public static void Update(string bigJobClass, int ID, string Address, int AgeMax, int AgeMin, string Email,
           string Huji, string Mobile, string Other, string Person, int PersonNum, string PostName,
           string Professional, string LanguageLevel, string Sex, string Bumen, int JobType, int Edu, int WorkExperience,
           int Language, int Salary, int PoliticalLandscape, string WorkCity, string JobTree)
        {           
            Address = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Address);
            Email = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Email);
            Huji = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Huji);
            Mobile = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Mobile);
            Other = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Other);
            Person = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Person);
            PostName = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(PostName);
            Professional = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Professional);
            LanguageLevel = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(LanguageLevel);
            Sex = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Sex);
            Bumen = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Bumen);

            BrivaNor.DAL.Company.Post.Update(bigJobClass, ID, Address, AgeMax, AgeMin, Email, Huji, Mobile, Other, Person, PersonNum, PostName,
                Professional, LanguageLevel, Sex, Bumen, JobType, Edu, WorkExperience, Language, Salary, PoliticalLandscape, WorkCity, JobTree);
        }
        
        /// <summary>
        /// 自动填充职位搜索关键词
        /// </summary>
        /// <returns></returns>
        public static PostSearchKey AutoFillPostSearchKey()
        {
            PostSearchKey key = new PostSearchKey();

            HttpContext con = HttpContext.Current;

            //职位类别
            key.JobTree = new List<string>();
            if (!string.IsNullOrEmpty(con.Request.QueryString["job"]))
            {
                // The job parameter is expanded from a parent id into its child ids in the jobtree
                // before splitting, so a search for a category also covers its subcategories.
                string[] jobTreeParamsList = publicClass.ParentIDtoChildID(con.Request.QueryString["job"].ToString(), "jobtree").Split(',');
                foreach (string id in jobTreeParamsList)
                {
                    try
                    {
                        key.JobTree.Add(id);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            //行业
            key.Trade = CommonFunction.WebPage.UrlParam.GetCanNullParam_String("trade", con.Request, con.Server);
            //关键词类型
            int? paramKeyType = CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("keytype", con.Request, con.Server);
            if (paramKeyType == null)
            {
                key.KeywordType = PostSearchKeywordType.全部;
            }
            else
            {
                try
                {
                    // The cast does not check the value; an int that matches no enum member is
                    // kept as it is and simply matches no case in the query builders.
                    key.KeywordType = (PostSearchKeywordType)paramKeyType.Value;
                }
                catch (Exception)
                {
                }
            }
            //关键词
            key.Keyword = CommonFunction.WebPage.UrlParam.GetCanNullParam_String("key", con.Request, con.Server);
            //城市
            key.FromCity = publicClass.ParentIDtoChildID(CommonFunction.WebPage.UrlParam.GetCanNullParam_String("city", con.Request, con.Server), "fromTree");
            //应届/在职
            key.CandH = CommonFunction.WebPage.UrlParam.GetCanNullParam_String("candh", con.Request, con.Server);
            //性别
            key.Sex = CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("sex", con.Request, con.Server);
            //经验
            key.Experience = CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("exp", con.Request, con.Server);
            //学历
            key.Education = CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("edu", con.Request, con.Server);
            //薪资
            key.Salary = CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("salary", con.Request, con.Server);
            //发布时间
            key.PublishDate = CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("pdate", con.Request, con.Server);
            //企业性质
            key.NatureofCompany = CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("nature", con.Request, con.Server);
            //企业规模
            key.CompanySize = CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("companysize", con.Request, con.Server);
            //排序
            int? paramOrderby = CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("order", con.Request, con.Server);
            if (paramOrderby == null)
            {
                // With no order parameter, 默认 applies, which the query builders turn into ordering
                // by a.id desc.
                key.OrderBy = PostListOrderbyType.默认;
            }
            else
            {
                try
                {
                    key.OrderBy = (PostListOrderbyType)paramOrderby.Value;
                }
                catch (Exception)
                {
                }
            }

            //职位性质
            if (!string.IsNullOrEmpty(HttpContext.Current.Request.QueryString["jobtype"]))
            {
                // Only pieces that convert to int are kept, e.g. "1,x,3" gives [1,3]. When the
                // parameter is absent, JobType stays null.
                string[] jobTypeParamsList = HttpContext.Current.Request.QueryString["jobtype"].Split(',');
                key.JobType = new List<int>();
                foreach (string id in jobTypeParamsList)
                {
                    try
                    {
                        key.JobType.Add(Convert.ToInt32(id));
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return key;
        }

        /// <summary>
        /// 前台职位查询（Mini列表）
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="PopNum"></param>
        /// <returns></returns>
        public static List<PostListItemMini> List4Show_Mini(PostSearchKey Key, int PopNum)
        {
            int RecordCount = 0, PageCount = 0;
            // Fetches only the first page with PopNum rows; the record and page counts are
            // discarded.
            return List4Show_Mini(Key, 1, PopNum, ref RecordCount, ref PageCount);
        }
        /// <summary>
        /// 前台职位查询（Mini列表）
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Page"></param>
        /// <param name="PageSize"></param>
        /// <param name="RecordCount"></param>
        /// <param name="PageCount"></param>
        /// <returns></returns>
        public static List<PostListItemMini> List4Show_Mini(PostSearchKey Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            // The column aliases here must match the names read from each DataRow below.
            string sqlAllFields = " a.id as PostID,a.zpzw as PostName,company.qyname as CompanyName,a.qyname as CompanyPname,a.uptime as LatestUpdate";

            DataTable dt = List4Show(Key, Page, PageSize, sqlAllFields, ref RecordCount, ref PageCount);

            List<PostListItemMini> list = new List<PostListItemMini>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new PostListItemMini
                {   
                    CompanyName = dr["CompanyName"].ToString(),
                    CompanyPname = dr["CompanyPname"].ToString(),
                    PostName = dr["PostName"].ToString(),
                    PostID = Convert.ToInt32(dr["PostID"]),
                    LatestUpdate = Convert.ToDateTime(dr["LatestUpdate"]),
                });
            }

            return list;
        }

        /// <summary>
        /// 前台职位查询（Rich列表）
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="PopNum"></param>
        /// <returns></returns>
        public static List<PostListItemRich> List4Show_Rich(PostSearchKey Key, int PopNum)
        {
            int RecordCount = 0, PageCount = 0;
            // First page only, PopNum rows; the paging counts are ignored.
            return List4Show_Rich(Key, 1, PopNum, ref RecordCount, ref PageCount);
        }
        /// <summary>
        /// 前台职位查询（Rich列表）
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Page"></param>
        /// <param name="PageSize"></param>
        /// <param name="RecordCount"></param>
        /// <param name="PageCount"></param>
        /// <returns></returns>
        public static List<PostListItemRich> List4Show_Rich(PostSearchKey Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            string sqlAllFields = "a.id as PostID,"
                         + " a.Hunter, a.jobtitle," // 额外添加：Hunter，jobTitle
                         + " a.jobMoney, a.gzyear ,"
                         + " a.zpzw as PostName,"
                         + " a.zpzwid as JobTreeID, a.zpfromid, company.qyname as CompanyName,a.qyname as CompanyPname,a.addtime as AddTime,a.uptime as UpdateTime,company.famous Famous,"
                         + " isnull(st.name,'面议') as Salary,"
                         + " isnull(a.ispast,'0') as ispast,"
                         + " a.gztype as JobType,"
                         + " a.zpsex as Sex,"
                         + " a.urgent as IsUrgent,"
                         + " isnull(et.name,'') as EducationTypeName,"
                         + " isnull(ex.name,'') as ExperienceName,"
                         + " cast(a.zpminyear as nvarchar(50))+'-'+cast(a.zpmaxyear as nvarchar(50)) as Age,"
                         + " a.uptime as LatestUpdate,"
                         + " isnull(a.overtime,'') as OverTime,";

            if (Key.ShowDescription)
            {
                // The description is cut to 180 characters in SQL, so only a short preview is ever
                // fetched.
                sqlAllFields += " cast(a.desp as nvarchar(180)) as Description";
            }
            else
            {
                sqlAllFields += " '' as Description";
            }
            DataTable dt = List4Show(Key, Page, PageSize, sqlAllFields, ref RecordCount, ref PageCount);

            List<PostListItemRich> list = new List<PostListItemRich>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new PostListItemRich
                {                    
                    // 额外添加：Hunter，jobTitle
                    JobTitle = dr["jobtitle"].ToString(),
                    jobMoney = dr["jobmoney"].ToString(), 
                    gzyear = dr["gzyear"].ToString(),
                    Hunter = dr["Hunter"].ToString(), 
                    CompanyName = dr["CompanyName"].ToString(),
                    CompanyPname = dr["CompanyPname"].ToString(),
                    PostName = dr["PostName"].ToString(),
                    PostID = dr["PostID"] == null ? 0 : Convert.ToInt32(dr["PostID"]),
                    AddTime = dr["AddTime"] == null ? DateTime.Now : Convert.ToDateTime(dr["AddTime"]),
                    UpdateTime = string.IsNullOrEmpty(dr["LatestUpdate"].ToString()) ? DateTime.Now : Convert.ToDateTime(dr["LatestUpdate"]),
                    Description = dr["Description"].ToString(),
                    FromCityName = dr["zpfromid"].ToString(),
                    PostTypeName = CommonFunction.Data.EnumHelper.GetEnumDescription((BrivaNor.Model.Dictionary.Enums.JobType)Convert.ToInt32(dr["JobType"])),
                    Salary = dr["Salary"].ToString(),
                    JobTreeID = dr["JobTreeID"].ToString(),
                    IsUrgent = Convert.ToInt32(dr["IsUrgent"]) == (int)OverTimePostStatus.已同意有特色职位邀请 ? true : false,
                    OverTime = dr["OverTime"] == null ? DateTime.Now : Convert.ToDateTime(dr["OverTime"]),
                    Sex = dr["Sex"].ToString(),
                    EducationTypeName = dr["EducationTypeName"].ToString(),
                    ExperienceName = dr["ExperienceName"].ToString(),
                    Age = dr["Age"].ToString()
                });
            }

            return list;
        }
        /// <summary>
        /// 前台职位查询（辅助方法）
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Page"></param>
        /// <param name="PageSize"></param>
        /// <param name="sqlAllFields"></param>
        /// <returns></returns>
        private static DataTable List4Show(PostSearchKey Key, int Page, int PageSize, string sqlAllFields, ref int RecordCount, ref int PageCount)
        {
            HttpContext ctx = HttpContext.Current;

            string sqlTableFrom = "invite_info a " +
                    " left join Company_Basemeans company on a.qyname=company.pname " +
                    " left join EducationType et on et.id=a.EducationTypeID " +
                    " left join ExperienceType ex on ex.id=a.ExperienceID " +
                    " left join SalaryType st on st.id=a.SalaryTypeID ";
            // Base filter for every public list: the post has been published (uptime set), has not
            // expired, is not hidden and is not past. Every later condition is appended with " and
            // ".
            string sqlWhere = " (a.uptime is not null and a.overtime>getdate()  and a.hiddle=0 and a.ispast=0 ) ";//公共部分

            string sqlOrder = " a.uptime desc  ";

            //判断企业地区
            if (Key.FromType != null)
            {
                sqlWhere += " and ";
                foreach (string id in Key.FromCity.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                {
                    sqlWhere += "  a.zpfromid='" + SqlEscape(id) + "' or ";
                }
                // Drops the trailing "or " left by the loop; if the split yields no ids, this
                // instead cuts into the preceding " and " text.
                sqlWhere = sqlWhere.Remove(sqlWhere.Length - 3);
            }


            //职位类别树状结构查询
            if (Key.JobTree != null && Key.JobTree.Count > 0)
            {
                string jobids = Key.JobTreeString;
                sqlWhere += " and (";
                foreach (string id in jobids.Split(','))
                {
                    // Matches with LIKE '%id%', so id 1 also matches stored values containing 12,
                    // 21 and so on.
                    sqlWhere += " zpzwid like '%" + SqlEscape(id) + "%' or ";
                }
                // Removing the last 3 characters drops the trailing "or " before the group is
                // closed, e.g. " (zpzwid like '%5%' or " becomes " (zpzwid like '%5%' ) ".
                sqlWhere = sqlWhere.Remove(sqlWhere.Length - 3) + " ) ";
            }
            //行业查询
            if (!string.IsNullOrEmpty(Key.Trade))
            {
                sqlWhere += " and (";
                foreach (string id in Key.Trade.Split(','))
                {
                    sqlWhere += " company.TradeID like '%" + SqlEscape(id) + "%' or ";
                }
                sqlWhere = sqlWhere.Remove(sqlWhere.Length - 3) + " ) ";
            }

            //关键词查询
            if (!string.IsNullOrEmpty(Key.Keyword))
            {
                string formatedKeyword = SqlEscape(BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Key.Keyword));

                switch (Key.KeywordType)
                {
                    //全部
                    case PostSearchKeywordType.全部:
                        sqlWhere += " and ( a.zpzw like '%" + formatedKeyword + "%' "//职位名称
                                    + " or company.qyname like '%" + formatedKeyword + "%'"//企业名称
                                    + " or company.qyfrom like '%" + formatedKeyword + "%'"//企业性质
                    + " or a.jobtitle like '%" + formatedKeyword + "%' ) ";//猎头标题
                        break;
                    //企业名称
                    case PostSearchKeywordType.企业名称:
                        sqlWhere += " and company.qyname like '%" + formatedKeyword + "%' ";
                        break;
                    //职位名称
                    case PostSearchKeywordType.职位名称:
                        sqlWhere += " and a.zpzw like '%" + formatedKeyword + "%' ";
                        break;
                    //职位类型
                    case PostSearchKeywordType.职位类别:
                        sqlWhere += " and a.zpzwid like '%" + formatedKeyword + "%' ";
                        break;
                    //企业地址
                    case PostSearchKeywordType.企业地址:
                        sqlWhere += " and company.qydizhi like '%" + formatedKeyword + "%' ";
                        break;
                }
            }

            //应届/在职
            if (!string.IsNullOrEmpty(Key.CandH))
            {
                // "h" keeps posts with Hunter>0; any other non-empty value keeps posts with
                // Hunter=0.
                if (Key.CandH == "h")
                {
                    sqlWhere += " and a.Hunter>0 and a.isPast=0 ";
                }
                else
                {
                    sqlWhere += " and a.Hunter=0 ";
                }
            }




            //工作城市
            if (!string.IsNullOrEmpty(Key.FromCity))
            {
                sqlWhere += " and (";
                foreach (string id in Key.FromCity.Split(','))
                {
                    sqlWhere += " zpfromid like '%" + SqlEscape(id) + "%' or ";
                }
                sqlWhere = sqlWhere.Remove(sqlWhere.Length - 3) + " ) ";
            }

            ///
            ///任职经验
            ///
            if (Key.Experience != null)
            {
                sqlWhere += " and a.ExperienceID=" + Key.Experience.Value + " ";
            }
            ///
            ///学历
            ///
            if (Key.Education != null)
            {
                sqlWhere += " and a.EducationTypeID=" + Key.Education.Value + " ";
            }
            ///
            ///工资
            ///
            if (Key.Salary != null)
            {
                sqlWhere += " and a.SalaryTypeID= " + Key.Salary.Value + "  ";
            }
            ///
            ///性别
            ///
            if (Key.Sex != null)
            {
                switch (Key.Sex.Value)
                {
                    // Sex codes: -1 means unrestricted or null, 1 means 男, 0 means 女; any other
                    // value adds no filter.
                    case -1:
                        { sqlWhere += " and (a.zpsex is null or a.zpsex='不限')  "; break; }
                    case 1:
                        { sqlWhere += " and a.zpsex='男' "; break; }
                    case 0:
                        { sqlWhere += " and a.zpsex='女' "; break; }
                    default:
                        break;
                }
            }

            ///
            ///更新时间
            ///
            if (Key.PublishDate != null)
            {
                switch ((PublishDateType)Key.PublishDate.Value)
                {
                    case PublishDateType.一天内:
                        // datediff(day) counts midnights crossed, so "< 1" keeps only posts
                        // updated today.
                        sqlWhere += " and datediff(day, uptime, getdate()) < 1";
                        break;
                    case PublishDateType.三天内:
                        sqlWhere += " and datediff(day, uptime, getdate()) < 3";
                        break;
                    case PublishDateType.一周内:
                        sqlWhere += " and datediff(day, uptime, getdate()) < 7";
                        break;
                    case PublishDateType.两周内:
                        sqlWhere += " and datediff(day, uptime, getdate()) < 14";
                        break;
                    case PublishDateType.一个月内:
                        // From 一个月内 on, the test counts month boundaries crossed, not elapsed
                        // days, so a post updated on the last day of the previous month already
                        // counts as 1 month old.
                        sqlWhere += " and datediff(mm, uptime, getdate()) < 1";
                        break;
                    case PublishDateType.三个月内:
                        sqlWhere += " and datediff(mm, uptime, getdate()) < 3";
                        break;
                    case PublishDateType.半年内:
                        sqlWhere += " and datediff(mm, uptime, getdate()) < 6";
                        break;
                    case PublishDateType.一年内:
                        sqlWhere += " and datediff(mm, uptime, getdate()) < 12";
                        break;
                }
            }
            ///
            ///企业性质
            ///
            if (Key.NatureofCompany != null)
            {
                sqlWhere += " and company.CompanyTypeID=" + Key.NatureofCompany.Value + "  ";
            }
            ///
            ///企业规模
            ///
            if (Key.CompanySize != null)
            {
                sqlWhere += " and company.CompanySizeTypeID=" + Key.CompanySize.Value + "   ";
            }

            ///
            ///职位分类
            ///
            if (Key.JobType != null && Key.JobType.Count > 0)
            {
                string jobtype = "";
                foreach (int jt in Key.JobType)
                {
                    // Job types are quoted, e.g. [1,3] gives ",'1','3'", and Substring(1) removes
                    // the leading comma.
                    jobtype += ",'" + jt + "'";
                }
                jobtype = jobtype.Substring(1);
                sqlWhere += " and a.gztype in (" + jobtype + ") ";
            }
            ///
            ///企业是否过期
            ///
            if (ctx.Application["isPastShow"].ToString() != "显示")
            {
                // Unless the application setting isPastShow is "显示", only companies with isPast=1
                // are listed.
                sqlWhere += " and company.isPast=" + 1 + " ";
            }
            if (Key.IsFamousCompany != null)
            {
                if (Key.IsFamousCompany.Value)
                {
                    sqlWhere += " and company.famous=" + (int)CommonEnums.DataSet.FamousState.大名企 + " ";
                }
            }



            ///
            ///列表类型设置(筛选&排列顺序)
            ///
            switch (Key.ListType)//筛选
            {
                //最新职位
                case PostListType.最新职位:
                    sqlOrder = "a.uptime desc";
                    break;
                //名企职位
                case PostListType.名企职位:
                    sqlWhere += " and company.famous=" + (int)CommonEnums.DataSet.FamousState.大名企 + " ";
                    break;
                //实习兼职
                case PostListType.实习兼职:
                    sqlWhere += " and a.gztype in (" + (int)BrivaNor.Model.Dictionary.Enums.JobType.实习职位 + "," + (int)BrivaNor.Model.Dictionary.Enums.JobType.全职兼职 + ") ";
                    break;
                //急聘职位
                case PostListType.急聘职位:
                    // Urgent and Height are compared as quoted strings here, while Hot is compared
                    // as a bare number.
                    sqlWhere += " and a.Urgent='" + (int)OverTimePostStatus.已同意有特色职位邀请 + "' ";
                    break;
                //火爆职位
                case PostListType.火爆职位:
                    sqlWhere += " and a.Hot=" + (int)OverTimePostStatus.已同意有特色职位邀请 + " ";
                    break;
                //高薪职位
                case PostListType.高薪职位:
                    sqlWhere += " and a.Height='" + (int)OverTimePostStatus.已同意有特色职位邀请 + "' ";
                    break;
            }

            // OrderBy is applied after ListType, so it overwrites any sqlOrder the ListType switch
            // set; for instance 最新职位 with the default OrderBy ends up ordered by a.id desc.
            switch (Key.OrderBy)//排列顺序
            {
                case PostListOrderbyType.默认://按职位索引排序
                    sqlOrder = "a.id desc";
                    break;

                case PostListOrderbyType.更新时间://按职位更新时间排序
                    sqlOrder = "a.uptime desc";
                    break;

                case PostListOrderbyType.月薪排序://按招聘月薪排
                    sqlOrder = "st.id desc,a.uptime desc";
                    break;

                case PostListOrderbyType.学历要求://按学历要求排
                    sqlOrder = " et.id desc,a.uptime desc ";
                    break;

                case PostListOrderbyType.经验要求://按经验要求排
                    sqlOrder = " ex.id desc,a.uptime desc ";
                    break;

            }

            // Urgent posts always sort first: "a.urgent desc" is put in front of whatever order
            // the list type or OrderBy chose, e.g. "a.urgent desc,st.id desc,a.uptime desc" for
            // 月薪排序.
            return DB.MyExecutePage(sqlAllFields,
                sqlTableFrom, sqlWhere,
                "a.id",  //主键字段
                "a.urgent desc," + sqlOrder, //排序字段
                Page, PageSize, out RecordCount, out PageCount); //注意：最后需要加上 asc 或者 desc
        }

        /// <summary>
        /// 在地图上显示的职位信息
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="ShowNum"></param>
        /// <returns></returns>
        public static List<PostListItem4Map> List4Map(PostSearchKey Key, int ShowNum, double minX, double maxX, double minY, double maxY)
        {
            DataTable dt = List4MapDataTable(Key, ShowNum, minX, maxX, minY, maxY);
            List<PostListItem4Map> list = new List<PostListItem4Map>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new PostListItem4Map
                {
                    CompanyID = Convert.ToInt32(dr["CompanyID"]),
                    CompanyName = dr["CompanyName"].ToString(),
                    CompanyPname = dr["CompanyPname"].ToString(),
                    map_x = dr["map_x"].ToString(),
                    map_y = dr["map_y"].ToString()
                });
            }

            return list;
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="ShowNum"></param>
        /// <param name="minX"></param>
        /// <param name="maxX"></param>
        /// <param name="minY"></param>
        /// <param name="maxY"></param>
        /// <returns></returns>
        private static DataTable List4MapDataTable(PostSearchKey Key, int ShowNum, double minX, double maxX, double minY, double maxY)
        {
            HttpContext ctx = HttpContext.Current;

            // ShowNum is written straight into "top"; distinct removes rows repeated because a
            // company has many matching posts.
            string sqlAllFields = " distinct top " + ShowNum + " \r\n"//distinct:筛选不同的值
                             + " company.id as CompanyID,\r\n"
                             + " company.qyname as CompanyName,\r\n"
                             + " a.qyname as CompanyPname,\r\n"
                             + " a.qyname as CompanyPname,"
                             + "map.map_y,"
                             + "map.map_x";
            string sqlTableFrom = "\r\n invite_info a \r\n"
                                + " left join Company_Basemeans company on a.qyname=company.pname \r\n"
                                + " join Mapkey map on company.pname=map.username and map.map_x>" + minX + " and map.map_x<" + maxX + " and map.map_y>" + minY + " and map.map_y<" + maxY + "" //企业基本信息左联
                                + " left join EducationType et on et.id=a.EducationTypeID \r\n" //学历左联
                                + " left join ExperienceType ex on ex.id=a.ExperienceID \r\n" //工作经验左联
                                + " left join SalaryType st on st.id=a.SalaryTypeID \r\n";//薪资左联
            string sqlWhere = "a.uptime is not null ";
            // sqlOrder already contains "order by", because the final statement appends it as is.
            string sqlOrder = "order by company.id desc";

            //职位类别树状结构查询
            if (Key.JobTree != null && Key.JobTree.Count > 0)
            {
                // The id list is reduced to digits and commas before it goes inside IN (...).
                string jobids = SqlIdList(Key.JobTreeString);
                sqlWhere += " and (job.id in (" + jobids + ") or job.pid in (" + jobids + ")) ";
            }

            //行业分类
            if (!string.IsNullOrEmpty(Key.Trade))
            {
                sqlWhere += " and (";
                foreach (string id in Key.Trade.Split(','))
                {
                    sqlWhere += " company.TradeID like '%" + SqlEscape(id) + "%' or ";
                }
                sqlWhere = sqlWhere.Remove(sqlWhere.Length - 3) + " ) ";
            }

            //关键词查询
            if (!string.IsNullOrEmpty(Key.Keyword))
            {
                string formatedKeyword = SqlEscape(BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Key.Keyword));

                switch (Key.KeywordType)
                {
                    //全部
                    case PostSearchKeywordType.全部:
                        sqlWhere += " and ( a.zpzw like '%" + formatedKeyword + "%' "//职位名称
                                    + " or company.qyname like '%" + formatedKeyword + "%'"//企业名称
                                    + " or company.qydizhi like '%" + formatedKeyword + "%'"//企业地址
                                    + " or company.qyfrom like '%" + formatedKeyword + "%'"//企业性质
                                    + " ) ";
                        break;
                    //企业名称
                    case PostSearchKeywordType.企业名称:
                        sqlWhere += " and company.qyname like '%" + formatedKeyword + "%' ";
                        break;
                    //职位名称
                    case PostSearchKeywordType.职位名称:
                        sqlWhere += " and a.zpzw like '%" + formatedKeyword + "%' ";
                        break;
                    //职位类型
                    case PostSearchKeywordType.职位类别:
                        sqlWhere += " and a.zpzwid like '%" + formatedKeyword + "%' ";
                        break;
                    //企业地址
                    case PostSearchKeywordType.企业地址:
                        sqlWhere += " and company.qydizhi like '%" + formatedKeyword + "%' ";
                        break;
                    //企业性质
                    case PostSearchKeywordType.企业性质:
                        sqlWhere += " and company.qyfrom like '%" + formatedKeyword + "%' ";
                        break;
                }
            }

            //工作城市
            if (!string.IsNullOrEmpty(Key.FromCity))
            {
                sqlWhere += " and (city.id in (" + SqlIdList(BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Key.FromCity)) + ") or city.pid in (" + SqlIdList(BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Key.FromCity)) + ")) ";
            }

            ///
            ///任职经验
            ///
            if (Key.Experience != null)
            {
                sqlWhere += " and a.ExperienceID=" + Key.Experience.Value + " ";
            }
            ///
            ///学历
            ///
            if (Key.Education != null)
            {
                sqlWhere += " and a.EducationTypeID=" + Key.Education.Value + " ";
            }
            ///
            ///工资
            ///
            if (Key.Salary != null)
            {
                sqlWhere += " and a.SalaryTypeID= " + Key.Salary.Value + "  ";
            }
            ///
            ///性别
            ///
            if (Key.Sex != null)
            {
                switch (Key.Sex.Value)
                {
                    case -1:
                        { sqlWhere += " and (a.zpsex is null or a.zpsex='不限')  "; break; }
                    case 1:
                        { sqlWhere += " and a.zpsex='男' "; break; }
                    case 0:
                        { sqlWhere += " and a.zpsex='女' "; break; }
                    default:
                        break;
                }
            }

            ///
            ///更新时间
            ///
            if (Key.PublishDate != null)
            {
                switch ((PublishDateType)Key.PublishDate.Value)
                {
                    case PublishDateType.一天内:
                        sqlWhere += " and datediff(day, uptime, getdate()) < 1";
                        break;
                    case PublishDateType.三天内:
                        sqlWhere += " and datediff(day, uptime, getdate()) < 3";
                        break;
                    case PublishDateType.一周内:
                        sqlWhere += " and datediff(day, uptime, getdate()) < 7";
                        break;
                    case PublishDateType.两周内:
                        sqlWhere += " and datediff(day, uptime, getdate()) < 14";
                        break;
                    case PublishDateType.一个月内:
                        sqlWhere += " and datediff(mm, uptime, getdate()) < 1";
                        break;
                    case PublishDateType.三个月内:
                        sqlWhere += " and datediff(mm, uptime, getdate()) < 3";
                        break;
                    case PublishDateType.半年内:
                        sqlWhere += " and datediff(mm, uptime, getdate()) < 6";
                        break;
                    case PublishDateType.一年内:
                        sqlWhere += " and datediff(mm, uptime, getdate()) < 12";
                        break;
                }
            }
            ///
            ///企业性质
            ///
            if (Key.NatureofCompany != null)
            {
                sqlWhere += " and company.CompanyTypeID=" + Key.NatureofCompany.Value + "  ";
            }
            ///
            ///企业规模
            ///
            if (Key.CompanySize != null)
            {
                sqlWhere += " and company.CompanySizeTypeID=" + Key.CompanySize.Value + "   ";
            }

            ///
            ///职位分类
            ///
            if (Key.JobType != null && Key.JobType.Count > 0)
            {
                string jobtype = "";
                foreach (int jt in Key.JobType)
                {
                    // The map view compares gztype against each type's enum description rather
                    // than its number, and uses "=", so it only matches when a single type is
                    // given.
                    jobtype += ",'" + CommonFunction.Data.EnumHelper.GetEnumDescription((BrivaNor.Model.Dictionary.Enums.JobType)jt) + "'";
                }
                jobtype = jobtype.Substring(1);
                sqlWhere += " and a.gztype=(" + jobtype + ") ";
            }
            ///
            ///企业是否过期
            ///
            if (ctx.Application["isPastShow"].ToString() != "显示")
            {
                sqlWhere += " and company.isPast=" + 1 + " ";
            }
            if (Key.IsFamousCompany != null)
            {
                if (Key.IsFamousCompany.Value)
                {
                    sqlWhere += " and company.famous=" + (int)CommonEnums.DataSet.FamousState.大名企 + " ";
                }
            }

            ///
            ///列表类型设置(筛选&排列顺序)
            ///
            switch (Key.ListType)//筛选
            {
                //最新职位
                case PostListType.最新职位:
                    sqlOrder = "order by a.uptime desc";
                    break;
                //名企职位
                case PostListType.名企职位:
                    sqlWhere += " and company.famous=" + (int)CommonEnums.DataSet.FamousState.大名企 + " ";
                    break;
                //实习兼职
                case PostListType.实习兼职:
                    sqlWhere += " and a.gztype in (" + (int)BrivaNor.Model.Dictionary.Enums.JobType.实习职位 + "," + (int)BrivaNor.Model.Dictionary.Enums.JobType.全职兼职 + ") ";
                    break;
                //急聘职位
                case PostListType.急聘职位:
                    sqlWhere += " and a.Urgent=" + (int)OverTimePostStatus.已同意有特色职位邀请 + " ";
                    break;
                //火爆职位
                case PostListType.火爆职位:
                    sqlWhere += " and a.Hot=" + (int)OverTimePostStatus.已同意有特色职位邀请 + " ";
                    break;
                //高薪职位
                case PostListType.高薪职位:
                    sqlWhere += " and a.Height=" + (int)OverTimePostStatus.已同意有特色职位邀请 + " ";
                    break;
           
            }

            return BrivaNor.DAL.Basic.DbHelper.ExecuteTable("select " + sqlAllFields + " from " + sqlTableFrom + " where " + sqlWhere + " " + sqlOrder);
        }


        /// <summary>
        /// 显示企业的职位列表
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="ShowCompanyNum">显示企业的个数</param>
        /// <param name="ShowPostNum">每个企业显示的职位数</param>
        /// <returns></returns>
        public static List<PostListItemWithCompanyDetails> List4ShowWithCompany(PostSearchKey Key, int ShowCompanyNum, int ShowPostNum)
        {
            HttpContext ctx = HttpContext.Current;

            #region 查询条件

            // Posts are grouped by company in memory below, not with SQL distinct.
            string sqlAllFields = " a.id as PostID,"//不用distinct，可以大大优化性能
                         + " a.zpzw as PostName,"
                         + " d.qyname as CompanyName,"
                         + " a.qyname as CompanyPname,"
                         + " a.uptime as LatestUpdate,"
                         + " d.qyimg as CompanyLogo,"
                         + " d.famous as FamousType,"
                         + " d.Piczp as ImageRecruitment ";

            string sqlTableFrom = "invite_info a " +
                                    " join Company_Basemeans d on a.qyname=d.pname ";

            string sqlWhere = " a.uptime is not null ";

            
            string sqlOrder = " a.uptime desc ";
            //职位类别树状结构查询
            if (Key.JobTree != null && Key.JobTree.Count > 0)
            {
                string jobids = SqlIdList(Key.JobTreeString);
                sqlWhere += " and (c.id in (" + jobids + ") or c.pid in (" + jobids + ")) ";
            }

            //行业分类
            if (!string.IsNullOrEmpty(Key.Trade))
            {
                sqlWhere += " and (";
                foreach (string id in Key.Trade.Split(','))
                {
                    sqlWhere += " d.TradeID like '%" + SqlEscape(id) + "%' or ";
                }
                sqlWhere = sqlWhere.Remove(sqlWhere.Length - 3) + " ) ";
            }

            //关键词查询
            if (!string.IsNullOrEmpty(Key.Keyword))
            {
                string formatedKeyword = SqlEscape(BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Key.Keyword));

                switch (Key.KeywordType)
                {
                    //全部
                    case PostSearchKeywordType.全部:
                        sqlWhere += " and ( a.zpzw like '%" + formatedKeyword + "%' "//职位名称
                                    + " or a.qyname2 like '%" + formatedKeyword + "%'"//企业名称
                                    + " or e.name like '%" + formatedKeyword + "%'"//职位类别
                                    + " or d.qydizhi like '%" + formatedKeyword + "%'"//企业地址
                                    + " or d.qyfrom like '%" + formatedKeyword + "%'"//企业性质
                                    + " ) ";
                        break;
                    //企业名称
                    case PostSearchKeywordType.企业名称:
                        sqlWhere += " and a.qyname2 like '%" + formatedKeyword + "%' ";
                        break;
                    //职位名称
                    case PostSearchKeywordType.职位名称:
                        sqlWhere += " and a.zpzw like '%" + formatedKeyword + "%' ";
                        break;
                    //职位类型
                    case PostSearchKeywordType.职位类别:
                        sqlWhere += " and e.name like '%" + formatedKeyword + "%' ";
                        break;
                    //企业地址
                    case PostSearchKeywordType.企业地址:
                        sqlWhere += " and d.qydizhi like '%" + formatedKeyword + "%' ";
                        break;
                    //企业性质
                    case PostSearchKeywordType.企业性质:
                        sqlWhere += " and d.qyfrom like '%" + formatedKeyword + "%' ";
                        break;
                }
            }

            //工作城市
            if (!string.IsNullOrEmpty(Key.FromCity))
            {
                sqlWhere += " and (b.id in (" + SqlIdList(BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Key.FromCity)) + ") or b.pid in (" + SqlIdList(BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Key.FromCity)) + ")) ";
            }

            ///
            ///任职经验
            ///
            if (Key.Experience != null)
            {
                // Experience, education and salary are matched by the name looked up from the type
                // table by id, because this view compares them against the post's text columns.
                sqlWhere += " and a.gzyear=(select top 1 name from ExperienceType where id=" + Key.Experience.Value + ")  ";
            }
            ///
            ///学历
            ///
            if (Key.Education != null)
            {
                sqlWhere += " and a.zpxl=(select top 1 name from EducationType where id=" + Key.Education.Value + ")  ";
            }
            ///
            ///工资
            ///
            if (Key.Salary != null)
            {
                sqlWhere += " and a.zpmoney=(select top 1 name from SalaryType where id=" + Key.Salary.Value + ")  ";
            }
            ///
            ///性别
            ///
            if (Key.Sex != null)
            {
                switch (Key.Sex.Value)
                {
                    case -1:
                        { sqlWhere += " and (a.zpsex is null or a.zpsex='不限')  "; break; }
                    case 1:
                        { sqlWhere += " and a.zpsex='男' "; break; }
                    case 0:
                        { sqlWhere += " and a.zpsex='女' "; break; }
                    default:
                        break;
                }
            }

            ///
            ///更新时间
            ///
            if (Key.PublishDate != null)
            {
                switch ((PublishDateType)Key.PublishDate.Value)
                {
                    case PublishDateType.一天内:
                        sqlWhere += " and datediff(day, uptime, getdate()) < 1";
                        break;
                    case PublishDateType.三天内:
                        sqlWhere += " and datediff(day, uptime, getdate()) < 3";
                        break;
                    case PublishDateType.一周内:
                        sqlWhere += " and datediff(day, uptime, getdate()) < 7";
                        break;
                    case PublishDateType.两周内:
                        sqlWhere += " and datediff(day, uptime, getdate()) < 14";
                        break;
                    case PublishDateType.一个月内:
                        sqlWhere += " and datediff(mm, uptime, getdate()) < 1";
                        break;
                    case PublishDateType.三个月内:
                        sqlWhere += " and datediff(mm, uptime, getdate()) < 3";
                        break;
                    case PublishDateType.半年内:
                        sqlWhere += " and datediff(mm, uptime, getdate()) < 6";
                        break;
                    case PublishDateType.一年内:
                        sqlWhere += " and datediff(mm, uptime, getdate()) < 12";
                        break;
                }
            }
            ///
            ///企业性质
            ///
            if (Key.NatureofCompany != null)
            {
                sqlWhere += " and d.CompanyTypeID=" + Key.NatureofCompany.Value + " ";
            }
            ///
            ///企业规模
            ///
            if (Key.CompanySize != null)
            {
                sqlWhere += " and d.CompanySizeTypeID=" + Key.CompanySize.Value + " ";
            }

            ///
            ///职位分类
            ///
            if (Key.JobType != null && Key.JobType.Count > 0)
            {
                string jobtype = "";
                foreach (int jt in Key.JobType)
                {
                    jobtype += ",'" + jt + "'";
                }
                jobtype = jobtype.Substring(1);
                sqlWhere += " and a.gztype in (" + jobtype + ") ";
            }
            ///
            ///企业是否过期
            ///
            if (ctx.Application["isPastShow"].ToString() != "显示")
            {
                sqlWhere += " and d.isPast=" + 1 + " ";
            }
            if (Key.IsFamousCompany != null)
            {
                if (Key.IsFamousCompany.Value)
                {
                    sqlWhere += " and d.famous=" + (int)CommonEnums.DataSet.FamousState.大名企 + " ";
                }
            }

            string subQueryOrderby = "";

            ///
            ///列表类型设置(排列顺序)
            ///
            switch (Key.ListType)//筛选
            {
                //最新职位
                case PostListType.最新职位:
                    sqlOrder = "a.uptime desc";
                    break;
                //名企职位
                case PostListType.名企职位:
                    sqlWhere += " and d.famous=" + (int)CommonEnums.DataSet.FamousState.大名企 + " ";
                    break;
                //图片招聘
                case PostListType.图片招聘:
                    sqlWhere += " and d.Piczp=" + (int)CommonEnums.DataSet.PicRecruits.是 + " ";
                    break;
                //实习兼职
                case PostListType.实习兼职:
                    sqlWhere += " and a.gztype in (" + (int)BrivaNor.Model.Dictionary.Enums.JobType.实习职位 + "," + (int)BrivaNor.Model.Dictionary.Enums.JobType.全职兼职 + ") ";
                    break;
                //急聘职位
                case PostListType.急聘职位:
                    sqlWhere += " and a.Urgent=" + (int)OverTimePostStatus.已同意有特色职位邀请 + " ";
                    break;
                //火爆职位
                case PostListType.火爆职位:
                    sqlWhere += " and a.Hot=" + (int)OverTimePostStatus.已同意有特色职位邀请 + " ";
                    break;
                //高薪职位
                case PostListType.高薪职位:
                    sqlWhere += " and a.Height=" + (int)OverTimePostStatus.已同意有特色职位邀请 + " ";
                    break;
            }
            switch (Key.OrderBy)//排列顺序
            {
                case PostListOrderbyType.默认://按职位索引排序
                    sqlOrder = "a.id desc";
                    subQueryOrderby = " order by max(a.id) desc ";
                    break;

                case PostListOrderbyType.更新时间://按职位更新时间排序
                    sqlOrder = "a.uptime desc";
                    subQueryOrderby = " order by max(a.uptime) desc ";
                    break;
            }


            #endregion

            // The company subquery must be appended after every other filter, because it embeds
            // the finished sqlWhere so the top N companies are picked from the same filtered posts
            // the outer query then returns.
            sqlWhere += " and a.qyname in ( select top " + ShowCompanyNum + " a.qyname as CompanyPname from " + sqlTableFrom + " where " + sqlWhere + " group by a.qyname " + subQueryOrderby + ")";

            DataTable dt = BrivaNor.DAL.Basic.DbHelper.ExecuteTable("select " + sqlAllFields + " from " + sqlTableFrom + " where " + sqlWhere + " order by " + sqlOrder);

            List<PostListItemMini> temp = new List<PostListItemMini>();
            foreach (DataRow dr in dt.Rows)
            {
                temp.Add(new PostListItemMini
                {
                    CompanyName = dr["CompanyName"].ToString(),
                    CompanyPname = dr["CompanyPname"].ToString(),
                    PostName = dr["PostName"].ToString(),
                    PostID = Convert.ToInt32(dr["PostID"]),
                    LatestUpdate = Convert.ToDateTime(dr["LatestUpdate"]),
                    CompanyLogo = dr["CompanyLogo"].ToString()
                });
            }

            // Groups posts by company account; grouping does not keep the SQL company order.
            var ret8 = from p in temp group p by p.CompanyPname;

            List<PostListItemWithCompanyDetails> finalList = new List<PostListItemWithCompanyDetails>();
            foreach (var group in ret8)
            {
                // Each company keeps at most ShowPostNum posts, newest update first; list[0] is
                // therefore that company's most recent post, which supplies the name, logo and
                // LatestUpdatePost below.
                List<PostListItemMini> list = group.OrderByDescending(x => x.LatestUpdate).Take(ShowPostNum).ToList();
                if (list.Count > 0)
                {
                    finalList.Add(new PostListItemWithCompanyDetails
                    {
                        CompanyIntroduce = "",
                        CompanyName = list[0].CompanyName,
                        CompanyPname = list[0].CompanyPname,
                        LatestUpdatePost = list[0].LatestUpdate,
                        Posts = list,
                        CompanyLogo = list[0].CompanyLogo
                    });
                }
            }

            return finalList;
        }

        /// <summary>
        /// 企业内职位列表
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Page"></param>
        /// <param name="PageSize"></param>
        /// <param name="RecordCount"></param>
        /// <param name="PageCount"></param>
        /// <returns></returns>
        public static List<PostListItem4CompanyEdit> List4CompanyEdit(PostSearchKey4CompanyEdit Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            string sqlAllFields = "";

            sqlAllFields += " a.id as PostID,a.qyname as CompanyPName, ";
            sqlAllFields += " a.zpzw as PostName, a.zpfromid,";
            sqlAllFields += " isnull(a.bumen, '默认部门') as Bumen, ";
            sqlAllFields += " a.addtime, ";
            sqlAllFields += " a.overtime, ";
            sqlAllFields += " isnull(a.uptime,'') as uptime, ";
            sqlAllFields += " a.lookcount,a.urgent,a.hot, a.height, ";
            sqlAllFields += " case ";
            // An urgent flag that is pending or already granted cannot be requested again; any
            // other stored value yields 1, meaning a request is allowed. The hot and height cases
            // below follow the same rule.
            sqlAllFields += "     when a.urgent=" + (int)OverTimePostStatus.申请有特色职位中 + " then 0 ";
            sqlAllFields += "     when a.urgent=" + (int)OverTimePostStatus.已同意有特色职位邀请 + " then 0 ";
            sqlAllFields += "     else 1 ";
            sqlAllFields += " end as CanApplyUrgentJob, ";
            sqlAllFields += " case ";
            sqlAllFields += "     when a.hot=" + (int)OverTimePostStatus.申请有特色职位中 + " then 0 ";
            sqlAllFields += "     when a.hot=" + (int)OverTimePostStatus.已同意有特色职位邀请 + " then 0 ";
            sqlAllFields += "     else 1 ";
            sqlAllFields += " end as CanApplyHotJob, ";
            sqlAllFields += " case ";
            sqlAllFields += "     when a.height=" + (int)OverTimePostStatus.申请有特色职位中 + " then 0 ";
            sqlAllFields += "     when a.height=" + (int)OverTimePostStatus.已同意有特色职位邀请 + " then 0 ";
            sqlAllFields += "     else 1 ";
            sqlAllFields += " end as CanApplyHeightJob, ";
            sqlAllFields += " case ";
            // A post counts as active only when it has been published (uptime not null) and its
            // overtime is still in the future.
            sqlAllFields += "     when a.overtime>getdate() and uptime is not null then 1 ";
            sqlAllFields += "     else 0 ";
            sqlAllFields += " end as IsActive ";

            DataTable dt = List4CompanyEdit(Key, Page, sqlAllFields, PageSize, ref RecordCount, ref PageCount);

            List<PostListItem4CompanyEdit> list = new List<PostListItem4CompanyEdit>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new PostListItem4CompanyEdit
                {
                    AddTime = Convert.ToDateTime(dr["AddTime"]),
                    OverTime = Convert.ToDateTime(dr["OverTime"]),
                    UpTime = dr["UpTime"].ToString() == "" ? "-" : Convert.ToDateTime(dr["UpTime"]).ToString("yyyy-MM-dd"),
                    PostName = dr["PostName"].ToString(),
                    PostID = Convert.ToInt32(dr["PostID"]),
                    Bumen = dr["Bumen"].ToString(),
                    LookCount = Convert.ToInt32(dr["LookCount"]),
                    CanApplyHeightJob = Convert.ToBoolean(dr["CanApplyHeightJob"]),
                    CanApplyHotJob = Convert.ToBoolean(dr["CanApplyHotJob"]),
                    CanApplyUrgentJob = Convert.ToBoolean(dr["CanApplyUrgentJob"]),
                    CompanyPName = dr["CompanyPName"].ToString(),
                    IsActive = (dr["IsActive"].ToString() == "1" ? true : false),
                    Height = dr["Height"].ToString(),
                    Hot = dr["Hot"].ToString(),
                    Urgent = dr["Urgent"].ToString()
                });
            }

            return list;
        }
        private static DataTable List4CompanyEdit(PostSearchKey4CompanyEdit Key, int Page, string sqlAllFields, int PageSize, ref int RecordCount, ref int PageCount)
        {
            HttpContext ctx = HttpContext.Current;

            string sqlTableFrom = "invite_info a " +
                    " left join EducationType et on et.id=a.EducationTypeID " +
                    " left join ExperienceType ex on ex.id=a.ExperienceID " +
                    " left join SalaryType st on st.id=a.SalaryTypeID ";
            // Starts out blank, and every condition is appended with a leading " and ", so the
            // where clause handed to MyExecutePage begins with "and" whenever a filter is set.
            string sqlWhere = " ";
            string sqlOrder = "a.id desc ";

            //企业帐号
            if (!string.IsNullOrEmpty(Key.CompanyPname))
            {
                // Limits the list to one company's own posts.
                sqlWhere += " and a.qyname='" + SqlEscape(BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(Key.CompanyPname)) + "' ";
            }

            //是否已经发布
            if (Key.InPublishing != null)
            {
                if (Key.InPublishing.Value)
                {
                    // InPublishing true keeps posts that have not yet expired, false keeps expired
                    // ones; a post expiring exactly now matches neither.
                    sqlWhere += " and a.overtime>getdate() ";
                }
                else
                {
                    sqlWhere += " and a.overtime<getdate() ";
                }
            }

            //是否有特色职位
            if (Key.IsHotJob != null)
            {
                if (Key.IsHotJob.Value)
                {
                    sqlWhere += " and a.Hot=" + (int)OverTimePostStatus.已同意有特色职位邀请 + " ";
                }
            }
            if (Key.IsUrgentJob != null)
            {
                if (Key.IsUrgentJob.Value)
                {
                    sqlWhere += " and a.Urgent=" + (int)OverTimePostStatus.已同意有特色职位邀请 + " ";
                }
            }
            if (Key.IsHeightJob != null)
            {
                if (Key.IsHeightJob.Value)
                {
                    sqlWhere += " and a.Height=" + (int)OverTimePostStatus.已同意有特色职位邀请 + " ";
                }
            }

            // sqlOrder carries its own "desc", as the paging helper expects.
            return BrivaNor.DAL.Basic.DB.MyExecutePage(sqlAllFields, sqlTableFrom, sqlWhere, "a.id", sqlOrder, Page, PageSize, out RecordCount, out PageCount);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static void Delete(int ID)
        {
            BrivaNor.DAL.Company.Post.Delete(ID);
        }

        /// <summary>
        /// 停止显示本职位
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static void Stop(int ID)
        {
            BrivaNor.DAL.Company.Post.Stop(ID);
        }
        /// <summary>
        /// 取消停止显示本职位
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static bool CancelStop(int ID)
        {
            // Undoing a stop reuses the DAL Refresh call. Unlike Refresh above, this path does not
            // check the expiry date and always returns true.
            BrivaNor.DAL.Company.Post.Refresh(ID);
            return true;
        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public static bool Refresh(int ID, ref string error)
        {
            DateTime? overTime = GetOverTime(ID);
            // A post with no expiry date is treated the same as an expired one and cannot be
            // refreshed.
            if (overTime == null || overTime < DateTime.Now)
            {
                error = "刷新职位失败，原因：职位已经过期！";
                return false;
            }

            BrivaNor.DAL.Company.Post.Refresh(ID);

            return true;
        }

        public static void ChangeUrgentJobStatus_Apply(int ID)
        {
            // The urgent, height and hot flags each move through the same three states: a request
            // is pending, the request is granted, or the mark is cleared.
            BrivaNor.DAL.Company.Post.ChangeUrgentJobStatus(ID, UrgentJobStatus.申请有特色职位中);
        }
        public static void ChangeUrgentJobStatus_Agree(int ID)
        {
            BrivaNor.DAL.Company.Post.ChangeUrgentJobStatus(ID, UrgentJobStatus.已同意有特色职位邀请);
        }
        public static void ChangeUrgentJobStatus_Clear(int ID)
        {
            BrivaNor.DAL.Company.Post.ChangeUrgentJobStatus(ID, UrgentJobStatus.无相关标记);
        }

        public static void ChangeHeightJobStatus_Apply(int ID)
        {
            BrivaNor.DAL.Company.Post.ChangeHeightJobStatus(ID,  HeightJobStatus.申请有特色职位中);
        }
        public static void ChangeHeightJobStatus_Agree(int ID)
        {
            BrivaNor.DAL.Company.Post.ChangeHeightJobStatus(ID,  HeightJobStatus.已同意有特色职位邀请);
        }
        public static void ChangeHeightJobStatus_Clear(int ID)
        {
            BrivaNor.DAL.Company.Post.ChangeHeightJobStatus(ID, HeightJobStatus.无相关标记);
        }

        public static void ChangeHotJobStatus_Apply(int ID)
        {
            BrivaNor.DAL.Company.Post.ChangeHotJobStatus(ID, HotJobStatus.申请有特色职位中);
        }
        public static void ChangeHotJobStatus_Agree(int ID)
        {
            BrivaNor.DAL.Company.Post.ChangeHotJobStatus(ID, HotJobStatus.已同意有特色职位邀请);
        }
        public static void ChangeHotJobStatus_Clear(int ID)
        {
            BrivaNor.DAL.Company.Post.ChangeHotJobStatus(ID, HotJobStatus.无相关标记);
        }




        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static DataRow Get(int ID)
        {
            // Returns the post row from the DAL; GetOverTime reads overtime from this row.
            return BrivaNor.DAL.Company.Post.Get(ID);
        }
        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="CompanyPName"></param>
        /// <returns></returns>
        public static DataRow Get(int ID, string CompanyPName)
        {
            CompanyPName = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(CompanyPName);
            // This overload also filters by the company's normalised account name.
            return BrivaNor.DAL.Company.Post.Get(ID, CompanyPName);
        }
        /// <summary>
        /// 获取过期日期
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static DateTime? GetOverTime(int ID)
        {
            DataRow dr = Get(ID);
            DateTime? temp = null;
            // overtime can be DBNull on a post that was never published; that case yields null
            // instead of throwing.
            if (!(dr["overtime"] is DBNull))
            {
                temp = Convert.ToDateTime(dr["overtime"]);
            }
            return temp;
        }
        public static void Publish(int ID,DateTime AddTime,DateTime OverTime)
        {
            // Publishing sets both the start and the expiry date; public lists only show the post
            // while overtime is later than now.
            BrivaNor.DAL.Company.Post.Publish( ID, AddTime, OverTime);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubles single quotes so that a value can sit inside a '...' literal in the SQL
            // built above; null becomes an empty string. Percent signs and underscores still act
            // as LIKE wildcards.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 只保留数字和逗号的ID列表
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string SqlIdList(string ids)
        {
            if (ids == null)
            {
                return "";
            }
            // Keeps only the digits 0-9 and commas, e.g. "12, 3a;4" becomes "12,34", so the result
            // can be placed directly inside an IN (...) list.
            return new string(ids.Where(c => (c >= '0' && c <= '9') || c == ',').ToArray());
        }

    }
}
