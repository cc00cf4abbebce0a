using System.Web;
using System;

namespace BrivaNor.Model.Company.Download.Model
{
    /// <summary>
    /// 企业下载简历Item ListItem
    /// </summary>
    public class DownloadListItem
    {        
        /// <summary>
        /// 简历编号
        /// </summary>
        /// <example>JL010244</example>
        public string ResumeNun
        {
            // Pads the ID to six digits, e.g. 10244 becomes "JL010244"; IDs over 999999 simply
            // print longer.
            get { return "JL" + ResumeID.ToString("000000"); }
        }
        
        /// <summary>
        /// ID
        /// </summary>
        ///<example>1</example>
        public int DownloadID { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        ///<example>10244</example>
        public int ResumeID { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        ///<example>男</example>
        public string Sex { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string RealName { get; set; }

        /// <summary>
        /// 学校名称
        /// </summary>
        public string School { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        ///<example>/Content/Images/B_M.gif</example>
        public string Picture { get; set; }

        /// <summary>
        /// 工龄
        /// </summary>
        ///<example>3</example>
        public string WorkYears { get; set; }

        /// <summary>
        /// 年龄
        /// </summary>
        ///<example>46</example>
        public string Age { get; set; }

        /// <summary>
        /// 拼音
        /// </summary>
        public string PName { get; set; }

        /// <summary>
        /// 工作类型
        /// </summary>
        public string JobType { get; set; }

        /// <summary>
        /// 职位类型ID
        /// </summary>
        /// <example>1004</example>
        public string JobTreeID { get; set; }

        /// <summary>
        /// 职位类型名称
        /// </summary>
        ///<example>美工设计（平面）</example>
        public string JobTreeName { get; set; }

        /// <summary>
        /// 专业
        /// </summary>
        public string Professional { get; set; }

        /// <summary>
        /// 学历ID
        /// </summary>
        ///<example>19</example>
        public int EducationTypeID { get; set; }

        /// <summary>
        /// 学历
        /// </summary>
        ///<example>大专</example>
        public string EducationTypeName { get; set; }

        /// <summary>
        /// 工作经验ID
        /// </summary>
        ///<example>16</example>
        public int ExperienceID { get; set; }

        /// <summary>
        /// 工作经验
        /// </summary>
        ///<example>不限</example>
        public string ExperienceName { get; set; }

        /// <summary>
        /// 所在城市ID
        /// </summary>
        ///<example>5</example>
        public int NowCityID { get; set; }

        /// <summary>
        /// 所在城市
        /// </summary>
        ///<example>长沙</example>
        public string NowCityName { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        ///<example>2008-9-18 16:45:00</example>
        public DateTime AddTime { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        ///<example>2008-9-18 16:45:00</example>
        public DateTime LatestUpdate { get; set; }

        /// <summary>
        /// 下载的时间
        /// </summary>
        ///<example>2008-9-18 16:45:00</example>
        public DateTime DownloadDate { get; set; }
    }
}
