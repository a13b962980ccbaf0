namespace VelneNo.Scheduler.Calendar
{
	/// <summary>
	/// Calendar hit test values.
	/// </summary>
	public enum CalendarHitTest
	{
		/// <summary>
		/// NoWhere is the first member, so a default-initialized value reads as no hit.
		/// </summary>
		NoWhere,
		View,
		Header,
		PrevArrow,
		NextArrow,
		WeekDays,
		WeekDay,
		WeekNumbers,
		WeekNumber,
		Days,
		Day,
	}
}
