/*
 * Day view contract that adds day columns, a current day, time slot sizing, the work time span,
 * holiday dates and a time zone on top of the event view. TopTime is the only time property here
 * with a change event, TopTimeChanged. Holidays can be given through HolidayDates or the
 * HolidayEvent event.
 */
using System;
using System.Collections.Generic;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;
using VelneNo.Scheduler.Dialogs;

namespace VelneNo.Scheduler
{
	/// <summary>
	/// Day view interface
	/// </summary>
	public interface IDayView : IEventView
	{
		void ResetItemSpace();
		void ResetItemHeight();
		void ResetRulerHeader();
		void ResetTimeInterval();
		void ResetWorkTimeStart();
		void ResetWorkTimeFinish();
		TimeZone TimeZone
		{
			get;
			set;
		}
		IDayColumns DayColumns
		{
			get;
		}
		IDayColumn CurrentDay
		{
			get;
			set;
		}
		int ItemSpace
		{
			get;
			set;
		}
		int ItemHeight
		{
			get;
			set;
		}
		string RulerHeader
		{
			get;
			set;
		}
		int TimeInterval
		{
			get;
			set;
		}
		/// <summary>
		/// TopTime is a TimeSpan offset into the day, unlike the DateTime properties of the date
		/// view.
		/// </summary>
		TimeSpan TopTime
		{
			get;
			set;
		}
		TimeSpan WorkTimeStart
		{
			get;
			set;
		}
		TimeSpan WorkTimeFinish
		{
			get;
			set;
		}
		/// <summary>
		/// HolidayDates has only a getter, so callers change the list in place instead of replacing
		/// it.
		/// </summary>
		IList<DateTime> HolidayDates
		{
			get;
		}
		event EventHandler TopTimeChanged;
		event EventHandler<HolidayEventArgs> HolidayEvent;
	}
}
