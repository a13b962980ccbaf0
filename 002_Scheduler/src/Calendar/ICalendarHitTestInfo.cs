/*
 * Calendar-specific hit test result that adds the date found and its day and month grid cells; the
 * new HitTest property hides the base one with the calendar's own enum.
 */
using System;

using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Calendar
{
	public interface ICalendarHitTestInfo : IHitTestInfo
	{
		DateTime DateTime
		{
			get;
			set;
		}
		int DayRow
		{
			get;
			set;
		}
		int DayColumn
		{
			get;
			set;
		}
		int MonthRow
		{
			get;
			set;
		}
		int MonthColumn
		{
			get;
			set;
		}
		bool IsAnotherMonth
		{
			get;
			set;
		}
		new CalendarHitTest HitTest
		{
			get;
			set;
		}
	}
}
