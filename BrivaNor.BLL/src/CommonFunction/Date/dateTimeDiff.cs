/*
 * Computes the gap between two dates, either as a TimeSpan or as whole years, months or days. The
 * string overloads parse their input and delegate to the DateTime overloads, and DateSpan formats
 * the year-month result as Chinese text. Every overload puts the later date first, so swapping the
 * arguments never changes the result.
 */
using System;

namespace BrivaNor.BLL.CommonFunction.Date
{
    /// <summary>
    /// 比较两个时间相差结果的控制类
    /// </summary>
    public static class dateTimeDiff
    {
        #region 返回两个时间相差几天几时几分几秒

        /// <summary>
        /// 返回两个时间相差几天几时几分几秒
        /// </summary>
        /// <param name="d1">用于比较的时间一</param>
        /// <param name="d2">用于比较的时间二</param>
        public static TimeSpan toResult(string d1, string d2)
        {
            // Any parse failure, including null input, is replaced by a plain Exception with a
            // fixed message.
            try
            {
                DateTime _d1 = DateTime.Parse(d1);
                DateTime _d2 = DateTime.Parse(d2);
                return toResult(_d1, _d2);
            }
            catch
            {
                throw new Exception("字符串参数不正确!");
            }

        }

        /// <summary>
        /// 返回两个时间相差几天几时几分几秒
        /// </summary>
        /// <param name="d1">用于比较的时间</param>
        /// <param name="d2">用于比较的时间</param>
        public static TimeSpan toResult(DateTime d1, DateTime d2)
        {
            TimeSpan ts;
            // The earlier date is subtracted from the later one, which keeps the TimeSpan
            // non-negative.
            if (d1 > d2)
            {
                ts = d1 - d2;
            }
            else
            {
                ts = d2 - d1;
            }
            return ts;
        }
        #endregion

        #region  返回两个时间相差年月日时分等信息
        /// <summary>
        /// 返回两个时间相差年月日等信息
        /// </summary>
        /// <param name="d1">用于比较的时间</param>
        /// <param name="d2">用于比较的时间</param>
        /// <param name="drf">返回结果集合的格式与返回的值的数量</param>
        /// <remarks>
        /// 返回值的的次序是与枚举的值，如，toResult(DateTime.Now, DateTime.Now, diffResultFormat.yymm)返回的数组0就代表年,1代表月;
        /// </remarks>
        public static int[] toResult(DateTime d1, DateTime d2, diffResultFormat drf)
        {
            DateTime dt_1;
            DateTime dt_2;
            if (d1 > d2)
            {
                dt_1 = d1;
                dt_2 = d2;
            }
            else
            {
                dt_1 = d2;
                dt_2 = d1;
            }

            int year;
            int month;

            int year1 = dt_1.Year;
            int month1 = dt_1.Month;
            // A month counts only once the later date's day reaches the earlier date's day. From
            // 31 January to 30 March, month1 drops from 3 to 2, giving 0 years and 1 month; the
            // time of day plays no part here.
            if (dt_1.Day < dt_2.Day)
            {
                month1--;
            }
            // This borrows a year. From 15 November to 20 February of the next year, month1 is 2,
            // which is below 11, so year1 drops by one and month1 becomes 14, giving 0 years and 3
            // months.
            if (month1 < dt_2.Month)
            {
                year1--;
                month1 = month1 + 12;
            }
            year = year1 - dt_2.Year;
            month = month1 - dt_2.Month;
            // dd ignores the year-month result and uses TimeSpan.Days, which counts whole 24-hour
            // periods, so a gap of 23 hours gives 0.
            if (drf == diffResultFormat.dd)
            {
                TimeSpan ts = dt_1 - dt_2;
                return new int[] { ts.Days };
            }
            else if (drf == diffResultFormat.mm)
            {
                // The total is in months, so 1 year and 3 months gives 15.
                return new int[] { month + year * 12 };
            }
            else if (drf == diffResultFormat.yy)
            {
                return new int[] { year };
            }
            else
            {
                // yymm and any value outside the enum land here and return two elements: years,
                // then months.
                return new int[] { year, month };
            }
        }


        /// <summary>
        /// 返回两个时间相差年月日等信息
        /// </summary>
        /// <param name="d1">用于比较的时间</param>
        /// <param name="d2">用于比较的时间</param>
        /// <param name="drf">返回结果集合的格式与返回的值的数量</param>
        /// <remarks>
        /// 返回值的的次序是与枚举的值，如，toResult(DateTime.Now.ToString(), DateTime.Now.ToString(), diffResultFormat.yymm)返回的数组0就代表年,1代表月;
        /// </remarks>
        public static int[] toResult(string d1, string d2, diffResultFormat drf)
        {
            try
            {
                DateTime _d1 = DateTime.Parse(d1);
                DateTime _d2 = DateTime.Parse(d2);
                return toResult(_d1, _d2, drf);
            }
            catch
            {
                throw new Exception("字符串参数不正确!");
            }


        }
        #endregion

        public static string DateSpan(object date1,object date2)
        {
            // The year part is left out when it is zero, so a gap of 0 years and 5 months reads
            // "5个月".
            int[] a = toResult(Convert.ToDateTime(date1), Convert.ToDateTime(date2), diffResultFormat.yymm);
            if (a[0] > 0)
                return string.Format("{0}年{1}个月", a[0], a[1]);
            else
                return string.Format("{0}个月", a[1]);
        }
    }
    /// <summary>
    /// 控制方法返回的结果格式
    /// </summary>
    public enum diffResultFormat
    {
        /// <summary>
        /// These values choose the shape of the array toResult returns: two elements for yymm and
        /// one for each of the others.
        /// </summary>
        yymm = 0,
        yy = 1,
        mm = 2,
        dd = 3
    }
}
