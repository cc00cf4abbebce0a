/*
 * Turns a DictionaryType into a list of DicItem entries for selection lists. Most cases query a
 * lookup table shaped as id, pid and name, then flatten it with GetDicDataFromDatatable. Some
 * cases are built from enums through EnumHelper, and Gender is a fixed pair. A type no case
 * handles returns an empty list.
 */
using System.Data;
using System.Collections.Generic;
using System.Linq;
using BrivaNor.DAL.Basic;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Model.Dictionary.Model;

namespace BrivaNor.DAL.Dictionary
{
    public class DBDictionary
    {
        public static List<DicItem> GetDicData(DictionaryType DicType)
        {
            // This empty list is what the default case returns.
            List<DicItem> List = new List<DicItem>();
            DB myDB = new DB();
            DataTable dt = new DataTable();
            string strSql="";
            switch (DicType)
            { 
                case DictionaryType.FromType:
                    // Row order matters because the flattening keeps the query order for both
                    // parents and children; here higher OrderID values come first, with ties
                    // broken by id.
                    strSql="select id,pid,name from FromTree order by OrderID desc, id asc";
                    List = GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break;
                //招聘职位
                case DictionaryType.Job:
                    // JobTree carries real pid values, so its rows come back as parents each
                    // followed by their indented children.
                    strSql="select id,pid,name from JobTree order by orderID, id asc";
                    List=GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break;
                //所属行业
                case DictionaryType.Trade:
                    // Flat tables alias a constant 0 as pid so every row counts as top level. The
                    // aliases also matter because the flattener reads the id, PID and Name
                    // columns, which DataTable resolves without regard to case.
                    strSql="select id,0 as pid,name from TradeTree ";
                    List=GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break;
                //工作状态
		        case DictionaryType.PersonNowStatus:
                    // The key column has a different name here, so it is aliased to id for the
                    // flattener.
                    strSql="select PersonNowStatus_ID as id,0 as pid,name from PersonNowStatus ";
                    List=GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break;       
                //求职状态
                case DictionaryType.GetJobStatus:
                    strSql = "select CanGoWorkStatus_ID as id,0 as pid,name from CanGoWorkStatus ";                
                    List=GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break;      
                //发布日期
                case  DictionaryType.PublishDate:
                    // Enum-based cases skip the database and the flattener.
                    List = EnumHelper.Enum2DicItem(typeof(BrivaNor.Model.Company.Post.Enums.PublishDateType), true);
                    break;
                //简历状态
                case DictionaryType.ResumeStatus:
                    List = EnumHelper.Enum2DicItem(typeof(BrivaNor.Model.Person.Resume.Enums.ResumeStatus), true);
                    break;
                //经验要求
                case DictionaryType.ExpRequire:               
                    strSql="select id,0 as pid,name from ExperienceType ";
                    List=GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break;
                //学历
                case DictionaryType.EducationRequire:            
                    strSql="select id,0 as pid,name from EducationType ";
                    List=GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break;
                //公司类别
                case DictionaryType.CompanyType:
                    strSql = "select id,0 as pid,name from CompanyType ";
                    List = GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break;
                //月薪类别
                case DictionaryType.Salary:
                    strSql = "select id,0 as pid,name from SalaryType ";
                    List = GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break; 
                    //月薪类别（猎头职位使用）
                case DictionaryType.HunterSalary:
                    strSql = "select id,0 as pid,name from HunterSalaryType ";
                    List = GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break; 
                //公司规模
                case DictionaryType.CompanySize:
                    strSql = "select id,0 as pid,name from CompanySizeType ";
                    List = GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break; 
                 //工作类型
                case DictionaryType.JobType:
                    List = EnumHelper.Enum2DicItem(typeof(JobType), true);
                    break;
                 //婚姻状况
                case DictionaryType.MaritalStatus:

                    strSql = "select id,0 as pid,name from MaritalStatus ";
                    List = GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break;
                 //证件类型
                case DictionaryType.CredentialsType:

                    strSql = "select id,0 as pid,name from CredentialsType ";
                    List = GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break; 
                //国籍
                case DictionaryType.Nationality:                    
                    strSql = "select id,0 as pid,name from Country ";
                    List = GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break;
                //政治面貌
                case DictionaryType.PoliticalLandscape:

                    strSql = "select id,0 as pid,name from PoliticalLandscape ";
                    List = GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break;

                //语言
                case DictionaryType.Language:

                     // The Language table names its text column langname, so it is aliased to
                     // name.
                     strSql = "select id,0 as pid,langname as name from Language ";
                    List = GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break;
                 case DictionaryType.ComputerSkills:

                    strSql = "select ComputerSkills_id as id,0 as pid, name from ComputerSkills ";
                    List = GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break;

                 case DictionaryType.MandarinLevel:

                    strSql = "select MandarinLevel_id as id,0 as pid, name from MandarinLevel ";
                    List = GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break;
                 case DictionaryType.BankType:

                    strSql = "select id,0 as pid, name from BankType ";
                    List = GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break;
                 case DictionaryType.AgeType:

                    strSql = "select id,0 as pid, name from AgeType ";
                    List = GetDicDataFromDatatable(myDB.GetDataTable(strSql));
                    break;

                case DictionaryType.Gender:
                        // The fixed values are "1" and "0"; PID is not set on these items.
                        List = new List<DicItem>();
                        List.Add(new DicItem { Name = "男", Value = "1" });
                        List.Add(new DicItem { Name = "女", Value = "0" });
                    break;
                // Unhandled types keep the empty list created at the start.
                default:
                    break;

            }                                                  
            return List;
                        
        }
    
        //生成列表项
        public static List<DicItem> GetDicDataFromDatatable(DataTable dt)
        {
            // First copies every row into DicItem objects, keeping the values as strings, so a pid
            // of 0 is compared as "0".
            List<DicItem> ListTotal = new List<DicItem>();
            foreach (DataRow dr in dt.Rows)
            {
                ListTotal.Add(
                                    new DicItem
                                    {
                                        Value = dr["id"].ToString(),
                                        PID= dr["PID"].ToString(),
                                        Name = dr["Name"].ToString()
                                    });
            }
            //第一级
            List<DicItem> List = ListTotal.Where(x => x.PID == "0").ToList<DicItem>();
            List<DicItem> ListFinal = new List<DicItem>();
            foreach (var item1 in List)
            {
                ListFinal.Add(item1);

                // Children keep their query order. ToList takes a snapshot before the names are
                // changed below.
                foreach(var item2 in ListTotal.Where(x => x.PID == item1.Value).ToList())
                {
                    // The two full-width spaces indent children under their parent for display.
                    // This changes the same object held in ListTotal, so if two top-level items
                    // shared one Value, the child would be prefixed and added twice.
                    item2.Name ="　　"+ item2.Name;
                    ListFinal.Add(item2);
                }

            }

            
            // The list is returned ready to bind; its order is the display order.
            return ListFinal;
        }
    }
}
