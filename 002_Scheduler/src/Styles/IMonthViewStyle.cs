/*
 * Declares the style contract for a month view. It adds item styles for the month area,
 * other-month area, weekdays, week area and week numbers to the inherited event, date and label
 * styles.
 */
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
	/// <summary>
	/// Month view style.
	/// </summary>
	public interface IMonthViewStyle : IEventViewStyle, IDateViewStyle, IItemLabelStyle
	{
		/// <summary>
		/// Each Reset method matches one property below by name, so a new style needs both members.
		/// </summary>
		void ResetMonthAreaStyle();
		void ResetAnotherMonthAreaStyle();
		void ResetWeekAreaStyle();
		void ResetWeekNumberStyle();
		void ResetWeekNumberActiveStyle();
		void ResetWeekDaysStyle();

		IItemStyle MonthAreaStyle {get; set;}
		IItemStyle AnotherMonthAreaStyle {get; set;}
		IItemStyle WeekDaysStyle {get; set;}
		IItemStyle WeekAreaStyle {get; set;}
		IItemStyle WeekNumberStyle {get; set;}
		IItemStyle WeekNumberActiveStyle {get; set;}
	}
}
