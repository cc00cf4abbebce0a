/*
 * Exposes job fair listings to the page layer by forwarding each call unchanged to the data-access
 * class of the same name. Paged calls return the total record count and page count through out
 * parameters.
 */
using BrivaNor.DAL.JobFari;
using System.Data;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.Model.Soldaria.Models;

namespace BrivaNor.BLL.JobFari
{
    //招聘会
    public class JobFari
    {
        //从数据库取得招聘会基本信息
        public static DataTable List4Show(int Page, int PageSize, out int RecordCount, out int PageCount)
        {
            return BrivaNor.DAL.JobFari.JobFari.List4Show(Page, PageSize, out RecordCount, out PageCount);
        }

        public static DataTable ActiveJobFairs()
        {
            return BrivaNor.DAL.JobFari.JobFari.ActiveJobFairs();
        }

        public static DataTable NextJobFairs()
        {
            return BrivaNor.DAL.JobFari.JobFari.NextJobFairs();
        }

        /// <summary>
        /// Lists the companies taking part in one fair, paged the same way as List4Show.
        /// </summary>
        public static DataTable ListCompany4Show(int JobFaireID, int Page, int PageSize, out int RecordCount, out int PageCount)
        {
            return BrivaNor.DAL.JobFari.JobFari.ListCompany4Show(JobFaireID, Page, PageSize, out RecordCount, out PageCount);
        }
    }
}
