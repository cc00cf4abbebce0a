/*
 * Keeps one table of links between a person and a company. The WhoSendType value tells what each
 * row is: a person's saved post, a person's application, a company's saved resume, or a company's
 * interview invitation. Each Add_ method fixes the kind, the starting status and -1 for any ID
 * that does not apply, then calls Add. Each matching Added_ method builds a SearchKey for the same
 * kind and reports whether GetData finds at least one row. Reads go through the private GetData,
 * which builds a filtered, paged SQL query and maps Status from the ispast column.
 */
using System;
using System.Collections.Generic;
using BrivaNor.DAL.PersonYPmanage;
using System.Data;
using BrivaNor.Model.PersonYPmanage.Models;
using BrivaNor.Model.PersonYPmanage.Enums;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.DAL.Basic;

namespace BrivaNor.BLL.PersonYPmanage
{
    /// <summary>
    /// 个人求职简历管理
    /// </summary>
    public class PersonYPmanage
    {
        //Add
        #region Add_PersonFavPost 收藏职位
        /// <summary>
        /// 个人收藏职位方法
        /// </summary>
        /// <param name="PersonPName">收藏职位的个人身份证明编号</param>
        /// <param name="PostID">被收藏的职位ID</param>
        /// <param name="CompanyPName">职位发布企业的身份证明编号</param>        
        public static void Add_PersonFavPost(string PersonPName, int PostID, string CompanyPName)
        {
            // -1 marks that no resume is involved in a saved post.
            int WillJobID = -1;
            WhoSendType WhoSendType = WhoSendType.Personfavorite;
            PersonYPmanageStatus Status = PersonYPmanageStatus.ReceivedButNotAction;
            Add(WillJobID, PersonPName, PostID, CompanyPName, WhoSendType, Status);
        }
        //判断用户的职位是否收藏过
        public static bool Added_PersonFavPost(string PersonPName, int PostID)
        {
            // WillJobID stays null, so it is not part of the filter.
            SearchKey key = new SearchKey
            {
                PersonPName = PersonPName,
                PostID = PostID,
                WhoSend = WhoSendType.Personfavorite,
            };
            // Asking for one row is enough to tell whether a match exists.
            DataTable dt = GetData(key, 1);
            if (dt.Rows.Count > 0)
                return true;
            else
                return false;
        }
        #endregion

        #region Add_PersonPostResume 投递简历
        /// <summary>
        ///  投递简历
        /// </summary>
        /// <param name="PersonPName">投递简历人的身份证明编号</param>
        /// <param name="PostID">投递给哪个职位的ID</param>
        /// <param name="CompanyPName">这个职位发布者的身份证明编号</param>
        /// <param name="WillJobID">投递的简历ID</param>
        public static void Add_PersonPostResume(string PersonPName, int PostID, string CompanyPName, int WillJobID)
        {
            // Status starts as ReceivedButNotAction, as it does for every kind except the
            // interview invitation.
            WhoSendType WhoSendType = WhoSendType.Person;
            PersonYPmanageStatus Status = PersonYPmanageStatus.ReceivedButNotAction;
            Add(WillJobID, PersonPName, PostID, CompanyPName, WhoSendType, Status);
        }

        //个人判断是否投过简历
        public static bool Added_PersonPostResume(string PersonPName, int PostID, int WillJobID)
        {
            // The person, post and resume are all filtered, so sending a different resume to the
            // same post counts as a new application.
            SearchKey key = new SearchKey
            {
                PersonPName = PersonPName,
                PostID = PostID,
                WillJobID = WillJobID,
                WhoSend = WhoSendType.Person,
            };
            DataTable dt = GetData(key, 1);
            if (dt.Rows.Count > 0)
                return true;
            else
                return false;
        }
        #endregion

        #region Add_FavResume 简历添加到收藏
        /// <summary>
        ///  简历添加到收藏     
        /// </summary>
        /// <param name="WillJobID">所要收藏的简历ID</param>
        /// <param name="PersonPName">被收藏的个人身份证明编号</param>
        /// <param name="CompanyPName">收藏者企业方身份证明编号</param>
        public static void Add_CompanyFavResume(int WillJobID, string PersonPName, string CompanyPName)
        {
            // -1 marks that the saved resume is not tied to a post.
            int PostID = -1;
            WhoSendType WhoSendType = WhoSendType.Companyfavorite;
            PersonYPmanageStatus Status = PersonYPmanageStatus.ReceivedButNotAction;
            Add(WillJobID, PersonPName, PostID, CompanyPName, WhoSendType, Status);
        }

