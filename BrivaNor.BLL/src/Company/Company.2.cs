/*
 * Business-layer entry points for a company account's stored data: deleting an account, the
 * guestbook switch, the business licence and logo file names, profile and contact details, map
 * coordinates, and the short company list for the home page. Most methods pass their string
 * arguments through StrEncode.FormatStr and then call the matching BrivaNor.DAL.Company.Company
 * method. The two upload overloads combine two parts: FileManage writes the image file, and the
 * DAL stores its name. That is why disk and database change in a fixed order. List4Show builds its
 * own SQL text from a search key and an application setting, then maps the rows to CompanyListItem
 * objects.
 */
using System;
using System.Collections.Generic;
using ClassLibrary1;
using BrivaNor.BLL.Memcached.UserPower;
using BrivaNor.BLL.CommonFunction.Graphic;
using System.Web.UI.WebControls;
using System.Data;
using BrivaNor.Model.Company.Account.Enums;
namespace BrivaNor.BLL.Company
{
    public class Company
    {
        /// <summary>
        /// 删除指定企业用户的所有信息
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public static void Delete(int UserID)
        {
            // The DAL deletes by user name, so the numeric ID is first resolved to a name through
            // Account.GetUserNameByUserID.
            BrivaNor.DAL.Company.Company.Delete(Account.GetUserNameByUserID(UserID));
        }
        /// <summary>
        /// 删除指定企业用户的所有信息
        /// </summary>
        /// <param name="pname"></param>
        /// <returns></returns>
        public static void Delete(string pname)
        {
            // The name is run through FormatStr before it reaches the DAL, as most methods in this
            // class do with their string arguments.
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            BrivaNor.DAL.Company.Company.Delete(pname);
        }
        #region Guestbook Admin
        /// <summary>
        /// 判断该企业用户名的留言板设置是否处于开启状态
        /// </summary>
        /// <param name="pname">企业用户名</param>
        /// <returns>留言板是否开启</returns>
        public static bool IsOpenGuestBook(string pname)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            // Returns the flag the DAL reads for the formatted name; OpenGuestBook below writes
            // the same setting.
            return BrivaNor.DAL.Company.Company.IsOpenGuestBook(pname);
        }
        /// <summary>
        /// 设置留言板开关状态
        /// </summary>
        /// <param name="pname">企业用户名</param>
        /// <param name="OpenGuestBook">留言板状态</param>
        public static void OpenGuestBook(string pname, bool OpenGuestBook)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            BrivaNor.DAL.Company.Company.OpenGuestBook(pname, OpenGuestBook);
        }
        #endregion
        #region Company BusinessLicense
        /// <summary>
        /// 查找指定企业用户名的 营业执照图片地址Company_Basemeans.zz
        /// </summary>
        /// <param name="pname">企业用户名</param>
        /// <returns>营业执照图片地址</returns>
        public static string GetBusinessLicense(string pname)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            // The result is the stored file name only. FileManage.ShowBusinessLicense turns it
            // into a display path and substitutes a default image when it is empty.
            return BrivaNor.DAL.Company.Company.GetBusinessLicense(pname);
        }

        /// <summary>
        /// 更新指定企业用户名的营业执照图片地址Company_Basemeans.zz
        /// </summary>
        /// <param name="pname">企业用户名</param>
        public static void UpdateBusinessLicense(string pname, string BusinessLicense)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            // The new file name is formatted as well before the DAL writes it into the company
            // record.
            BusinessLicense = CommonFunction.Str.StrEncode.FormatStr(BusinessLicense);
            BrivaNor.DAL.Company.Company.UpdateBusinessLicense(pname, BusinessLicense);
        }
        /// <summary>
        /// 更新用户营业执照照片及数据库数据
        /// </summary>
        /// <param name="pname">当前用户名</param>
        /// <param name="fileUpload"></param>
        /// <param name="Error"></param>
        /// <returns></returns>
        public static bool UpdateBusinessLicense(string pname, FileUpload fileUpload, ref string Error)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            // The uploaded image is named after the numeric user ID, so the ID is looked up first.
            // A null result means no account matches the name, and nothing is written to disk or
            // database.
            int? UserID = Account.GetUserIDByUserName(pname);
            if (UserID.HasValue)
            {
                // The upload sets HackAlert when its content check rejects the file, but this
                // method does not pass it on. Only Error and the false result reach the caller.
                bool HackAlert = false;
                string newfilename = "";
                // On failure, FileManage has already written its reason into Error, either from
                // CheckFile or from the content check. The method then falls through to return
                // false with the database unchanged.
                if (FileManage.UploadBusinessLicense(UserID.Value, pname, fileUpload, ref newfilename, ref Error, ref HackAlert))
                {
                    // Order matters here. GetBusinessLicense still returns the old file name
                    // because the database has not been updated yet, so it is the old image that
                    // gets deleted. Calling UpdateBusinessLicense first would make this line
                    // delete the image just uploaded.
                    FileManage.DeleteBusinessLicenseImage(GetBusinessLicense(pname));
                    // Stores the name built by UploadBusinessLicense: the user ID followed by a
                    // 14-digit timestamp and .jpg.
                    UpdateBusinessLicense(pname, newfilename);
                    return true;
                }
            }
            else
            {
                Error = "用户不存在！";
            }
            return false;
        }

        #endregion
        #region Logo
        /// <summary>
        /// 查找指定企业用户名的 logo照片地址Company_Basemeans.qyimg
        /// </summary>
        /// <param name="pname">企业用户名</param>
        /// <returns>logo照片地址</returns>
        public static string GetLogo(string pname)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            return BrivaNor.DAL.Company.Company.GetLogo(pname);
        }
        /// <summary>
        /// 更新指定企业用户名的logo照片地址Company_Basemeans.qyimg
        /// </summary>
        /// <param name="pname">企业用户名</param>
        /// <param name="Logo">logo照片地址</param>
        public static void UpdateLogo(string pname, string Logo)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            Logo = CommonFunction.Str.StrEncode.FormatStr(Logo);
            BrivaNor.DAL.Company.Company.UpdateLogo(pname, Logo);
        }
        /// <summary>
        /// 更新用户LOGO照片及数据库数据
        /// </summary>
        /// <param name="pname">当前用户名</param>
        /// <param name="fileUpload"></param>
        /// <param name="Error"></param>
        /// <returns></returns>
        public static bool UpdateLogo(string pname, FileUpload fileUpload, ref string Error)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            // Same sequence as the business licence overload: resolve the ID, upload, delete the
            // old image, then store the new name.
            int? UserID = Account.GetUserIDByUserName(pname);
            if (UserID.HasValue)
            {
                bool HackAlert = false;
                string newfilename = "";
                if (FileManage.UploadLogoImage(UserID.Value, pname, fileUpload, ref newfilename, ref Error, ref HackAlert))
                {
                    // DeleteLogoImage removes both the small and the big copy of the old logo. As
                    // with the licence, it must run before UpdateLogo replaces the stored name.
                    FileManage.DeleteLogoImage(GetLogo(pname));
                    UpdateLogo(pname, newfilename);
                    return true;
                }
            }
            else
            {
                Error = "用户不存在！";
            }
            return false;
        }

        #endregion
        #region Detatils
        /// <summary>
        /// 查看企业用户详细信息
        /// </summary>
        /// <param name="pname">用户名</param>
        /// <returns></returns>
        public static System.Data.DataTable GetCompanyDetails(string pname)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            // The details table is read by the formatted user name.
            System.Data.DataTable dt = BrivaNor.DAL.Company.Company.GetCompanyDetails(pname);
           //没有 企业信息，创建一条默认的
           if (dt.Rows.Count == 0)
           {
               // When no details row exists yet, a default one is created and the query is
               // repeated. Callers then receive that new row instead of an empty table.
               BrivaNor.DAL.Company.Company.CreateDefaultCompanyDetails(pname);
               dt = BrivaNor.DAL.Company.Company.GetCompanyDetails(pname);
           }
           return dt;
       }
       public static string GetCompanyCity(string pname)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            return BrivaNor.DAL.Company.Company.GetCompanyCity(pname);
        }
        /// <summary>
        /// 更新企业用户的联系信息
        /// </summary>
        /// <param name="pname"></param>
        /// <param name="Person"></param>
        /// <param name="Bumen"></param>
        /// <param name="Post"></param>
        /// <param name="Mobile"></param>
        /// <param name="Fax"></param>
        /// <param name="QQ"></param>
        /// <param name="Address"></param>
        /// <param name="WebSite"></param>
        public static void UpdateContact(string pname, string Person, string Bumen, string Post, string Mobile, string Fax, string QQ, string Address, string WebSite)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            Person = CommonFunction.Str.StrEncode.FormatStr(Person);
            Bumen = CommonFunction.Str.StrEncode.FormatStr(Bumen);
            Post = CommonFunction.Str.StrEncode.FormatStr(Post);
            Mobile = CommonFunction.Str.StrEncode.FormatStr(Mobile);
            Fax = CommonFunction.Str.StrEncode.FormatStr(Fax);
            QQ = CommonFunction.Str.StrEncode.FormatStr(QQ);
            Address = CommonFunction.Str.StrEncode.FormatStr(Address);
            WebSite = CommonFunction.Str.StrEncode.FormatStr(WebSite);
               // All nine contact fields are formatted above and written together in this single
               // DAL call.
               BrivaNor.DAL.Company.Company.UpdateContact(pname, Person, Bumen, Post, Mobile, Fax,QQ,Address,WebSite);
        }
        /// <summary>
        /// 更新企业基本信息
        /// </summary>
        /// <param name="pname">当前用户名</param>
        /// <param name="CompanySizeTypeID">规模</param>
        /// <param name="TradeID">行业ID</param>
        /// <param name="CompanyTypeID">企业性质ID</param>
        /// <param name="CityID">所在城市</param>
        /// <param name="CompanyStartDate">创建时间</param>
        /// <param name="CompanyName">企业名称</param>
        /// <param name="RegisterMoney">注册资金金额</param>
        /// <param name="Introduce">企业简介</param>
        /// <param name="Fuli">企业福利</param>
        public static void UpdateDetails(string pname, int CompanySizeTypeID, int TradeID, int CompanyTypeID, int CityID, DateTime CompanyStartDate, string CompanyName, int RegisterMoney, string Introduce,string Fuli)
        {
            // Only the free-text fields are formatted. The numeric IDs, the registered capital and
            // the start date go to the DAL unchanged.
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            CompanyName = CommonFunction.Str.StrEncode.FormatStr(CompanyName);
            Introduce = CommonFunction.Str.StrEncode.FormatStr(Introduce);
            Fuli = CommonFunction.Str.StrEncode.FormatStr(Fuli);
            BrivaNor.DAL.Company.Company.UpdateDetails(pname, CompanySizeTypeID, TradeID, CompanyTypeID, CityID, CompanyStartDate, CompanyName, RegisterMoney, Introduce, Fuli);
        }
        /// <summary>
        /// 更新企业基本信息
        /// </summary>
        /// <param name="pname">当前用户名</param>
        /// <param name="CompanyName">企业名称</param>
        /// <param name="ContactPerson">联系人</param>
        /// <param name="ContactPersonMobile">联系人手机</param>
        /// <param name="BusinessLicense">营业执照</param>
        public static void UpdateDetails4Register(string pname, string CompanyName, string ContactPerson, string ContactPersonMobile, string BusinessLicense)
        {
            BrivaNor.DAL.Company.Company.UpdateDetails4Register(pname, CompanyName, ContactPerson, ContactPersonMobile, BusinessLicense);
        }
        public static void UpdateMapKey(string pname, double x, double y)
        {
            pname = CommonFunction.Str.StrEncode.FormatStr(pname);
            // The coordinates are passed unchanged; only the name is formatted.
            BrivaNor.DAL.Company.Company.UpdateMapKey(pname, x, y);
        }
        #endregion
        /// <summary>
        /// 首页企业
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="ShowNum"></param>
        /// <returns></returns>
        public static List<BrivaNor.Model.Company.Company.Model.CompanyListItem> List4Show(Model.Company.Company.Model.CompanySearchKey Key, int ShowNum)
        {

            // The request context supplies the application-wide isPastShow setting read below, so
            // this method only works during a web request.
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            // The aliases are the column names that the mapping loop reads back. isnull turns an
            // unset name or logo into an empty string.
            string sqlAllFields = "a.id as ID,a.pname as CompanyPname,isnull(a.qyname,'') as CompanyName ,a.Up_Time as LatestUpdate,isnull(a.qyimg,'') as CompanyLogo,a.famous as FamousType,a.Piczp as ImageRecruitment";
            string sqlTables = "Company_Basemeans a";
            // Rows without an update time are excluded. This also keeps Convert.ToDateTime on
            // LatestUpdate from receiving a null.
            string sqlWhere = " a.Up_Time is not null ";
            string sqlOrderby = "a.Up_Time desc ";

            int fromCity;
            // A FromCity that is empty or not an integer adds no city filter. For FromCity "12",
            // the join keeps companies whose qyfromid is 12 or is a FromTree row with pid 12, so a
            // region also matches its direct children.
            if (!string.IsNullOrEmpty(Key.FromCity) && int.TryParse(Key.FromCity, out fromCity))
            {
                sqlTables += " join FromTree c on a.qyfromid=c.id and (c.id=" + fromCity + " or c.pid=" + fromCity + " ) ";
            }
           
            if (Key.Trade.HasValue)
            {
                // Trade matches exactly one tradeTree id. Unlike the city filter, child entries
                // are not included.
                sqlTables += " join tradeTree t on a.TradeID=t.id and t.id=" + Key.Trade.Value+" ";
            }
            // Unless the isPastShow application value equals the display string, the list is
            // limited to companies whose Company_Login.isPast equals AccountStatus.Start. The two
            // tables are joined by user name.
            if (context.Application["isPastShow"].ToString() != "显示")
            {
                sqlTables += " join Company_Login cc on a.pname=cc.qyname ";
                sqlWhere += " and cc.isPast=" + (int)Model.Company.Account.Enums.AccountStatus.Start + " ";
            }
            // Any OrderBy value other than the two handled cases keeps the default Up_Time
            // descending order set above.
            switch (Key.OrderBy)
            {
                case Model.Company.Company.Enums.CompanyOrderbyType.IDDesc:
                    sqlOrderby = "a.id desc";
                    break;
                case Model.Company.Company.Enums.CompanyOrderbyType.DateDesc:
                    sqlOrderby = "a.Up_Time desc";
                    break;
                default:
                    break;
            }
            // ShowNum goes into TOP. For example, ShowNum 8 returns at most eight rows, already
            // filtered and ordered by the pieces built above.
            System.Data.DataTable dt = DAL.Basic.DbHelper.ExecuteTable("select top " + ShowNum + " " + sqlAllFields + " from " + sqlTables + " where " + sqlWhere + " order by " + sqlOrderby);
            List<Model.Company.Company.Model.CompanyListItem> list = new List<Model.Company.Company.Model.CompanyListItem>();
            foreach (System.Data.DataRow row in dt.Rows)
            {
                // FamousType and ImageRecruitment are read as integers and cast directly to their
                // enums. An integer with no matching member is kept as that number.
                list.Add(new Model.Company.Company.Model.CompanyListItem()
                {
                    CompanyName = row["CompanyName"].ToString(),
                    CompanyPname = row["CompanyPname"].ToString(),
                    ID = Convert.ToInt32(row["id"]),
                    LatestUpdate = Convert.ToDateTime(row["LatestUpdate"]),
                    CompanyLogo = row["CompanyLogo"].ToString(),
                    FamousType = (FamousType)Convert.ToInt32(row["FamousType"]),
                    ImageRecruitment = (Model.Company.Account.Enums.ImageRecruitment)Convert.ToInt32(row["ImageRecruitment"]),
                });
            }
            return list;

        }
    }
}
