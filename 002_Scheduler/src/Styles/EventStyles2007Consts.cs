/*
 * Holds the defaults for the Office2007 look of scheduler event views: colors, font settings,
 * widths and the hint alpha. Style Reset methods such as AppointmentHintItemStyle and
 * MonthAreaStyle read them when Look is Office2007. Every member is a public static field that is
 * not readonly, so assigning one changes the value that every later Reset reads.
 */
using VelneNo.Scheduler.Common.Styles;

using System.Drawing;

namespace VelneNo.Scheduler.Styles 
{
	/// <summary>
	/// Sealed, and its only constructor is private, so the class cannot be instantiated or derived
	/// from and serves only as a holder of static values.
	/// </summary>
	public sealed class EventStyles2007Consts 
	{
		#region Constructors

		private EventStyles2007Consts()
		{
		}

		#endregion

		#region Defaults

		/// <summary>
		/// Values taken from SystemColors follow the system color scheme rather than fixed RGB
		/// numbers.
		/// </summary>
		public static Color DefaultAppointmentForeColor=SystemColors.ControlText;

		public static Color DefaultAppointmentBackColor=SystemColors.Window;

		public static Color DefaultAppointmentAreaForeColor=Color.FromArgb(243, 228, 177);

		public static Color DefaultAppointmentAreaBackColor=Color.FromArgb(255,244,188);

		public static Color DefaultTimeAppointmentForeColor = Color.FromArgb(40,76,145);

		/// <summary>
		/// Start/end pairs such as these two feed the two ends of a gradient, each paired with a
		/// matching border color.
		/// </summary>
		public static Color DefaultHeaderStartBackColor=Color.FromArgb(194,212,235);

		public static Color DefaultHeaderEndBackColor=Color.FromArgb(228,236,246);

		public static Color DefaultHeaderBorderColor=Color.FromArgb(141,174,217);

		public static Color DefaultTodayForeColor=SystemColors.ControlText;

		public static Color DefaultDateForeColor=SystemColors.ControlText;

		/// <summary>
		/// The today start, end and border colors form one gradient-and-border set for the current
		/// date cell.
		/// </summary>
		public static Color DefaultTodayStartBackColor=Color.FromArgb(239,155,29);

		public static Color DefaultTodayEndBackColor=Color.FromArgb(247,209,114);

		public static Color DefaultTodayBorderColor=Color.FromArgb(238,147,17);

		/// <summary>
		/// Active and inactive selection colors are kept separately so the selection can look
		/// different when its view does not have focus.
		/// </summary>
		public static Color DefaultSelectionForeColor=SystemColors.HighlightText;

		public static Color DefaultSelectionBackColor=Color.FromArgb(41,76,122);

		public static Color DefaultInactiveSelectionForeColor=SystemColors.InactiveCaptionText;

		public static Color DefaultInactiveSelectionBackColor=Color.FromArgb(165,191,225);

		public static Color DefaultSelectionBorderColor = SystemColors.ControlText;

		public static Color DefaultTimeItemBackColor=SystemColors.Window;

		public static Color DefaultTimeItemStartBackColor=Color.FromArgb(252,253,254);

		public static Color DefaultTimeItemEndBackColor=Color.FromArgb(194,212,235);

		public static Color DefaultTimeItemBorderColor=Color.FromArgb(75,113,162);

		/// <summary>
		/// AppointmentHintItemStyle reads these two as the ends of its gradient with their alpha
		/// replaced, and reads the border color below with the same replacement.
		/// </summary>
		public static Color DefaultAppointmentStartBackColor=Color.FromArgb(252,253,254);

		public static Color DefaultAppointmentEndBackColor=Color.FromArgb(194,212,235);

		public static Color DefaultAppointmentBorderColor=Color.FromArgb(75,113,162);

		/// <summary>
		/// AppointmentHintItemStyle reads this as the hint's text color.
		/// </summary>
		public static Color DefaultAppointmentHintForeColor=Color.FromArgb(117,157,209);

