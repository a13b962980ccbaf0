/*
 * Static date helpers for a week-based calendar: mapping between WeekDay and System.DayOfWeek,
 * finding the start of the week holding a date, banding a day of month into weeks, and picking or
 * rounding dates. GetWeekStart chains GetRealFirstDayOfWeek into GetDayOfWeek, so WeekDay.None
 * becomes Consts.DefaultStartOfWeek before any culture lookup. No method keeps state.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;

namespace VelneNo.Scheduler.Common
{
    using VelneNo.Scheduler;
	#region DateTimeUtils class
	/// <summary>
	/// Utility class
	/// </summary>
	public sealed class DateTimeUtils
	{
		/// <summary>
		/// The private constructor keeps code outside the class from creating instances; every
		/// member is static.
		/// </summary>
		private DateTimeUtils()
		{
		}

        public static DayOfWeek GetDayOfWeek(WeekDay weekDay)
        {
            switch (weekDay)
            {
                case WeekDay.Sunday:
                    return DayOfWeek.Sunday;
                case WeekDay.Monday:
                   return DayOfWeek.Monday;
                case WeekDay.Tuesday:
                    return DayOfWeek.Tuesday;
                case WeekDay.Wednesday:
                    return DayOfWeek.Wednesday;
                case WeekDay.Thursday:
                    return DayOfWeek.Thursday;
                case WeekDay.Friday:
                    return DayOfWeek.Friday;
                case WeekDay.Saturday:
                    return DayOfWeek.Saturday;
                default:
                    // Any value without a case, such as WeekDay.None, maps to the current
                    // culture's first day of week, so the result can vary by locale.
                    return CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            }
        }
		#region Dates

        public static WeekDay GetRealFirstDayOfWeek(WeekDay firstDay)
        {
            // Only WeekDay.None is replaced, by Consts.DefaultStartOfWeek; every other value
            // passes through unchanged.
            if (firstDay == WeekDay.None)
                return Consts.DefaultStartOfWeek;
            else
                return firstDay;
        }
        public static DateTime GetWeekStart(DateTime date, WeekDay firstDay)
        {
            // Days back to the week start, from DayOfWeek's numeric values (Sunday = 0 to Saturday
            // = 6). Wednesday (3) with a Monday (1) start gives 2; Sunday (0) with a Monday start
            // gives -1, which the wrap below turns into 6 when Consts.DaysInWeek is 7.
            int daysFromWeekStart = (int)date.DayOfWeek - (int)(DateTimeUtils.GetDayOfWeek(GetRealFirstDayOfWeek(firstDay)));
            if (daysFromWeekStart < 0)
                daysFromWeekStart += Consts.DaysInWeek;
            // AddDays keeps the time of day, so the result is not truncated to midnight.
            return date.AddDays(-daysFromWeekStart);
        }

        public static int GetWeekNumber(DateTime date)
        {
            // Bands by day number alone, ignoring weekday and first day of week: with
            // Consts.DaysInWeek at 7, days 1-7 give 1, 8-14 give 2, and day 29 gives 28/7 + 1 = 5.
            return (date.Day - 1) / Consts.DaysInWeek + 1;
        }

        /// <summary>
        /// Convert System.DayOfWeek to WeekDay.
        /// </summary>
        /// <param name="dayOfWeek"></param>
        /// <returns></returns>
        public static WeekDay GetWeekDay(DayOfWeek dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case DayOfWeek.Monday: return WeekDay.Monday;
                case DayOfWeek.Tuesday: return WeekDay.Tuesday;
                case DayOfWeek.Wednesday: return WeekDay.Wednesday;
                case DayOfWeek.Thursday: return WeekDay.Thursday;
                case DayOfWeek.Friday: return WeekDay.Friday;
                case DayOfWeek.Saturday: return WeekDay.Saturday;
                default://DayOfWeek.Sunday
                    // Sunday and any out-of-range DayOfWeek value both map to WeekDay.Sunday.
                    return WeekDay.Sunday;
            }
        }

        /// <summary>
        /// Return The Next Day.
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        public static WeekDay Next(WeekDay day)
        {
            switch (day)
            {
                case WeekDay.Sunday:
                    return WeekDay.Monday;
                case WeekDay.Monday:
                    return WeekDay.Tuesday;
                case WeekDay.Tuesday:
                    return WeekDay.Wednesday;
                case WeekDay.Wednesday:
                    return WeekDay.Thursday;
                case WeekDay.Thursday:
                    return WeekDay.Friday;
                case WeekDay.Friday:
                    return WeekDay.Saturday;
                case WeekDay.Saturday:
                    return WeekDay.Sunday;
                default:
                    // Values without a case, such as None, yield Monday.
                    return WeekDay.Monday;
            }
        }

        /// <summary>
        /// Return later date.
        /// </summary>
        /// <param name="date1"></param>
        /// <param name="date2"></param>
        /// <returns></returns>
        public static DateTime MaxDate(DateTime date1, DateTime date2)
        {
            // When the dates are equal, date2 is returned.
            return date1 <= date2 ? date2 : date1;
        }

        /// <summary>
        /// Return early time.
        /// </summary>
        /// <param name="date1"></param>
        /// <param name="date2"></param>
        /// <returns></returns>
        public static DateTime MinDate(DateTime date1, DateTime date2)
        {
            // When the dates are equal, date1 is returned.
            return date1 <= date2 ? date1 : date2;
        }

        /// <summary>
        /// Ceils DateTime object using Date property.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static DateTime Ceil(DateTime dateTime)
        {
            // Exactly midnight stays on the same date; any other time moves to the next midnight,
            // so 10:30 on the 5th becomes 00:00 on the 6th.
            if (dateTime.TimeOfDay.TotalMilliseconds == 0)
                return dateTime.Date;
            else
                return dateTime.Date.AddDays(1);
        }
		#endregion Dates
	}
	#endregion DateTimeUtils class
}
