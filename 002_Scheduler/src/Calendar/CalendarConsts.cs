/*
 * Holds the calendar's default display options, pixel offsets, arrow size and the number of week
 * rows in view.
 */
using System.Drawing;

namespace VelneNo.Scheduler.Calendar
{
	public sealed class CalendarConsts
	{
		public const string TestString = "09";

		/// <summary>
		/// Private, so the class is never instantiated.
		/// </summary>
		CalendarConsts()
		{
		}

		public static CalendarOptions DefaultCalendarOptions = CalendarOptions.DisplayToday | CalendarOptions.DisplayHeader | CalendarOptions.ExtendedSelection;
		public static int DefaultCalendarButtonOffset = 4;
		public static int DefaultCalendarOffset = 2;
		public static int DefaultCalendarMonthOffset = 4;
		public static Size DefaultArrowSize = new Size(6, 10);
		public static int WeeksInView = 6;
	}
}