        public static bool Added_CompanyFavResume(int WillJobID, string CompanyPName)
        {
            // The person is not part of the filter; the resume ID and the company alone identify
            // what was saved.
            SearchKey key = new SearchKey
            {
                CompanyPName = CompanyPName,
                WillJobID = WillJobID,
                WhoSend = WhoSendType.Companyfavorite,
            };
            DataTable dt = GetData(key, 1);
            if (dt.Rows.Count > 0)
                return true;
            else
                return false;
        }
        #endregion

        #region Add_SendInterView 企业向个人发送面试邀约
        /// <summary>
        ///  企业向个人发面试邀请
        /// </summary>
        /// <param name="PersonPName">个人身份证明编号</param>
        /// <param name="CompanyPName">企业身份证明编号</param>
        public static void Add_CompanySendInterView(string PersonPName, string CompanyPName)
        {
            // An invitation is tied to neither a resume nor a post, so both IDs are -1. It starts
            // in the CompanySend status instead of ReceivedButNotAction.
            int WillJobID = -1;
            int PostID = -1;
            WhoSendType WhoSendType = WhoSendType.Company;
            PersonYPmanageStatus Status = PersonYPmanageStatus.CompanySend;
            Add(WillJobID, PersonPName, PostID, CompanyPName, WhoSendType, Status);
        }

        public static bool Added_CompanySendInterView(string PersonPName, string CompanyPName)
        {
            // PostID -1 matches the value Add_CompanySendInterView stores, so a repeat invitation
            // between the same pair is found.
            SearchKey key = new SearchKey
            {
                CompanyPName = CompanyPName,
                PersonPName = PersonPName,
                PostID = -1,
                WhoSend = WhoSendType.Company
            };
            DataTable dt = GetData(key, 1);
            if (dt.Rows.Count > 0)
                return true;
            else
                return false;
        }
        #endregion

        #region 基本动作

        /// <summary>
        /// Every Add_ method ends here. Names pass through FormatStr, so stored values have the
        /// same form as the ones GetData filters with.
        /// </summary>
        public static void Add(int WillJobID, string PersonPName, int PostID,
            string CompanyPName, WhoSendType WhoSendType,
            PersonYPmanageStatus Status)
        {
            PersonPName = StrEncode.FormatStr(PersonPName);
            CompanyPName = StrEncode.FormatStr(CompanyPName);
            // Status is stored as its integer value.
            int iStatus = (int)Status;
            // The enum is stored by name; for example, WhoSendType.Company becomes "Company".
            // GetData filters with the same name, and Get and List4Show parse it back with
            // EnumHelper.GetEnumByName, so renaming a member breaks matching with existing rows.
            string strWhoSendType = WhoSendType.ToString();
            BrivaNor.DAL.PersonYPmanage.PersonYPmanage.Add(WillJobID, PersonPName, PostID,
                CompanyPName, strWhoSendType, iStatus);
        }

        /// <summary>
        /// The message is formatted before storing. ID is the table row id, the same value returned
        /// in ListItem.ID.
        /// </summary>
        public static void UpdatePersonMsg(int ID, string PersonMsg)
        {
            PersonMsg = StrEncode.FormatStr(PersonMsg);
            BrivaNor.DAL.PersonYPmanage.PersonYPmanage.UpdatePersonMsg(ID, PersonMsg);
        }


        public static void UpdateCompanyMsg(int ID, string CompanyMsg)
        {
            CompanyMsg = StrEncode.FormatStr(CompanyMsg);
            BrivaNor.DAL.PersonYPmanage.PersonYPmanage.UpdateCompanyMsg(ID, CompanyMsg);
        }

