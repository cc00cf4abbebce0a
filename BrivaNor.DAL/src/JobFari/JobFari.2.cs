/*
 * Reads job fairs and their companies from JobFair and JobFair_Company, returning only rows whose
 * isPast flag is 1. The two list methods pass a column list, table expression, filter, key column
 * and sort order to DB.MyExecutePage, which pages the rows and assigns RecordCount and PageCount;
 * the other two query JobFair directly against the database clock.
 */
using System.Data;
using BrivaNor.DAL.Basic;

namespace BrivaNor.DAL.JobFari
{
    public class JobFari
    {
        /// <summary>
        /// 得到一个招聘会的参加公司
        /// </summary>
        /// <param name="JobFaireID"></param>
        /// <returns></returns>
        public static DataTable ListCompany4Show(int JobFaireID, int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {
            string Field = "a.*,isnull(pname,'') as company_account_name";
            // The left join keeps companies whose qyname has no match in Company_Basemeans; for
            // those, company_account_name is ''.
            string tablename = " JobFair_Company a left join Company_Basemeans b on a.qyname=b.qyname ";

            string strWhere = " a.ispast=1 and a.ccid = " + JobFaireID.ToString();
            string strOrderby = " a.id desc ";

            return DB.MyExecutePage(Field, tablename, strWhere, "a.id", strOrderby, Page, PageSize, out RecordCount, out PageCount);
        }

        public static DataTable List4Show(int Page, int PageSize, ref int RecordCount, ref int PageCount)
        {

            // A fair that starts exactly at the current time, or has a null date, falls through to
            // 'ended'.
            string Field = " *,case when StartDate>getdate() then 'future' when StartDate<getdate() and EndDate>getdate() then 'processing' else 'ended' end as [status]  ";
            string tablename = " JobFair a ";

            string strWhere = " a.isPast=1 ";
            string strOrderby = " a.StartDate desc,a.id desc ";

            return DB.MyExecutePage(Field, tablename, strWhere, "a.id", strOrderby, Page, PageSize, out RecordCount, out PageCount);
        }
        public static DataTable ActiveJobFairs()
        {
            // EndDate after now covers both running and upcoming fairs.
            return DbHelper.ExecuteTable("select * from JobFair a where a.isPast=1 and EndDate>getdate() order by a.StartDate desc,a.id desc ");
        }
        public static DataTable NextJobFairs()
        {

            // Returns the earliest upcoming fair, with the lowest id winning a tie, or an empty
            // table when none is scheduled.
            return DbHelper.ExecuteTable("select top 1 * from JobFair a where a.isPast=1 and StartDate>getdate() order by a.StartDate asc,a.id asc ");
        }
    }
}
