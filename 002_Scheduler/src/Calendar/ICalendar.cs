/*
 * Contract for a calendar date view that adds a first weekday, a count of weeks shown and option
 * flags to the shared date view members; RowCount and ColCount are read-only.
 */
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Calendar
{
	public interface ICalendar : IDateView
	{
		void ResetFirstDayOfWeek();
		void ResetWeeksInView();
		void ResetOptions();
		WeekDay FirstDayOfWeek
		{
			get;
			set;
		}
		int WeeksInView
		{
			get;
			set;
		}
		CalendarOptions Options
		{
			get;
			set;
		}
		int RowCount
		{
			get;
		}
		int ColCount
		{
			get;
		}
	}
}
