/*
 * Computes coin charges from application-level settings and writes balance-ledger records through
 * DAL.Company.Money. Application["PageGiveGold"] switches on charging for posting and
 * Application["PageLookMoney"] for viewing resumes, each when equal to "1"; when a switch is off,
 * its cost methods return 0. AddCheckOutRecord and AddCostRecord read the current balance with
 * GetRemainAmount and store the new balance with each amount. The public List4Show maps rows from
 * the private overload, which builds the where clause and pages through DB.MyExecutePage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.Model.Company.Money.Model;
using System.Web;
namespace BrivaNor.BLL.Company
{
    /// <summary>
    /// 发布货币/金币 管理
    /// </summary>
    public class Money
    {
        /// <summary>
        /// 计算积分
        /// 天数多的，有折扣
        /// </summary>
        /// <param name="CheckOutDays"></param>
        /// <returns></returns>
        public static int GetCheckOutAmountByPublishingPost(int CheckOutDays)
        {
            HttpContext context = HttpContext.Current;
            // PageGiveGold must be set in Application, because ToString is called on it directly.
            if (context.Application["PageGiveGold"].ToString() == "1")
            {
                // The total is days times the per-day rate, then multiplied by a tier factor and
                // truncated by the int cast. Over 30 and under 90 days uses 0.8, 90 to 179 days
                // uses 0.7, and 180 or more uses 0.8. Example at rate 1: 31 days gives 31 × 0.8 =
                // 24.8, stored as 24. Exactly 30 days gets no discount and stays 30.
                int checkout = CheckOutDays*PublishPostCostMoneyPerDay();
                //30-90天的折扣80%,90-180天的折扣70%,180天及以上的折扣80%
                if (CheckOutDays > 30 && CheckOutDays < 90)
                {
                    checkout = (int)(checkout * 0.8);
                }
                if (CheckOutDays >= 90 && CheckOutDays <180)
                {
                    checkout = (int)(checkout * 0.7);
                }
                if (CheckOutDays >= 180)
                {
                    checkout = (int)(checkout * 0.8);
                }
                return checkout;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 每发布一天职位扣除金额（或货币）
        /// </summary>
        /// <returns></returns>
        public static int PublishPostCostMoneyPerDay()
        {
            HttpContext context = HttpContext.Current;
            if (context.Application["PageGiveGold"].ToString() == "1")
            {
                // A missing PageGiveMoneyPerDay falls back to 1 per day. A present value must
                // convert to an int.
                if (context.Application["PageGiveMoneyPerDay"]!=null)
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

        /// <summary>
        /// 查看简历扣除金币（按天计算）
        /// </summary>
        /// <returns></returns>
        public static int ViewResumeCostMoneyPerDay()
        {
            HttpContext context = HttpContext.Current;
            if (context.Application["PageLookMoney"].ToString() == "1")
            {
                // Resume viewing follows the same pattern: PageLookMoney must be "1", and
                // PageLookMoneyText supplies the rate, defaulting to 1 when absent.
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

        /// <summary>
        /// 获取用户的剩余分数（或金币）
        /// </summary>
        /// <returns></returns>
        public static int GetRemainAmount(string CompanyPname)
        {
            CompanyPname = CommonFunction.Str.StrEncode.FormatStr(CompanyPname);
            return BrivaNor.DAL.Company.Money.GetRemainAmount(CompanyPname);
        }

        /// <summary>
        /// 根据id删除记录
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static bool Delete(int ID)
        {
            return BrivaNor.DAL.Company.Money.Delete(ID);
        }

        /// <summary>
        /// 添加充值记录
        /// </summary>
        /// <param name="CompanyPname"></param>
        /// <param name="Amount"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool AddCheckOutRecord(string CompanyPname, int Amount, string message)
        {
            CompanyPname = CommonFunction.Str.StrEncode.FormatStr(CompanyPname);
            // The stored balance is the current balance plus Amount, e.g. 40 + 100 is stored as
            // 140. The record's own Amount is passed alongside it.
            int RemainAmount = GetRemainAmount(CompanyPname);
            message = CommonFunction.Str.StrEncode.FormatStr(message);
            return BrivaNor.DAL.Company.Money.AddRecord(CompanyPname, Amount, (RemainAmount + Amount), message, true);
        }

        /// <summary>
        /// 添加消费记录
        /// </summary>
        /// <param name="CompanyPname"></param>
        /// <param name="Amount"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool AddCostRecord(string CompanyPname, int Amount, string message, ref string error)
        {
            CompanyPname = CommonFunction.Str.StrEncode.FormatStr(CompanyPname);
            int RemainAmount = GetRemainAmount(CompanyPname);
            // A balance equal to Amount is allowed and leaves 0; only a smaller balance is
            // refused. For example, a balance of 10 allows a cost of 10 but not 11. A refusal
            // writes nothing and sets error.
            if (RemainAmount < Amount)
            {
                error = "可用金额不足，请充值！";
                return false;
            }
            else
            {
                return BrivaNor.DAL.Company.Money.AddRecord(CompanyPname, Amount, (RemainAmount - Amount), message, true);
            }
        }

        /// <summary>
        /// 发布货币/积分 列表显示
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Page"></param>
        /// <param name="PageSize"></param>
        /// <param name="RecordCount"></param>
        /// <param name="PageCount"></param>
        /// <returns></returns>
        public static List<MoneyListItem> List4Show(SearchKey Key, int Page, int PageSize, out int RecordCount, out int PageCount)
        {
            // The two CASE columns split Amount by direction. A row with IsAddMoney=1 and Amount
            // 50 yields AddAmount 50 and SubAmount 0, and IsAddMoney=0 gives the reverse.
            string sqlAllFields = " ";
            sqlAllFields += @"
 id, 
 qyname as CompanyPName, 
 Amount, 
 RemainAmount, 
 message, 
 addgoldtime, 
 IsAddMoney, 
 case  
 	when IsAddMoney=1 then Amount 
 	else 0 
 end as AddAmount, 
 case  
 	when IsAddMoney=0 then Amount 
 	else 0 
 end as SubAmount ";
            DataTable dt = List4Show(Key, Page, PageSize, sqlAllFields, out RecordCount, out PageCount);
            List<MoneyListItem> list = new List<MoneyListItem>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new MoneyListItem()
                {
                    ID = Convert.ToInt32(dr["ID"]),
                    CompanyPName = dr["CompanyPName"].ToString(),
                    Amount = Convert.ToInt32(dr["Amount"]),
                    RemainAmount = Convert.ToInt32(dr["RemainAmount"]),
                    Message = dr["message"].ToString(),
                    AddGoldTime = Convert.ToDateTime(dr["addgoldtime"]),
                    AddAmount = Convert.ToInt32(dr["AddAmount"]),
                    SubAmount = Convert.ToInt32(dr["SubAmount"]),
                    IsAddMoney = Convert.ToBoolean(dr["IsAddMoney"])
                });
            }
            return list;
        }


        /// <summary>
        /// 发布职位信息/金币管理 列表显示
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Page"></param>
        /// <param name="PageSize"></param>
        /// <param name="sqlAllFields"></param>
        /// <param name="RecordCount"></param>
        /// <param name="PageCount"></param>
        /// <returns></returns>
        private static DataTable List4Show(SearchKey Key, int Page, int PageSize, string sqlAllFields, out int RecordCount, out int PageCount)
        {
            HttpContext content = HttpContext.Current;
            //表名格式示例：tableA inner join tableB on tableB.ID=tableA.ID
            string sqlTable = "Qygoldmanage a";
            //查询条件示例：Column1 like 'K%'
            string sqlWhere =" and a.Amount>0 ";
            //排序字段示例：Column1 DESC,Column2 ASC
            string sqlOrderBy = "a.id desc ";
            //////以下是根据Key进行字段指定搜索

            //用户名
            if (!string.IsNullOrEmpty(Key.CompanyPName))
            {
                sqlWhere += " and a.qyname='" + CommonFunction.Str.StrEncode.FormatStr(Key.CompanyPName) + "' ";
            }
            //id号
            if (Key.ID.HasValue)
            {
                sqlWhere += " and a.ID=" + Key.ID.Value + " ";
            }
            //是否增加积分
            if (Key.IsAddMoney.HasValue)
            {
                sqlWhere += " and a.IsAddMoney=" + (Key.IsAddMoney.Value?1:0) + " ";
            }
            if (sqlWhere!="")
            {
                // Substring(5) drops the leading " and ", turning " and a.Amount>0  and a.ID=7 "
                // into "a.Amount>0  and a.ID=7 ". MyExecutePage then pages on key column a.id and
                // fills RecordCount and PageCount.
                sqlWhere = sqlWhere.Substring(5);
            }
            //////以上是根据Key进行字段指定搜索

            return BrivaNor.DAL.Basic.DB.MyExecutePage(sqlAllFields, sqlTable, sqlWhere, "a.id", sqlOrderBy, Page, PageSize, out RecordCount, out PageCount);
        }
    }
}
