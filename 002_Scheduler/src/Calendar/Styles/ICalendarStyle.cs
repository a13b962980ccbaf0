/*
 * Style contract for a calendar view that exposes one IItemStyle per visual area, such as header,
 * arrows, week numbers, current month and other months, each with a matching Reset method.
 */
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.Styles;

namespace VelneNo.Scheduler.Calendar.Styles
{
	public interface ICalendarStyle : IDateViewStyle
	{
		/// <summary>
		/// Each Reset method here pairs by name with one style property below, so a single area can
		/// be restored without touching the rest.
		/// </summary>
		void ResetHeaderStyle();
		void ResetArrowStyle();
		void ResetSelectedStyle();
		void ResetWeekDaysStyle();
		void ResetWeekAreaStyle();
		void ResetWeekNumberStyle();
		void ResetMonthAreaStyle();
		void ResetAnotherMonthAreaStyle();
		IItemStyle HeaderStyle
		{
			get;
			set;
		}
		IItemStyle ArrowStyle
		{
			get;
			set;
		}
		IItemStyle SelectedStyle
		{
			get;
			set;
		}
		IItemStyle WeekDaysStyle
		{
			get;
			set;
		}
		IItemStyle WeekAreaStyle
		{
			get;
			set;
		}
		IItemStyle WeekNumberStyle
		{
			get;
			set;
		}
		IItemStyle MonthAreaStyle
		{
			get;
			set;
		}
		IItemStyle AnotherMonthAreaStyle
		{
			get;
			set;
		}
	}
}