		public static Color DefaultNextAppointmentStartBackColor=Color.FromArgb(187,207,233);

		public static Color DefaultNextAppointmentEndBackColor=Color.FromArgb(141,174,217);

        public static Color DefaultNextAppointmentDisabledColor = Color.FromArgb(128,128,128);

		public static Color DefaultNextAppointmentActiveStartBackColor=Color.FromArgb(187,207,233);

		public static Color DefaultNextAppointmentActiveEndBackColor=Color.FromArgb(145,176,219);

		/// <summary>
		/// The time-kind colors give one color per free, busy, tentative, absent and unknown state.
		/// Tentative has both a back and a fore color.
		/// </summary>
		public static Color DefaultTimeBusyBackColor = Color.Blue;

		public static Color DefaultTimeFreeKindColor=Color.White;

		public static Color DefaultTimeBusyKindColor=Color.Blue;

		public static Color DefaultTimeTentativeKindBackColor=Color.White;

		public static Color DefaultTimeTentativeKindForeColor=Color.Red;

		public static Color DefaultTimeAbsentKindColor=Color.Purple;

		public static Color DefaultTimeUnknownKindColor=SystemColors.Window;

        public static Color DefaultTimeRulerBackColor = Color.FromArgb(227, 239, 255);

		public static Color DefaultTimeRulerForeColor=Color.FromArgb(101,147,207);

		public static Color DefaultTimeRulerBorderColor=Color.FromArgb(101,147,207);

		/// <summary>
		/// The four-argument Color.FromArgb takes alpha first, so this start color has alpha 0 and
		/// is fully transparent. A gradient toward the opaque end color below fades in from
		/// nothing.
		/// </summary>
		public static Color DefaultTimeRulerTodayStartBackColor=Color.FromArgb(0,247,209,114);

		public static Color DefaultTimeRulerTodayEndBackColor=Color.FromArgb(247,209,114);

		public static Color DefaultTimeRulerTodayBorderColor=Color.FromArgb(187,85,3);

		public static Color DefaultDayAreaBackColor=Color.FromArgb(230,237,247);

		public static Color DefaultDayAreaBorderColor=Color.FromArgb(213,225,241);

		public static Color DefaultDateAreaBackColor=Color.FromArgb(165,191,225);

		public static Color DefaultDateAreaBorderColor=Color.FromArgb(93,140,201);

		public static Color DefaultWorkAreaBackColor=Color.White;

		public static Color DefaultWorkAreaBorderColor=Color.FromArgb(230,237,247);

		public static Color DefaultWholeHourBorderColor=Color.FromArgb(165,191,225);

		/// <summary>
		/// Separate normal and hot colors let the same element change when the pointer is over it.
		/// </summary>
		public static Color DefaultMoreColor=Color.FromArgb(190,190,190);

		public static Color DefaultMoreHotColor=Color.FromArgb(247,190,87);

		public static Color DefaultMoreBorderColor=Color.White;

		/// <summary>
		/// MonthAreaStyle.Reset reads these two for the Office2007 look.
		/// </summary>
		public static Color DefaultMonthAreaBackColor=Color.FromArgb(165,191,225);

		public static Color DefaultMonthAreaBorderColor=Color.FromArgb(93,140,201);

		public static Color DefaultAnotherMonthAreaBackColor=Color.White;

		public static Color DefaultAnotherMonthAreaBorderColor=Color.FromArgb(141,174,217);

		public static Color DefaultMonthAppointmentBorderColor=Color.FromArgb(93,140,201);

		public static Color DefaultWeekAreaBackColor=Color.FromArgb(227,239,255);

		public static Color DefaultWeekDaysBackColor=Color.FromArgb(227,239,255);

		public static Color DefaultWeekDaysForeColor=Color.FromArgb(101,147,207);

		public static Color DefaultWeekDaysBorderColor=Color.FromArgb(141,174,217);

		public static Color DefaultWeekNumberBorderColor=Color.FromArgb(93,140,201);

