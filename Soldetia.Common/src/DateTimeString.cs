/*
 * Date helpers with no shared state. Three week-of-year numberings all start from the weekday of
 * January 1 of the date's year and count days from there. GetPeriod returns the first and last day
 * of the day, Monday-to-Sunday week, month or year that contains a date.
 */
using System;

namespace Soldetia.Common
{
    public class DateTimeString
    {
        /// <summary>
        /// 计算ISO-C定义的年第几周，（国际惯例）一周从周日开始
        /// </summary>
        /// <param name="today">要计算的日期</param>
        /// <returns>C－定义的年第几周</returns>
        public static int CalcWeekOfYear(System.DateTime today)
        {
            //首先计算该年首日的日期
            System.DateTime firstDay = today.AddDays(-1 * today.DayOfYear + 1);
            //计算周几，作为第一周的周长
            int firstDayWeek = Convert.ToInt32(firstDay.DayOfWeek);

            // DayOfWeek as int runs Sunday=0 to Saturday=6, so weeks turn over on Sunday. Example:
            // year starts on a Wednesday (3), day 5 is a Sunday: (5-1+3)/7+1 = 2. Since (n-1)/7+1
            // equals ceil(n/7) for n ≥ 1, this matches CalcWeekOfYear_International.
            return (today.DayOfYear - 1 + firstDayWeek) / 7 + 1;
        }

        /// <summary>
        /// 计算中国人的年第几周，（中国习惯）一周从周一开始
        /// </summary>
        /// <param name="today">要计算的日期</param>
        /// <returns>中国年第几周</returns>
        public static int CalcWeekOfYear_China(System.DateTime today)
        {
            // The offset for January 1 counts days since Monday, so days before the year's first
            // Monday fill a partial week 1.
            int todayOfYear = today.DayOfYear;
            int firstDayWeek = 0;
            int weekresult = 0;
            //首先计算该年首日的日期
            System.DateTime firstDay = today.AddDays(-1 * todayOfYear + 1);
            switch (firstDay.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    firstDayWeek = 0;
                    break;
                case DayOfWeek.Tuesday:
                    firstDayWeek = 1;
                    break;
                case DayOfWeek.Wednesday:
                    firstDayWeek = 2;
                    break;
                case DayOfWeek.Thursday:
                    firstDayWeek = 3;
                    break;
                case DayOfWeek.Friday:
                    firstDayWeek = 4;
                    break;
                case DayOfWeek.Saturday:
                    firstDayWeek = 5;
                    break;
                case DayOfWeek.Sunday:
                    firstDayWeek = 6;
                    break;
                default:
                    break;
            }
            // The offset shifts the day number as if the year began on a Monday, then the week is
            // ceil(day/7). Example: year starts on a Wednesday (offset 2). Day 5 is a Sunday: 7
            // gives week 1. Day 6 is a Monday: 8 gives 1 remainder 1, so week 2.
            todayOfYear += firstDayWeek;
            weekresult = todayOfYear / 7;

            // A non-zero remainder means a started week, so the truncated quotient is rounded up.
            if ((todayOfYear % 7) > 0)
                weekresult++;

            return weekresult;
        }
        /// <summary>
        /// 计算国际惯例的年第几周， （国际惯例）一周从周日开始
        /// </summary>
        /// <param name="today">要计算的日期</param>
        /// <returns>国际惯例的年第几周</returns>
        public static int CalcWeekOfYear_International(System.DateTime today)
        {
            int todayOfYear = today.DayOfYear;
            int firstDayWeek = 0;
            int weekresult = 0;
            //首先计算该年首日的日期
            System.DateTime firstDay = today.AddDays(-1 * todayOfYear + 1);
            // Here the offset counts days since Sunday, Sunday=0 to Saturday=6, so weeks turn over
            // on Sunday. The default branch is never taken because DayOfWeek has exactly these
            // seven values.
            switch (firstDay.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    firstDayWeek = 1;
                    break;
                case DayOfWeek.Tuesday:
                    firstDayWeek = 2;
                    break;
                case DayOfWeek.Wednesday:
                    firstDayWeek = 3;
                    break;
                case DayOfWeek.Thursday:
                    firstDayWeek = 4;
                    break;
                case DayOfWeek.Friday:
                    firstDayWeek = 5;
                    break;
                case DayOfWeek.Saturday:
                    firstDayWeek = 6;
                    break;
                case DayOfWeek.Sunday:
                    firstDayWeek = 0;
                    break;
                default:
                    break;
            }
            // Same ceil(day/7) as the China version. Example: year starts on a Wednesday (offset
            // 3). Day 4 is a Saturday: 7 gives week 1. Day 5 is a Sunday: 8 rounds up to week 2.
            todayOfYear += firstDayWeek;
            weekresult = todayOfYear / 7;

            if ((todayOfYear % 7) > 0)
                weekresult++;

            return weekresult;
        }

        public enum Period
        {
            Day = 0,
            Week = 1,
            Month = 2,
            Year = 3
        }

        /// <summary>
        /// 获取指定时间段日期区间
        /// </summary>
        /// <param name="period">时间段</param>
        /// <param name="dt">某一天</param>
        /// <param name="beginDate">起始日期</param>
        /// <param name="endDate">结束日期</param>
        public static void GetPeriod(Period period, DateTime dt,out DateTime beginDate, out DateTime endDate)
        {            
            int year = dt.Year;
            int month = dt.Month;
            int dayOfWeek;

            // Year and Month build new dates at midnight. Week and the default case are offsets
            // from dt, so they keep dt's time of day.
            switch (period)
            {
                case Period.Year:
                    beginDate = new DateTime(year, 1, 1); //year           
                    endDate = new DateTime(year, 12, 31);
                    break;
                case Period.Month:
                    beginDate = new DateTime(year, month, 1); //year and month
                    // One month ahead minus one day gives the month's last day, whatever its
                    // length, including February in leap years.
                    endDate = beginDate.AddMonths(1).AddDays(-1);
                    break;
                case Period.Week:
                    dayOfWeek = (int)dt.DayOfWeek;
                    // Sunday (0) is mapped to 7 so the week runs Monday to Sunday. Example: a
                    // Wednesday (3) moves back 2 days to Monday, and endDate is that Monday plus
                    // 6, a Sunday. A Sunday moves back 6 days.
                    if (dayOfWeek == 0) dayOfWeek = 7;
                    beginDate = dt.AddDays(-(dayOfWeek - 1));
                    endDate = beginDate.AddDays(6);
                    break;
                default:
                    // Period.Day and any undefined Period value return dt unchanged as both
                    // bounds.
                    beginDate = dt; //year,month,day
                    endDate = dt;
                    break;
            }
        }
    }
}
