/*
 * Reads job fairs and their exhibitors from JobFair and JobFair_Company, always keeping only rows
 * with isPast=1. The results come either as pages through DB.MyExecutePage or as whole tables
 * through DbHelper.ExecuteTable.
 */
using System.Data;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.JobFari
{
    public class JobFari
    {



        /// <summary>
        /// 获取指定招聘会的参加招聘企业列表
        /// </summary>
        public static DataTable ListCompany4Show(int JobFaireID, int Page, int PageSize, out int RecordCount, out int PageCount)
        {
            // The left join keeps exhibitors that have no matching Company_Basemeans row, and
            // their account name becomes ''. If several rows share one qyname, the exhibitor
            // appears once for each.
            string strCols = "a.*,isnull(pname,'') as company_account_name";
            string strTable = " JobFair_Company a left join Company_Basemeans b on a.qyname=b.qyname ";
            string strWhere = " a.ispast=1 and a.ccid = " + JobFaireID.ToString();
            string strOrder = " a.id desc ";
            return DB.MyExecutePage(strCols, strTable, strWhere, "a.id", strOrder, Page, PageSize, out RecordCount, out PageCount);
        }


        public static DataTable List4Show(int Page, int PageSize, out int RecordCount, out int PageCount)
        {
            // The comparisons are strict, so a fair whose StartDate equals the current time is
            // neither future nor processing and is labelled ended, as is a fair with NULL dates.
            string strCols = @" *,case when StartDate>getdate() then 'future' when StartDate<getdate() and EndDate>getdate() then 'processing' else 'ended' end as [status]  ";
            string strTable = " JobFair a ";
            string strWhere = " a.isPast=1 ";
            string strOrder = " a.StartDate desc,a.id desc ";
            return DB.MyExecutePage(strCols, strTable, strWhere, "a.id", strOrder, Page, PageSize, out RecordCount, out PageCount);
        }

        public static DataTable ActiveJobFairs()
        {
            // An EndDate later than now keeps both upcoming fairs and fairs already running.
            string strSQL = "select * from JobFair a where a.isPast=1 and EndDate>getdate() order by a.StartDate desc,a.id desc ";
            return DbHelper.ExecuteTable(strSQL);
        }

        public static DataTable NextJobFairs()
        {
            // Returns the earliest upcoming fair, with ties broken by the lowest id; the table is
            // empty when none is scheduled.
            string strSQL = "select top 1 * from JobFair a where a.isPast=1 and StartDate>getdate() order by a.StartDate asc,a.id asc ";
            return DbHelper.ExecuteTable(strSQL);
        }
    }
}
