/*
 * Builds option lists for a DictionaryType. Most types come from one lookup table each, a few come
 * from enums, and one comes from a fixed list. Every query aliases its columns to id, pid and name
 * because GetDicDataFromDatatable reads exactly those, and flat tables supply a constant pid of 0
 * so every row becomes a top-level item. The flattener outputs each root followed by its direct
 * children and indents child names with whitespace, so a dropdown shows a two-level tree. Common
 * reuses the same flattener for its own JobTree queries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using BrivaNor.Model.Dictionary.Model;
using BrivaNor.DAL.Basic;
using BrivaNor.Model.Dictionary.Enums;

namespace BrivaNor.DAL.Dictionary
{
    public class DBDictionary
    {
        /// <summary>
        /// Any DictionaryType value without a case here returns an empty list.
        /// </summary>
        public static List<DicItem> GetDicData(DictionaryType DicType)
        {
            List<DicItem> Results = new List<DicItem>();
            DB db = new DB();
            DataTable dt = new DataTable();
            string sql = "";
            switch (DicType)
            {
                case DictionaryType.FromTreeLike:
                    // FromTree keeps its real pid, so it comes back as roots with indented
                    // children, each level in the OrderID-descending order of the query.
                    sql = @"select id,pid,name from FromTree order by OrderID desc, id asc";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.JobType:
                    sql = @"select id,pid,name from JobTree order by orderID, id asc";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.TradeType:
                    // TradeTree has no parent column, so pid is fixed at 0; rows sort by paixu
                    // descending, then by the highest id first.
                    sql = @"select id,0 as pid,name from TradeTree order by paixu desc, id desc";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.PersonCurrentStatus:
                    // Tables with a differently named key alias it to id so the flattener finds
                    // the column.
                    sql = @"select PersonNowStatus_ID as id,0 as pid,name from PersonNowStatus ";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.PersonCanGoToWork:
                    sql = @"select CanGoWorkStatus_ID as id,0 as pid,name from CanGoWorkStatus ";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.PostPublishDateType:
                    // Enum-backed lists skip the database and are built by EnumHelper.Enum2DicItem
                    // from the enum type.
                    Results = Basic.EnumHelper.Enum2DicItem(typeof(BrivaNor.Model.Company.Post.Enums.PublishDateType), true);
                    break;
                case DictionaryType.ResumeStatus:
                    Results = Basic.EnumHelper.Enum2DicItem(typeof(BrivaNor.Model.Person.Resume.Enums.ResumeStatus), true);
                    break;
                case DictionaryType.ExperienceType:
                    sql = @"select id,0 as pid,name from ExperienceType ";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.EducationType:
                    sql = @"select id,0 as pid,name from EducationType ";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.CompanyType:
                    sql = @"select id,0 as pid,name from CompanyType ";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.SalaryType:
                    sql = @"select id,0 as pid,name from SalaryType ";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.HunterSalaryType:
                    sql = @"select id,0 as pid,name from HunterSalaryType ";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.CompanySizeType:
                    sql = @"select id,0 as pid,name from CompanySizeType ";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.JobNature:
                    // JobNature reads the JobType enum, which is not the JobTree table used for
                    // DictionaryType.JobType.
                    Results = Basic.EnumHelper.Enum2DicItem(typeof(JobType), true);
                    break;
                case DictionaryType.MaritalStatus:
                    sql = @"select id,0 as pid,name from MaritalStatus ";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.CredentialType:
                    sql = @"select id,0 as pid,name from CredentialsType ";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.Country:
                    sql = @"select id,0 as pid,name from Country ";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.PoliticalLandscape:
                    sql = @"select id,0 as pid,name from PoliticalLandscape ";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.Language:
                    sql = @"select id,0 as pid,langname as name from Language ";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.ComputerSkill:
                    sql = @"select ComputerSkills_id as id,0 as pid, name from ComputerSkills ";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.MandarinLevel:
                    sql = @"select MandarinLevel_id as id,0 as pid, name from MandarinLevel ";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.BankType:
                    sql = @"select id,0 as pid, name from BankType ";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.AgeType:
                    sql = @"select id,0 as pid, name from AgeType ";
                    Results = GetDicDataFromDatatable(db.GetDataTable(sql));
                    break;
                case DictionaryType.Sex:
                    // Sex is a fixed list with values "1" and "0", built without a query.
                    Results = new List<DicItem>{ 
                        new DicItem{ Name="男", Value="1"},
                        new DicItem{ Name="女", Value="0"}
                    };
                    break;
            }
            return Results;
        }

        /// <summary>
        /// Turns id/PID/Name rows into a list with each root followed by its children; DataTable
        /// column lookup falls back to case-insensitive matching, so the lowercase aliases in the
        /// queries match.
        /// </summary>
        public static List<DicItem> GetDicDataFromDatatable(DataTable dt)
        {
            List<DicItem> Results = new List<DicItem>();
            foreach (DataRow dr in dt.Rows)
            {
                // Every value is converted to a string, so the pid checks below compare strings,
                // and a DBNull id or pid becomes an empty string.
                Results.Add(new DicItem() { Value = dr["id"].ToString(), PID = dr["PID"].ToString(), Name = dr["Name"].ToString() });
            }
            // Only rows whose PID is exactly "0" become roots, and rows whose parent is not a root
            // never appear: rows (1,0,A), (2,1,B), (3,2,C) give A, then indented B, and C is
            // dropped.
            List<DicItem> fuCeng = Results.Where(x => x.PID == "0").ToList();
            List<DicItem> WantReturn = new List<DicItem>();
            foreach (DicItem fu in fuCeng)
            {
                WantReturn.Add(fu);
                // The children of each root are found by scanning the full list, in their original
                // row order.
                foreach (DicItem zi in Results.Where(x => x.PID == fu.Value).ToList())
                {
                    // The prefix changes the shared item itself, so if two roots have the same id,
                    // a child is added under both and its name is prefixed twice.
                    zi.Name = "　   　" + zi.Name;
                    WantReturn.Add(zi);
                }
            }
            return WantReturn;
        }
    }
}
