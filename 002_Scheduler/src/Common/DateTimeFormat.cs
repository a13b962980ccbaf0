/*
 * Keeps ten format strings that the views format dates and times with, and turns values into text
 * through the current culture. Every setter stores only a changed value and then calls Update from
 * Notify, which tells the registered notifiers unless an update is open; Assign copies all ten
 * inside one update, so listeners hear once.
 */
using System;
using System.Globalization;

namespace VelneNo.Scheduler.Common
{
	/// <summary>
	/// The formats the views show dates and times with; the defaults are in <see cref="Consts"/>.
	/// </summary>
	public class DateTimeFormat : Notify, IDateTimeFormat
	{
		#region Private fields
		/// <summary>
		/// Each field starts at its Consts default, the same value its Reset method restores.
		/// </summary>
		private string compactDateFormat = Consts.DefaultCompactDateFormat;
		private string shortDateFormat = Consts.DefaultShortDateFormat;
		private string longDateFormat = Consts.DefaultLongDateFormat;
		private string intermediateDateFormat = Consts.DefaultIntermediateDateFormat;
		private string fullDateFormat = Consts.DefaultFullDateFormat;
		private string dayOfWeekFormat = Consts.DefaultDayOfWeekFormat;
		private string shortDayOfWeekFormat = Consts.DefaultShortDayOfWeekFormat;
		private string timeFormat = Consts.DefaultTimeFormat;
		private string longMonthFormat = Consts.DefaultLongMonthFormat;
		private string shortMonthFormat = Consts.DefaultShortMonthFormat;
		#endregion

		/// <summary>
		/// Every string this class returns passes through here, so month and day names follow
		/// CultureInfo.CurrentCulture at the time of the call.
		/// </summary>
		private static string Format(DateTime dateTime, string format)
		{
			return dateTime.ToString(format, CultureInfo.CurrentCulture);
		}

		#region IDateTimeFormat methods
		public virtual void Assign(IDateTimeFormat source)
		{
			// Each of the ten setters calls Update, which stays silent while the count is raised;
			// EndUpdate then notifies once, even if no value changed.
			BeginUpdate();
			try
			{
				CompactDateFormat = source.CompactDateFormat;
				ShortDateFormat = source.ShortDateFormat;
				LongDateFormat = source.LongDateFormat;
				IntermediateDateFormat = source.IntermediateDateFormat;
				FullDateFormat = source.FullDateFormat;
				DayOfWeekFormat = source.DayOfWeekFormat;
				ShortDayOfWeekFormat = source.ShortDayOfWeekFormat;
				TimeFormat = source.TimeFormat;
				LongMonthFormat = source.LongMonthFormat;
				ShortMonthFormat = source.ShortMonthFormat;
			}
			finally
			{
				EndUpdate();
			}
		}

		public virtual IDateTimeFormat Clone()
		{
			// The copy starts at the defaults and then takes this format's strings; no notifiers
			// are carried over.
			IDateTimeFormat format = new DateTimeFormat();
			format.Assign(this);
			return format;
		}

		/// <summary>
		/// Each reset goes through its setter, so it notifies only when the value was not already
		/// the default.
		/// </summary>
		public virtual void ResetCompactDateFormat() { CompactDateFormat = Consts.DefaultCompactDateFormat; }
		public virtual void ResetShortDateFormat() { ShortDateFormat = Consts.DefaultShortDateFormat; }
		public virtual void ResetLongDateFormat() { LongDateFormat = Consts.DefaultLongDateFormat; }
		public virtual void ResetIntermediateDateFormat() { IntermediateDateFormat = Consts.DefaultIntermediateDateFormat; }
		public virtual void ResetFullDateFormat() { FullDateFormat = Consts.DefaultFullDateFormat; }
		public virtual void ResetDayOfWeekFormat() { DayOfWeekFormat = Consts.DefaultDayOfWeekFormat; }
		public virtual void ResetShortDayOfWeekFormat() { ShortDayOfWeekFormat = Consts.DefaultShortDayOfWeekFormat; }
		public virtual void ResetTimeFormat() { TimeFormat = Consts.DefaultTimeFormat; }
		public virtual void ResetLongMonthFormat() { LongMonthFormat = Consts.DefaultLongMonthFormat; }
		public virtual void ResetShortMonthFormat() { ShortMonthFormat = Consts.DefaultShortMonthFormat; }

