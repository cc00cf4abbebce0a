/*
 * A compact resume row for lists. It holds identity, school, sex, photo, age and the wanted job
 * category, city and salary, together with education and experience levels. Each of these is
 * stored as an ID with its display name, plus added and updated times. Two read-only properties
 * derive display text from the stored fields: a padded resume number from ResumeID, and a masked
 * name from RealName and Sex.
 */
using BrivaNor.Model.Person.Resume.Enums;
using System;

namespace BrivaNor.Model.Person.Resume.Model
{
    /// <summary>
    /// 简历列表的简历项
    /// </summary>
    public class ResumeListItemMini
    {
        /// <summary>
        /// 简历的编号
        /// </summary>
        public string ResumeNun
        {
            // Pads ResumeID to at least six digits after the "JL" prefix. For example, 42 gives
            // JL000042 and 1234567 gives JL1234567. A negative ID keeps its minus sign after the
            // prefix, so -42 gives JL-000042.
            get { return "JL" + this.ResumeID.ToString("000000"); }
        }
        /// <summary>
        /// 简历的ID
        /// </summary>
        public int ResumeID { get; set; }


        /// <summary>
        /// 个人姓名
        /// </summary>
        public string RealName { get; set; }

        /// <summary>
        /// 毕业院校
        /// </summary>
        public string School { get; set; }

        /// <summary>
        /// 隐藏后的个人姓名（只保留姓 eg:王先生）
        /// </summary>
        public string GetHideName
        {
            get
            {
                // An empty or null RealName shows as "-", which also keeps Substring from running
                // on an empty string.
                if (String.IsNullOrEmpty(RealName)) return "-";
                // Only the first character is kept, taken as the family name. The title for Mr is
                // added only when Sex is exactly "男" (male); any other value, including null or
                // unexpected text, gets the title for Ms. A name starting with 王 therefore becomes
                // 王先生 or 王女士.
                if (this.Sex == "男") return RealName.Substring(0, 1) + "先生";
                else return RealName.Substring(0, 1) + "女士";
            }
        }



        /// <summary>
        /// 性别
        /// </summary>
        public string Sex { get; set; }

        /// <summary>
        /// 照片
        /// </summary>
        public string Picture { get; set; }

        /// <summary>
        /// 工作年限
        /// </summary>
        public string WorkYears { get; set; }

        /// <summary>
        /// 年龄
        /// </summary>
        public string Age { get; set; }


        /// <summary>
        /// 个人的唯一性标识
        /// </summary>
        public string PName { get; set; }
        /// <summary>
        /// 求职类型
        /// </summary>
        public string JobType { get; set; }

        /// <summary>
        /// 期望职位分类的ID
        /// </summary>
        public int JobTreeID { get; set; }

        /// <summary>
        /// 期望职位分类的名称
        /// </summary>
        public string JobTreeName { get; set; }

        /// <summary>
        /// 专业名称
        /// </summary>
        public string Professional { get; set; }

        /// <summary>
        /// 学历类型的ID
        /// </summary>
        public int EducationTypeID { get; set; }

        /// <summary>
        /// 学历类型的名称
        /// </summary>
        public string EducationTypeName { get; set; }

        /// <summary>
        /// 工作经验的ID
        /// </summary>
        public int ExperienceID { get; set; }

        /// <summary>
        /// 工作经验的名称
        /// </summary>
        public string ExperienceName { get; set; }

        /// <summary>
        /// 期望工作地的ID
        /// </summary>
        public int WorkCityID { get; set; }

        /// <summary>
        /// 期望工作地的名称
        /// </summary>
        public string WorkCityName { get; set; }

        /// <summary>
        /// 期望薪资的Id
        /// </summary>
        public int SalaryTypeID { get; set; }

        /// <summary>
        /// 期望薪资的名称
        /// </summary>
        public string SalaryTypeName { get; set; }


        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime { get; set; }

        /// <summary>
        /// 上次更新时间
        /// </summary>
        public DateTime LatestUpdate { get; set; }
    }
}
