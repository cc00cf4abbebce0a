/*
 * One job in a person's work history: employer, department, industry, company type and job
 * category, each category held as an ID with its display name, plus a description. The period can
 * be held in two ways: as free text in StartDate and EndDate, or as numeric year and month fields.
 * The Date property turns whichever form is filled into one display string.
 */
using System;
using Newtonsoft.Json;

namespace BrivaNor.Model.Person.Resume.Model
{
    /// <summary>
    /// 工作经验列表项
    /// </summary>
    [Serializable]
    public class WorkHistoryListItem
    {
        public WorkHistoryListItem()
        {
            // The ID is the creation tick count as text. A value read from JSON replaces it,
            // because the setter runs after the constructor.
            this.ID = DateTime.Now.Ticks.ToString();
        }

        /// <summary>
        /// ID
        /// </summary>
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
                    // Text dates win only when both are non-empty, so "2015.3" and "2017.6" give
                    // "2015.3 至 2017.6". If only one of them is filled, this branch is skipped and
                    // the numeric fields are tried.
                    return this.StartDate + " 至 " + this.EndDate;
                }

                //用于按年选择
                if (this.StartYear != 0)
                {
                    // The end shows only when EndYear and EndMonth are both positive, otherwise
                    // the text ends in 至今 ("up to now"). For example, start 2015/3 with end 2017/6
                    // gives "2015年3月 至 2017年6月", and with no end it gives "2015年3月至今". StartMonth
                    // prints as stored, even 0.
                    return this.StartYear + "年" + this.StartMonth + "月" + (this.EndYear > 0 && this.EndMonth > 0 ? " 至 " + this.EndYear + "年" + this.EndMonth + "月" : "至今");
                }
                // Reached when the text pair is incomplete and StartYear is 0.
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
        /// 单位名称
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        public string Department { get; set; }


        /// <summary>
        /// 行业的ID
        /// </summary>
        public int CompanyTrade { get; set; }
        /// <summary>
        /// 行业的名称
        /// </summary>
        public string CompanyTradeName { get; set; }


        /// <summary>
        /// 单位类型ID
        /// </summary>
        public int CompanyType { get; set; }
        /// <summary>
        /// 单位类型名称
        /// </summary>
        public string CompanyTypeName { get; set; }


        /// <summary>
        /// 所在的职位类型ID
        /// </summary>
        public int JobTree { get; set; }
        /// <summary>
        /// 所在的职位类型名称
        /// </summary>
        public string JobTreeName { get; set; }

        /// <summary>
        /// 工作描述
        /// </summary>
        public string Introduce { get; set; }
    }
}