        /// <summary>
        /// The enum goes to the data layer as is; unlike Add, this method does no integer
        /// conversion.
        /// </summary>
        public static void ChangeStatus(int ID, PersonYPmanageStatus Status)
        {
            BrivaNor.DAL.PersonYPmanage.PersonYPmanage.ChangeStatus(ID, Status);
        }

        public static void Delete(int ID)
        {
            BrivaNor.DAL.PersonYPmanage.PersonYPmanage.Delete(ID);
        }

        public static ListItem Get(int ID)
        {
            SearchKey key = new SearchKey
            {
                ID = ID,
            };
            // Filters only on a.id, so at most one row is expected; null is returned when the ID
            // does not exist.
            DataTable dt = GetData(key, 1);
            ListItem d = null;
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // A null WillJobID column becomes 0. The other numeric and date columns are
                // converted directly, and Convert throws if any of them is DBNull.
                d = new ListItem
                {
                    ID = Convert.ToInt32(dr["ID"]),
                    PersonId = Convert.ToInt32(dr["PersonId"]),
                    CompanyId = Convert.ToInt32(dr["CompanyId"]),
                    WillJobID = dr["WillJobID"] is DBNull ? 0 : Convert.ToInt32(dr["WillJobID"]),
                    PostID = Convert.ToInt32(dr["PostID"]),
                    WhoSend = (WhoSendType)DAL.Basic.EnumHelper.GetEnumByName(typeof(WhoSendType), dr["WhoSend"].ToString()),
                    Status = (PersonYPmanageStatus)Convert.ToInt32(dr["Status"]),
                    AddTime = Convert.ToDateTime(dr["AddTime"]),
                    PersonPName = dr["PersonPName"].ToString(),
                    PersonName = dr["PersonName"].ToString(),
                    CompanyPName = dr["CompanyPName"].ToString(),
                    CompanyName = dr["CompanyName"].ToString(),
                    PersonMsg = dr["PersonMsg"].ToString(),
                    CompanyMsg = dr["CompanyMsg"].ToString(),
                    PostName = dr["PostName"].ToString(),
                };
                return d;
            }
            else
            {
                d = null;
                return d;
            }
        }
        public static List<ListItem> List4Show(SearchKey Key, int Page, int PageSize, out int RecordCount, out int PageCount)
        {
            // Unlike the public GetData, both names are formatted even when empty, and the
            // caller's SearchKey is changed in place.
            Key.PersonPName = StrEncode.FormatStr(Key.PersonPName);
            Key.CompanyPName = StrEncode.FormatStr(Key.CompanyPName);
            // Calls the private paged overload directly, which does no formatting of its own.
            DataTable dt = GetData(Key, Page, PageSize, out RecordCount, out PageCount);
            var list = new List<ListItem>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new ListItem
                {
                    ID = Convert.ToInt32(dr["ID"]),
                    PersonId = Convert.ToInt32(dr["PersonId"]),
                    CompanyId = Convert.ToInt32(dr["CompanyId"]),
                    WillJobID = dr["WillJobID"] is DBNull ? 0 : Convert.ToInt32(dr["WillJobID"]),
                    PostID = Convert.ToInt32(dr["PostID"]),
                    WhoSend = (WhoSendType)DAL.Basic.EnumHelper.GetEnumByName(typeof(WhoSendType), dr["WhoSend"].ToString()),
                    Status = (PersonYPmanageStatus)Convert.ToInt32(dr["Status"]),
                    AddTime = Convert.ToDateTime(dr["AddTime"]),
                    PersonPName = dr["PersonPName"].ToString(),
                    PersonName = dr["PersonName"].ToString(),
                    CompanyPName = dr["CompanyPName"].ToString(),
                    CompanyName = dr["CompanyName"].ToString(),
                    PersonMsg = dr["PersonMsg"].ToString(),
                    CompanyMsg = dr["CompanyMsg"].ToString(),
                    PostName = dr["PostName"].ToString()
                });
            }
            return list;
        }

        public static DataTable GetData(SearchKey Key, int PopNum)
        {
            // Only non-empty names are formatted. The method then reads the first page of PopNum
            // rows and discards the counts.
            if (!string.IsNullOrEmpty(Key.PersonPName))
                Key.PersonPName = StrEncode.FormatStr(Key.PersonPName);
            if (!string.IsNullOrEmpty(Key.CompanyPName))
                Key.CompanyPName = StrEncode.FormatStr(Key.CompanyPName);
            int RecordCount = 0;
            int PageCount = 0;
            return GetData(Key, 1, PopNum, out RecordCount, out PageCount);
        }

        private static DataTable GetData(SearchKey Key, int Page, int PageSize, out int RecordCount, out int PageCount)
        {
            // An ispast value of -1 is reported as the ReceivedButNotAction value, and other
            // values pass through as the status. Missing messages show as "-", and a missing post
            // name shows as an empty string.
            string strGetFields = "a.id, p.id as PersonId, a.PersonSessName as PersonPName, " +
                                @" p.RealName as PersonName, 
a.AddTime,
 c.id as CompanyId,
 a.CompanySessName as CompanyPName,
 c.qyname as CompanyName,
 a.whosend,
 case a.ispast when -1 then " + (int)PersonYPmanageStatus.ReceivedButNotAction + @" else a.ispast end as Status 
, isnull(a.PersonMsg,'-') as PersonMsg,
 isnull(a.CompanyMsg,'-') as CompanyMsg,
 a.willJobID, 
 a.PostID,
 isnull(j.zpzw,'') as PostName";
            // The inner joins drop rows whose person or company has no base record. The left joins
            // keep rows whose resume or post ID matches nothing, such as the -1 placeholders.
            string strChkTables = @" Person_YPmanage a  
inner join Person_Basemeans p on p.pname=a.PersonSessName
 inner join Company_Basemeans c on c.pname=a.CompanySessName
 left join WillJob w on w.id=a.WillJobID
 left join Invite_Info j on j.id=a.postid";
            // Each clause starts with " and ", so filters can be combined in any way; an empty
            // string means no filter.
            string strWhere = "";
            string strOrderBy = " a.id desc";

            //Key
            if (Key.ID.HasValue)
                strWhere += " and a.id=" + Key.ID.Value + " ";
            if (Key.PersonId.HasValue)
                strWhere += " and a.PersonId =" + Key.PersonId.Value + " ";
            if (Key.WillJobID.HasValue)
                strWhere += " and a.WillJobID  =" + Key.WillJobID.Value + " ";
            if (Key.PostID.HasValue)
                strWhere += " and a.PostID  =" + Key.PostID.Value + " ";
            if (Key.CompanyId.HasValue)
                strWhere += " and a.CompanyId =" + Key.CompanyId.Value + " ";

            // Names are wrapped in N'...' for Unicode comparison, with quotes doubled by
            // EscapeSqlString.
            if (!string.IsNullOrEmpty(Key.PersonPName))
                strWhere += @" and a.PersonSessName=N'" + EscapeSqlString(Key.PersonPName) + "' ";
            if (!string.IsNullOrEmpty(Key.CompanyPName))
                strWhere += @" and a.CompanySessName=N'" + EscapeSqlString(Key.CompanyPName) + "' ";

            // Concatenating the enum writes its name, the same form Add stores.
            if (Key.WhoSend.HasValue)
                strWhere += " and a.WhoSend   ='" + Key.WhoSend.Value + "' ";
            // Compares the raw isPast column with the status integer, not the mapped Status
            // column.
            if (Key.Status.HasValue)
                strWhere += " and a.isPast  =" + (int)Key.Status.Value + " ";

            // Only whether CompanyMsg is non-empty matters: it limits results to rows that have a
            // company message, and the text itself is not compared.
            if (!string.IsNullOrEmpty(Key.CompanyMsg))
            {
                strWhere += @" and a.CompanyMsg is not null ";
            }
            // Pages by a.id, newest first.
            return BrivaNor.DAL.Basic.DB.MyExecutePage(strGetFields,
               strChkTables, strWhere, "a.id", strOrderBy, Page, PageSize, out RecordCount, out PageCount);
        }

        /// <summary>
        /// Doubles each single quote, which is how SQL Server writes a quote inside a string
        /// literal; for example, a'b becomes a''b.
        /// </summary>
        private static string EscapeSqlString(string value)
        {
            return value.Replace("'", "''");
        }
        #endregion
    }
}
