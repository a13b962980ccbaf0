/*
 * Default colors and font settings for the Office 2010 look of the calendar. Style classes such as
 * HeaderStyle and MonthAreaStyle read them when they reset with Look set to Office2010.
 */
using System.Windows.Forms;
using System.Drawing;

namespace VelneNo.Scheduler.Calendar.Styles
{
	public sealed class CalendarStyles2010Consts
	{
		/// <summary>
		/// Private, so the class is never instantiated and is used only through its static fields.
		/// </summary>
		private CalendarStyles2010Consts()
		{
		}

		/// <summary>
		/// These are public static fields, not constants or readonly values. Code can reassign
		/// them, and any reset that runs afterwards picks up the new values.
		/// </summary>
		public static Color DefaultBackColor = Color.FromArgb(0xe8, 0xec, 0xf0);

		public static Color DefaultHeaderBackColor =  Color.FromArgb(0xe8, 0xec, 0xf0);
		public static Color DefaultHeaderForeColor = Color.FromArgb(0x3b, 0x3b, 0x3b);

		public static Color DefaultArrowBackColor = Color.FromArgb(0x3b, 0x3b, 0x3b);

		/// <summary>
		/// The today colors come from SystemColors, unlike the fixed RGB values around them.
		/// </summary>
		public static Color DefaultTodayForeColor = SystemColors.ControlText;
		public static Color DefaultTodayBackColor = SystemColors.Window;
		public static Color DefaultTodayBorderColor = Color.FromArgb(0xC9, 0x5C, 0x05);
		
		public static Color DefaultSelectedBackColor = Color.FromArgb(0xcd, 0xd3, 0xdb);

		public static Color DefaultWeekAreaBackColor = Color.FromArgb(0xe8, 0xec, 0xf0);

		public static Color DefaultWeekDaysBackColor = Color.FromArgb(0xe8, 0xec, 0xf0);
		public static Color DefaultWeekDaysForeColor = Color.FromArgb(0x3b, 0x3b, 0x3b);

		public static Color DefaultWeekNumberBorderColor = Color.FromArgb(0xe2, 0xe4, 0xe7);
		public static Color DefaultWeekNumberForeColor = Color.FromArgb(0x3b, 0x3b, 0x3b);

		public static Color DefaultMonthAreaBackColor = Color.FromArgb(0xe8, 0xec, 0xf0);
		public static Color DefaultMonthAreaForeColor = Color.FromArgb(0x3b, 0x3b, 0x3b);

		public static Color DefaultAnotherMonthAreaBackColor = Color.FromArgb(0xe8, 0xec, 0xf0);
		public static Color DefaultAnotherMonthAreaForeColor = Color.FromArgb(0xba, 0xab, 0xbf);       	

		public static string DefaultFontName = "Arial";
		public static int DefaultFontSize = 8;
		public static System.Drawing.FontStyle DefaultDateFontStyle = FontStyle.Bold;
	}
}
