/*
 * Combinable bit flags that switch optional calendar display parts and extended selection on or
 * off.
 */
using System;

namespace VelneNo.Scheduler.Calendar
{
	[Flags]
	public enum CalendarOptions
	{
		None = 0x0,
		DisplayWeekNumbers = 0x1,
		DisplayToday = 0x2,
		DisplayHeader = 0x4,
		ExtendedSelection = 0x8,
	}
}