		public virtual string GetCompactDateStr(DateTime dateTime) { return Format(dateTime, CompactDateFormat); }
		public virtual string GetShortDateStr(DateTime dateTime) { return Format(dateTime, ShortDateFormat); }
		public virtual string GetLongDateStr(DateTime dateTime) { return Format(dateTime, LongDateFormat); }
		public virtual string GetIntermediateDateStr(DateTime dateTime) { return Format(dateTime, IntermediateDateFormat); }
		public virtual string GetFullDateStr(DateTime dateTime) { return Format(dateTime, FullDateFormat); }
		/// <summary>
		/// This one reads its format from Consts, not from a field, so it cannot be changed per
		/// instance.
		/// </summary>
		public virtual string GetSingleDayDateStr(DateTime dateTime) { return Format(dateTime, Consts.DefaultSingleDayFormat); }
		public virtual string GetTimeStr(DateTime dateTime) { return Format(dateTime, TimeFormat); }
		/// <summary>
		/// The time is added to DateTime.MinValue, so 13:30 formats as that time of day; a span of
		/// a day or more also moves the date, which a time-only format does not show, and a
		/// negative span throws ArgumentOutOfRangeException.
		/// </summary>
		public virtual string GetTimeStr(TimeSpan time) { return GetTimeStr(DateTime.MinValue.Add(time)); }
		public virtual string GetDayOfWeekStr(DateTime dateTime) { return Format(dateTime, DayOfWeekFormat); }
		public virtual string GetShortDayOfWeekStr(DateTime dateTime) { return Format(dateTime, ShortDayOfWeekFormat); }

		/// <summary>
		/// The hour of the time as the culture's time pattern writes it (24 or 12 hours).
		/// </summary>
		public virtual string GetHourStr(TimeSpan time)
		{
			// The check is case-sensitive: a pattern with H means 24 hours, one with only h means
			// 12. The % sign makes the single letter a custom format, so 15:00 gives 15 or 3.
			bool hours24 = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.Contains("H");
			return Format(DateTime.MinValue.Add(time), hours24 ? "%H" : "%h");
		}

		public virtual string GetMinuteStr(TimeSpan time)
		{
			// Always two digits: 9:05 gives 05.
			return Format(DateTime.MinValue.Add(time), "mm");
		}

		public virtual string GetLongTimeStr(DateTime start, DateTime finish)
		{
			// Consts.DefaultLongTimeStr is the composite format, and the two formatted times are
			// its arguments, start first.
			return string.Format(CultureInfo.CurrentCulture, Consts.DefaultLongTimeStr, GetTimeStr(start), GetTimeStr(finish));
		}

		public virtual string GetLongDateStr(DateTime start, DateTime finish)
		{
			// Both ends are compact dates joined by the same format GetMonthStr uses for a pair of
			// months.
			return string.Format(CultureInfo.CurrentCulture, Consts.DefaultLongDateStr, GetCompactDateStr(start), GetCompactDateStr(finish));
		}

		/// <summary>
		/// The month of the range ("May 2011"), or its first and last months ("May - June 2011").
		/// </summary>
		public virtual string GetMonthStr(DateTime start, DateTime finish)
		{
			// Only year and month are compared, so days are ignored; a range from December to
			// January of the next year uses the long format for both ends, while two months of one
			// year give the start in the short format.
			if (start.Year == finish.Year && start.Month == finish.Month)
				return Format(start, LongMonthFormat);
			return string.Format(CultureInfo.CurrentCulture, Consts.DefaultLongDateStr,
				Format(start, start.Year == finish.Year ? ShortMonthFormat : LongMonthFormat), Format(finish, LongMonthFormat));
		}
		#endregion

		#region IDateTimeFormat properties
		public virtual string CompactDateFormat
		{
			get { return compactDateFormat; }
			set
			{
				// Comparing first means setting the current value raises no notification.
				if (compactDateFormat != value)
				{
					compactDateFormat = value;
					Update();
				}
			}
		}

		public virtual string ShortDateFormat
		{
			get { return shortDateFormat; }
			set
			{
				if (shortDateFormat != value)
				{
					shortDateFormat = value;
					Update();
				}
			}
		}

		public virtual string LongDateFormat
		{
			get { return longDateFormat; }
			set
			{
				if (longDateFormat != value)
				{
					longDateFormat = value;
					Update();
				}
			}
		}

		public virtual string IntermediateDateFormat
		{
			get { return intermediateDateFormat; }
			set
			{
				if (intermediateDateFormat != value)
				{
					intermediateDateFormat = value;
					Update();
				}
			}
		}

		public virtual string FullDateFormat
		{
			get { return fullDateFormat; }
			set
			{
				if (fullDateFormat != value)
				{
					fullDateFormat = value;
					Update();
				}
			}
		}

		public virtual string DayOfWeekFormat
		{
			get { return dayOfWeekFormat; }
			set
			{
				if (dayOfWeekFormat != value)
				{
					dayOfWeekFormat = value;
					Update();
				}
			}
		}

		public virtual string ShortDayOfWeekFormat
		{
			get { return shortDayOfWeekFormat; }
			set
			{
				if (shortDayOfWeekFormat != value)
				{
					shortDayOfWeekFormat = value;
					Update();
				}
			}
		}

		public virtual string TimeFormat
		{
			get { return timeFormat; }
			set
			{
				if (timeFormat != value)
				{
					timeFormat = value;
					Update();
				}
			}
		}

		public virtual string LongMonthFormat
		{
			get { return longMonthFormat; }
			set
			{
				if (longMonthFormat != value)
				{
					longMonthFormat = value;
					Update();
				}
			}
		}

		public virtual string ShortMonthFormat
		{
			get { return shortMonthFormat; }
			set
			{
				if (shortMonthFormat != value)
				{
					shortMonthFormat = value;
					Update();
				}
			}
		}
		#endregion
	}
}
