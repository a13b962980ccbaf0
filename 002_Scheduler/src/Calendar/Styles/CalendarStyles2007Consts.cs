/*
 * Supplies the default colors and font settings for the month calendar as static fields of a class
 * that is never instantiated, because its only constructor is private. Theme-dependent entries
 * come from SystemColors, while the header, arrow, today border, selection and week-number border
 * use fixed RGB values. The fields are public and writable, so reassigning one changes the default
 * seen by every later reader in the process.
 */
namespace VelneNo.Scheduler.Calendar.Styles {
	using System.Drawing;
	public sealed class CalendarStyles2007Consts {
		
		private CalendarStyles2007Consts() {
		}

		// Default QWCalendar properties
		public static Color DefaultBackColor = SystemColors.Window;

		public static Color DefaultHeaderBackColor = Color.FromArgb(191, 219, 255);
		public static Color DefaultHeaderForeColor = SystemColors.ControlText;
		public static Color DefaultArrowBackColor = Color.FromArgb(117, 157, 217);

		public static Color DefaultTodayForeColor = SystemColors.ControlText;
		public static Color DefaultTodayBackColor = SystemColors.Window;
		public static Color DefaultTodayBorderColor = Color.FromArgb(187, 85, 3);
		
		public static Color DefaultSelectedBackColor = Color.FromArgb(251, 200, 79);

		public static Color DefaultWeekAreaBackColor = SystemColors.Window;
		public static Color DefaultWeekDaysBackColor = SystemColors.Window;
		public static Color DefaultWeekDaysForeColor = SystemColors.ControlText;
		public static Color DefaultWeekNumberBorderColor = Color.FromArgb(154, 198, 255);
		public static Color DefaultWeekNumberForeColor = Color.Gray;

		public static Color DefaultMonthAreaBackColor = SystemColors.Window;
		public static Color DefaultMonthAreaForeColor = SystemColors.ControlText;
		public static Color DefaultAnotherMonthAreaBackColor = SystemColors.Window;
		/// <summary>
		/// Days from another month keep the window background and differ from current-month days
		/// only by their Silver text.
		/// </summary>
		public static Color DefaultAnotherMonthAreaForeColor = Color.Silver;

		public static string DefaultFontName = "Arial";
		public static int DefaultFontSize = 8;
		public static FontStyle DefaultDateFontStyle = FontStyle.Bold;
	}
}
