using System;

namespace BrivaNor.Model.Person.Resume.Model
{
    /// <summary>
    /// 教育经历段对象
    /// </summary>
	[Serializable]
    public class EducationHistoryListItem
    {
        /// <summary>
        /// 构造一个新实例
        /// </summary>
        public EducationHistoryListItem()
        {
            // Each new item takes the current clock ticks as its ID, so two items built within the
            // same tick share an ID; callers that look items up by ID rely on them being built
            // apart.
            ID = DateTime.Now.Ticks.ToString();
        }

        /// <summary>
        /// 标识
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 获取日期格式
        /// </summary>
        public string Date
        {
            // Full StartDate and EndDate strings win; otherwise the older numeric year and month
            // fields are used, e.g. 2005, 9, 0, 0 gives "2005年9月至今" because a zero end means still
            // ongoing.
            get
            {
                if (!string.IsNullOrEmpty(StartDate) && !string.IsNullOrEmpty(EndDate))
                { 
                    return StartDate + "至" + EndDate; 
                }
                else if (StartYear != 0)    //1.2.2 特殊处理以前的数据
                { 
                    return StartYear + "年" + StartMonth + "月" + (EndYear > 0 && EndMonth > 0 ? ("至" + EndYear + "年" + EndMonth + "月") : "至今");
                }
                else
                { 
                    // Neither form is present, so a dash is shown instead of an empty cell.
                    return "-"; 
                }
            }
        }

        /// <summary>
        /// 获取或设置开始日期        
        /// </summary>
        public string StartDate { get; set; }

        /// <summary>
        /// 获取或设置结束日期       
        /// </summary>
        public string EndDate { get; set; }        

        /// <summary>
        ///  获取或设置开始年
        /// </summary>
        public int StartYear { get; set; }

        /// <summary>
        /// 获取或设置开始月
        /// </summary>
        public int StartMonth { get; set; }

        /// <summary>
        /// 获取或设置结束年
        /// </summary>
        public int EndYear { get; set; }

        /// <summary>
        /// 获取或设置结束月
        /// </summary>
        public int EndMonth { get; set; }

        /// <summary>
        /// 获取或设置学校名称
        /// </summary>
        public string SchoolName { get; set; }

        /// <summary>
        /// 获取或设置学历类型
        /// </summary>
        public int EducationType { get; set; }

        /// <summary>
        /// 获取或设置学历类型名称
        /// </summary>
        public string EducationTypeName { get; set; }

        /// <summary>
        /// 获取或设置专业名称
        /// </summary>
        public string Profession { get; set; }        
    }
}
