/*
 * Formatting contract that turns dates, times and date ranges into display strings using a set of
 * settable format strings, each with its own Reset method. It also supports notification, update
 * batching, copying from another instance and cloning.
 */
using System;

namespace VelneNo.Scheduler.Common
{
	public interface IDateTimeFormat : INotify, IUpdate
	{
		/// <summary>
		/// Assign copies the settings of another instance into this one, while Clone returns a new
		/// instance of the same interface.
		/// </summary>
		void Assign(IDateTimeFormat source);
		IDateTimeFormat Clone();
		void ResetCompactDateFormat();
		void ResetShortDateFormat();
		void ResetLongDateFormat();
		void ResetIntermediateDateFormat();
		void ResetFullDateFormat();
		void ResetDayOfWeekFormat();
		void ResetShortDayOfWeekFormat();
		void ResetTimeFormat();
		void ResetLongMonthFormat();
		void ResetShortMonthFormat();
		/// <summary>
		/// Each Get method takes one DateTime and returns the string for one of the named formats
		/// set through the properties below.
		/// </summary>
		string GetCompactDateStr(DateTime dateTime);
		string GetShortDateStr(DateTime dateTime);
		string GetLongDateStr(DateTime dateTime);
		string GetIntermediateDateStr(DateTime dateTime);
		string GetFullDateStr(DateTime dateTime);
		string GetSingleDayDateStr(DateTime dateTime);
		string GetTimeStr(DateTime dateTime);
		/// <summary>
		/// The TimeSpan overloads format a time of day or a duration, not a full date.
		/// </summary>
		string GetTimeStr(TimeSpan time);
		string GetHourStr(TimeSpan time);
		string GetMinuteStr(TimeSpan time);
		/// <summary>
		/// These overloads take a start and a finish and return a single string for the whole
		/// range.
		/// </summary>
		string GetLongTimeStr(DateTime start, DateTime finish);
		string GetLongDateStr(DateTime start, DateTime finish);
		string GetDayOfWeekStr(DateTime dateTime);
		string GetShortDayOfWeekStr(DateTime dateTime);
		string GetMonthStr(DateTime start, DateTime finish);
		string CompactDateFormat
		{
			get;
			set;
		}
		string ShortDateFormat
		{
			get;
			set;
		}
		string LongDateFormat
		{
			get;
			set;
		}
		string IntermediateDateFormat
		{
			get;
			set;
		}
		string FullDateFormat
		{
			get;
			set;
		}
		string DayOfWeekFormat
		{
			get;
			set;
		}
		string ShortDayOfWeekFormat
		{
			get;
			set;
		}
		string LongMonthFormat
		{
			get;
			set;
		}
		string ShortMonthFormat
		{
			get;
			set;
		}
		string TimeFormat
		{
			get;
			set;
		}
	}
}
