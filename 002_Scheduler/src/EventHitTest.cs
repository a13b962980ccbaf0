/*
 * Areas that a hit test on an event view can find, from headers and dates to appointments, drag
 * bars, the time ruler and week numbers.
 */
namespace VelneNo.Scheduler
{
	/// <summary>
	/// Event view hit test values.
	/// </summary>
	public enum EventHitTest
	{
		NoWhere,
		View,
		Header,
		Headers,
		Date,
		HeaderDate,
		Appointment,
		TimeAppointment,
		MoreDown,
		MoreUp,
		TopDragBar,
		BottomDragBar,
		LeftDragBar,
		RightDragBar,
		NextAppointment,
		PrevAppointment,
		Day,
		Days,
		DayItem,
		DayItems,
		ItemKind,
		TimeRuler,
		TimeRulerHeader,
		TimeRulerTodayArea,
		NextDate,
		PrevDate,
		WeekDay,
		WeekDays,
		WeekNumbers,
		WeekNumber,
		Week,
		Month,
	}
}
