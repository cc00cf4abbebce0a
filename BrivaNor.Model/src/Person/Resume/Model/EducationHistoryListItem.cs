/*
 * One school in a person's education history: school name, education level as ID and name, and
 * major. The period is kept either as free text or as numeric year and month fields. Date builds
 * the display text by the same rules as the work-history item, but with no spaces around 至.
 */
using System;
using Newtonsoft.Json;

namespace BrivaNor.Model.Person.Resume.Model
{
    /// <summary>
    /// 教育经历列表项
    /// </summary>
    [Serializable]
    public class EducationHistoryListItem
    {

        public EducationHistoryListItem()
        {
            // Creation tick count as text, replaced by the stored value when the item is read from
            // JSON.
            this.ID = DateTime.Now.Ticks.ToString();
        }
        public string ID { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        public string Date
        {
            get
            {
                //用于文本的输入
                if (!String.IsNullOrEmpty(this.StartDate) && !String.IsNullOrEmpty(this.EndDate))
                {
                    // Used only when both texts are non-empty, so "2010.9" and "2014.6" give
                    // "2010.9至2014.6".
                    return this.StartDate + "至" + this.EndDate;
                }

                //用于按年选择
                if (this.StartYear != 0)
                {
                    // Start 2010/9 with end 2014/6 gives "2010年9月至2014年6月". A zero or negative end
                    // year or month gives "2010年9月至今" instead.
                    return this.StartYear + "年" + this.StartMonth + "月" + (this.EndYear > 0 && this.EndMonth > 0 ? "至" + this.EndYear + "年" + this.EndMonth + "月" : "至今");
                }
                // Returned when the text pair is incomplete and no start year is set.
                return "-";
            }
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string StartDate { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndDate { get; set; }


        /// <summary>
        /// 开始年份
        /// </summary>
        public int StartYear { get; set; }
        /// <summary>
        /// 开始月份
        /// </summary>
        public int StartMonth { get; set; }
        /// <summary>
        /// 结束年份
        /// </summary>
        public int EndYear { get; set; }
        /// <summary>
        /// 结束月份
        /// </summary>
        public int EndMonth { get; set; }





        /// <summary>
        /// 学校名称
        /// </summary>
        public string SchoolName { get; set; }


        /// <summary>
        /// 学历级别的ID
        /// </summary>
        public int EducationType { get; set; }
        /// <summary>
        /// 学历级别的名称
        /// </summary>
        public string EducationTypeName { get; set; }

        /// <summary>
        /// 专业名称
        /// </summary>
        public string Profession { get; set; }

    }
}