		public static Color DefaultMonthSelectionBackColor=Color.FromArgb(230,237,247);

		public static Color DefaultInactiveMonthSelectionBackColor=Color.FromArgb(230,237,247);

		/// <summary>
		/// Color.Empty is not a real color, so IsEmpty is true for it.
		/// </summary>
		public static Color DefaultMonthTimeItemBorderColor=Color.Empty;

		public static Color DefaultEventViewBorderColor=Color.FromArgb(101,147,207);

		/// <summary>
		/// The Sched group holds the colors for areas, headers and buttons, with normal, active,
		/// hot and active-hot gradient pairs for the buttons.
		/// </summary>
		public static Color DefaultSchedAreaBackColor=Color.FromArgb(227,239,255);

		public static Color DefaultSchedHeaderBackColor=Color.FromArgb(173,209,255);

		public static Color DefaultSchedHeaderBorderColor=Color.FromArgb(101,147,207);

		public static Color DefaultSchedButtonStartBackColor=Color.FromArgb(173,209,255);

		public static Color DefaultSchedButtonEndBackColor=Color.FromArgb(197,221,255);

		public static Color DefaultSchedButtonActiveStartBackColor=Color.FromArgb(240,158,34);

		public static Color DefaultSchedButtonActiveEndBackColor=Color.FromArgb(247,209,114);

		public static Color DefaultSchedButtonHotStartBackColor=Color.FromArgb(255,215,103);

		public static Color DefaultSchedButtonHotEndBackColor=Color.FromArgb(255,233,168);

		public static Color DefaultSchedButtonActiveHotStartBackColor=Color.FromArgb(251,140,60);

		public static Color DefaultSchedButtonActiveHotEndBackColor=Color.FromArgb(255,172,67);

		/// <summary>
		/// One background color per appointment label category.
		/// </summary>
		public static Color DefaultAnniversaryLabelColor=Color.FromArgb(176,224,230);

		public static Color DefaultBirthdayLabelColor=Color.FromArgb(221,160,221);

		public static Color DefaultBusinessLabelColor=Color.FromArgb(176,196,222);

		public static Color DefaultImportantLabelColor=Color.FromArgb(255,182,193);

		public static Color DefaultMustAttendLabelColor=Color.FromArgb(255,222,173);

		public static Color DefaultNeedPreparationLabelColor=Color.FromArgb(238,232,170);

		public static Color DefaultOtherLabelColor=Color.FromArgb(255,127,80);

		public static Color DefaultPersonalLabelColor=Color.FromArgb(154,205,50);

		public static Color DefaultPhoneCallLabelColor=Color.FromArgb(255,215,0);

		public static Color DefaultTravelRequiredLabelColor=Color.FromArgb(0,255,255);

		public static Color DefaultVacationLabelColor=Color.FromArgb(245,245,220);

        /// <summary>
        /// Widths are plain int values, not colors.
        /// </summary>
        public static int DefaultSelectionBorderWidth=2;

        public static int DefaultSelectionDragWidth=1;

        /// <summary>
        /// Font name, size and style are kept apart so a Font can be built from them, as
        /// OutlookBarGroupSelectedStyle does with its own constants.
        /// </summary>
        public static string DefaultTimeRulerFontName = "Arial";

        public static int DefaultTimeRulerFontSize = 12;

        public static FontStyle DefaultTimeRulerFontStyle = FontStyle.Regular;

		public static FontStyle DefaultTimeFontStyle = FontStyle.Bold;

		public static int DefaultDateFontSize=9;

        public static int DefaultSchedDateFontSize = 13;

		public static FontStyle DefaultDateFontStyle = FontStyle.Bold;

		/// <summary>
		/// Used as the alpha argument of Color.FromArgb in AppointmentHintItemStyle, so it must
		/// stay within 0 to 255, or FromArgb throws ArgumentException.
		/// </summary>
		public static int DefaultHintTransparency=80;
		
		#endregion
	}
}
