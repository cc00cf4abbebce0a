/*
 * Handles a company's money balance: the per-day prices for publishing a post and viewing resumes,
 * balance lookup, top-up and charge records, and a paged list of those records. The prices come
 * from application settings and drop to 0 when the matching switch is off. Top-ups and charges
 * first read the current balance from the DAL, compute the new balance here, and pass it to
 * DAL.Money.AddRecord together with the amount. The list builds a field list and a where clause as
 * SQL text and leaves paging to DB.MyExecutePage.
 */
using System;
using System.Collections.Generic;
namespace BrivaNor.BLL.Company
{
    public class Money
    {
        #region 配置参数
        /// <summary>
        /// 获取发一个信息的总费用
        /// </summary>
        /// <param name="CheckOutDays">发布天数</param>
        /// <returns></returns>
        public static int GetCheckOutAmountByPublishingPost(int CheckOutDays)
        {
            // Charging is on only when the application setting PageGiveGold is "1". Otherwise
            // publishing costs 0 for any number of days.
            if (System.Web.HttpContext.Current.Application["PageGiveGold"].ToString() == "1")
            {
                int amount = CheckOutDays * PublishPostCostMoneyPerDay();
                // With a daily price of 2: 30 days costs 60 with no discount, because the first
                // tier starts above 30. 60 days costs 120*0.8=96, 100 days costs 200*0.7=140, and
                // 200 days costs 400*0.8=320. The int cast truncates, so 31 days at price 1 gives
                // 24.8, stored as 24.
                if (CheckOutDays > 30 && CheckOutDays < 90)
                {
                    amount = (int)(amount * 0.8);
                }
                if (CheckOutDays >= 90 && CheckOutDays < 180)
                {
                    amount = (int)(amount * 0.7);
                }
                if (CheckOutDays >= 180)
                {
                    amount = (int)(amount * 0.8);
                }
                return amount;
            }
            else
            {
                return 0;
            }
        }
        public static int PublishPostCostMoneyPerDay()
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            if (context.Application["PageGiveGold"].ToString() == "1")
            {
                // When charging is on but PageGiveMoneyPerDay is unset, the price defaults to 1
                // per day.
                if (context.Application["PageGiveMoneyPerDay"] != null)
                {
                    return Convert.ToInt32(context.Application["PageGiveMoneyPerDay"]);
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                return 0;
            }
        }
        public static int ViewResumeCostMoneyPerDay()
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            // Same pattern for viewing resumes: the switch is PageLookMoney, the price comes from
            // PageLookMoneyText, and the default is 1.
            if (context.Application["PageLookMoney"].ToString() == "1")
            {
                if (context.Application["PageLookMoneyText"] != null)
                {
                    return Convert.ToInt32(context.Application["PageLookMoneyText"]);
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                return 0;
            }
        }
        #endregion
        #region 查看账户剩余金额
        /// <summary>
        /// 查看企业账户剩余金额
        /// </summary>
        /// <param name="CompanyPname">企业用户名</param>
        /// <returns>返回账户剩余金额</returns>
        public static int GetRemainAmount(string CompanyPname)
        {
            CompanyPname = CommonFunction.Str.StrEncode.FormatStr(CompanyPname);
            return BrivaNor.DAL.Company.Money.GetRemainAmount(CompanyPname);
        }
        #endregion
        #region 操作记录
        /// <summary>
        /// 删除指定账户
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static bool Delete(int ID)
        {
            // Deletes the record with this ID through the DAL and returns its result.
            return BrivaNor.DAL.Company.Money.Delete(ID);
        }
        /// <summary>
        /// 企业帐号充值(系统只提供平台)
        /// </summary>
        /// <param name="CompanyPname"></param>
        /// <param name="Amount"></param>
        /// <param name="message">相关信息</param>
        /// <returns>充值是否成功</returns>
        public static bool AddCheckOutRecord(string CompanyPname, int Amount, string message)
        {
            CompanyPname = CommonFunction.Str.StrEncode.FormatStr(CompanyPname);
            // The balance after the top-up is computed here. For example, a remaining 50 plus
            // Amount 20 is passed as 70, and true marks the record as an addition.
            int RemimAmount = GetRemainAmount(CompanyPname);
            message =CommonFunction.Str.StrEncode.FormatStr(message);
            return BrivaNor.DAL.Company.Money.AddRecord(CompanyPname, Amount, RemimAmount + Amount, message, true);
        }
        /// <summary>
        /// 企业账户扣款
        /// </summary>
        /// <param name="CompanyPname"></param>
        /// <param name="Amount"></param>
        /// <param name="message">相关信息</param>
        /// <param name="error">错误信息</param>
        /// <returns>扣款是否成功</returns>
        public static bool AddCostRecord(string CompanyPname, int Amount, string message, ref string error)
        {
            CompanyPname = CommonFunction.Str.StrEncode.FormatStr(CompanyPname);
            int RemimAmount = GetRemainAmount(CompanyPname);
            // A charge larger than the balance is refused: error is set and no record is written.
            // An equal amount is allowed, so charging 50 against 50 leaves 0.
            if (RemimAmount < Amount)
            {
                error = "可用金额不足，请充值！";
                return false;
            }
            // false marks a deduction, which the list reads back through the IsAddMoney column.
            return BrivaNor.DAL.Company.Money.AddRecord(CompanyPname, Amount, RemimAmount - Amount, message, false);
        }
        public static List<Model.Company.Money.Model.MoneyListItem> List4Show(Model.Company.Money.Model.SearchKey Key, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            string sqlAllFields = " ";
            sqlAllFields += "\r\n id, ";
            sqlAllFields += "\r\n qyname as CompanyPName, ";
            sqlAllFields += "\r\n Amount, ";
            sqlAllFields += "\r\n RemainAmount, ";
            sqlAllFields += "\r\n message, ";
            sqlAllFields += "\r\n addgoldtime, ";
            sqlAllFields += "\r\n IsAddMoney, ";
            // The two CASE columns split Amount by direction. A row with IsAddMoney 1 and Amount
            // 20 gives AddAmount 20 and SubAmount 0; a deduction gives the reverse.
            sqlAllFields += "\r\n case  ";
            sqlAllFields += "\r\n \twhen IsAddMoney=1 then Amount ";
            sqlAllFields += "\r\n \telse 0 ";
            sqlAllFields += "\r\n end as AddAmount, ";
            sqlAllFields += "\r\n case  ";
            sqlAllFields += "\r\n \twhen IsAddMoney=0 then Amount ";
            sqlAllFields += "\r\n \telse 0 ";
            sqlAllFields += "\r\n end as SubAmount ";

            // The private overload below adds the filters and paging, and fills RecordCount and
            // PageCount.
            System.Data.DataTable dt = List4Show(Key, Page, PageSize, sqlAllFields, ref RecordCount, ref PageCount);
            List<Model.Company.Money.Model.MoneyListItem> list = new List<Model.Company.Money.Model.MoneyListItem>();
            foreach (System.Data.DataRow row in dt.Rows)
            {
                list.Add(new Model.Company.Money.Model.MoneyListItem()
                {
                    ID = Convert.ToInt32(row["ID"]),
                    CompanyPName = row["CompanyPName"].ToString(),
                    Amount = Convert.ToInt32(row["Amount"]),
                    RemainAmount = Convert.ToInt32(row["RemainAmount"]),
                    Message = row["message"].ToString(),
                    AddGoldTime = Convert.ToDateTime(row["addgoldtime"]),
                    AddAmount = Convert.ToInt32(row["AddAmount"]),
                    SubAmount = Convert.ToInt32(row["SubAmount"]),
                    IsAddMoney = Convert.ToBoolean(row["IsAddMoney"]),
                });
            }
            return list;
        }
        private static System.Data.DataTable List4Show(Model.Company.Money.Model.SearchKey Key, int Page, int PageSize, string sqlAllFields, ref int RecordCount, ref int PageCount)
        {
            string sqlTables = "Qygoldmanage a";
            string sqlWhere = " ";
            string sqlOrderby = "a.id desc ";
            if (!string.IsNullOrEmpty(Key.CompanyPName))
            {
                // Each filter is appended as " and ..." after the initial space; the company name
                // is run through FormatStr before being quoted.
                sqlWhere += " and a.qyname='" + CommonFunction.Str.StrEncode.FormatStr(Key.CompanyPName) + "' ";
            }

            if (Key.ID.HasValue)
            {
                sqlWhere += " and a.ID=" + Key.ID.Value + " ";
            }
            if (Key.IsAddMoney.HasValue)
            {
                // The flag is written as 1 or 0.
                sqlWhere += " and a.IsAddMoney=" + (Key.IsAddMoney.Value ? 1 : 0) + " ";
            }
           
            if (sqlWhere != "")
            {
                // With at least one filter set, Substring(5) removes the leading space and the
                // first " and". For example, "  and a.ID=5 " becomes " a.ID=5 ".
                sqlWhere = sqlWhere.Substring(5);
            }
            // a.id is passed as the key column and a.id desc as the order, while Page and PageSize
            // select the slice. The totals come back through the out parameters.
            return BrivaNor.DAL.Basic.DB.MyExecutePage(sqlAllFields, sqlTables, sqlWhere, "a.id", sqlOrderby, Page, PageSize, out RecordCount, out PageCount);
        }
        #endregion
    }
}
