/*
 * Collects the default colors, font names, sizes, styles and a few integer settings for the
 * schedule view as static fields of a class that is never instantiated, because its only
 * constructor is private. The fields are public and not readonly, so assigning one replaces the
 * default for every later reader in the process. Colors taken from SystemColors follow the Windows
 * theme and the rest are fixed RGB values. Most visual parts get a paired Start and End value,
 * often with a border color.
 */
namespace VelneNo.Scheduler.Styles {
	using System.Drawing;
	public sealed class EventStyles2010Consts {
		
		private EventStyles2010Consts() {
		}

		// Default QWSchedView styles
		public static Color DefaultAppointmentForeColor = SystemColors.ControlText;
		public static Color DefaultAppointmentBackColor = SystemColors.Window;
		
		public static Color DefaultAppointmentAreaForeColor	= Color.FromArgb(243, 228, 177); 
		public static Color DefaultAppointmentAreaBackColor	= Color.FromArgb(255, 244, 188);
		public static Color DefaultTimeAppointmentForeColor	= Color.FromArgb(40, 76, 145);
		
		/// <summary>
		/// Start and End share the same RGB value, so the header pair comes out as one flat color
		/// until one of them is changed.
		/// </summary>
		public static Color DefaultHeaderStartBackColor = Color.FromArgb(165, 191, 225);
		public static Color DefaultHeaderEndBackColor = Color.FromArgb(165, 191, 225);
		public static Color DefaultHeaderBorderColor = Color.FromArgb(141, 174, 217);

		public static Color DefaultTodayForeColor = SystemColors.ControlText;
		public static Color DefaultDateForeColor = SystemColors.ControlText;

		/// <summary>
		/// Unlike the header, the today pair uses two distinct yellows and a darker orange border.
		/// </summary>
		public static Color DefaultTodayStartBackColor = Color.FromArgb(255, 216, 107);		
		public static Color DefaultTodayEndBackColor = Color.FromArgb(255, 237, 121);
		public static Color DefaultTodayBorderColor	= Color.FromArgb(235, 137, 0);
		
		/// <summary>
		/// Active selection uses a single back color with the system highlight text. Inactive
		/// selection uses a Start/End pair with the system inactive caption text.
		/// </summary>
		public static Color DefaultSelectionForeColor = SystemColors.HighlightText;
		public static Color DefaultSelectionBackColor = Color.FromArgb(41, 76, 122);
		public static Color DefaultInactiveSelectionForeColor = SystemColors.InactiveCaptionText;
		public static Color DefaultInactiveSelectionStartBackColor = Color.FromArgb(219, 230, 245);
		public static Color DefaultInactiveSelectionEndBackColor = Color.FromArgb(184, 204, 231);
		public static Color DefaultSelectionBorderColor = SystemColors.ControlText;

		public static Color DefaultTimeItemBackColor = SystemColors.Window;
		public static Color DefaultTimeItemStartBackColor = Color.FromArgb(221, 231, 245);
		public static Color DefaultTimeItemEndBackColor = Color.FromArgb(181, 202, 230);
		public static Color DefaultTimeItemBorderColor = Color.FromArgb(141, 174, 217);

		/// <summary>
		/// Appointment End and Border repeat the TimeItem End and Border values (181,202,230 and
		/// 141,174,217). Each is its own field, so changing one set leaves the other as it is.
		/// </summary>
		public static Color DefaultAppointmentStartBackColor = Color.FromArgb(222, 232, 246);
		public static Color DefaultAppointmentEndBackColor = Color.FromArgb(181, 202, 230);
		public static Color DefaultAppointmentBorderColor = Color.FromArgb(141, 174, 217);
		public static Color DefaultAppointmentHintForeColor	= Color.FromArgb(117, 157, 209);

		/// <summary>
		/// Next-appointment colors come as plain and Active Start/End pairs plus a disabled gray.
		/// The gray 128,128,128 has the same RGB as Color.Gray but is built with FromArgb.
		/// </summary>
		public static Color DefaultNextAppointmentStartBackColor = Color.FromArgb(177, 200, 230);
		public static Color DefaultNextAppointmentEndBackColor = Color.FromArgb(141, 174, 217);
		public static Color DefaultNextAppointmentDisabledColor	= Color.FromArgb(128, 128, 128);
		public static Color DefaultNextAppointmentActiveEndBackColor = Color.FromArgb(150, 180, 219);
		public static Color DefaultNextAppointmentActiveStartBackColor = Color.FromArgb(190, 209, 234);
										
		public static Color DefaultTimeBusyStartBackColor = Color.FromArgb(144, 144, 240);
		public static Color DefaultTimeBusyEndBackColor	= Color.FromArgb(64, 72, 240);
		/// <summary>
		/// Each time kind has its own colors. Absent uses a Start/End pair, Tentative a back/fore
		/// pair, and Free, Busy and Unknown a single value, with Unknown following the system
		/// window color.
		/// </summary>
		public static Color DefaultTimeFreeKindColor = Color.White;
		public static Color DefaultTimeBusyKindColor = Color.Blue;
		public static Color DefaultTimeTentativeKindBackColor = Color.White;
		public static Color DefaultTimeTentativeKindForeColor = Color.FromArgb(112, 104, 240);
		public static Color DefaultTimeAbsentStartKindColor = Color.FromArgb(130, 0, 130);
		public static Color DefaultTimeAbsentEndKindColor = Color.FromArgb(94, 0, 94);
		public static Color DefaultTimeUnknownKindColor	= SystemColors.Window;
		
		public static Color DefaultTimeRulerBackColor = Color.White;
		public static Color DefaultTimeRulerForeColor = Color.FromArgb(59, 59, 59);
		public static Color DefaultTimeRulerBorderColor	= Color.FromArgb(169, 176, 184);
		
		/// <summary>
		/// With four arguments FromArgb takes alpha first, so alpha 0 makes this start fully
		/// transparent. The End value has the same 235,137,0 RGB at full alpha, so the pair differs
		/// only in opacity.
		/// </summary>
		public static Color DefaultTimeRulerTodayStartBackColor	= Color.FromArgb(0, 235, 137, 0);
		public static Color DefaultTimeRulerTodayEndBackColor = Color.FromArgb(235, 137, 0);
		public static Color DefaultTimeRulerTodayBorderColor = Color.White;
		
		/// <summary>
		/// The date area reuses the header's 165,191,225 back color and 141,174,217 border as
		/// separate fields.
		/// </summary>
		public static Color DefaultDayAreaBackColor = Color.FromArgb(230, 237, 247);
		public static Color DefaultDayAreaBorderColor = Color.FromArgb(213, 225, 241);
		public static Color DefaultDateAreaBackColor = Color.FromArgb(165, 191, 225);
		public static Color DefaultDateAreaBorderColor = Color.FromArgb(141, 174, 217);
		public static Color DefaultWorkAreaBackColor = Color.White;
		public static Color DefaultWorkAreaBorderColor = Color.FromArgb(230, 237, 247);
		public static Color DefaultWholeHourBorderColor = Color.FromArgb(165, 191, 225);
		
		public static Color DefaultMoreColor = Color.FromArgb(190, 190, 190);
		public static Color DefaultMoreHotColor = Color.FromArgb(247, 190, 87);
		public static Color DefaultMoreBorderColor = Color.White;
		
		/// <summary>
		/// 141,174,217 recurs as the border for the month area, the other-month area and month
		/// appointments.
		/// </summary>
		public static Color DefaultMonthAreaBackColor = Color.FromArgb(165, 191, 225);
		public static Color DefaultMonthAreaBorderColor = Color.FromArgb(141, 174, 217);
		public static Color DefaultAnotherMonthAreaBackColor = Color.White;
		public static Color DefaultAnotherMonthAreaBorderColor = Color.FromArgb(141, 174, 217);
		public static Color DefaultMonthAppointmentBorderColor = Color.FromArgb(141, 174, 217);
		
		public static Color DefaultWeekAreaBackColor = Color.White;
		public static Color DefaultWeekDaysBackColor = Color.White;
		public static Color DefaultWeekDaysForeColor = Color.FromArgb(59, 59, 59);
		public static Color DefaultWeekDaysBorderColor = Color.FromArgb(169, 176, 184);
		public static Color DefaultWeekNumberBorderColor = Color.FromArgb(141, 174, 217);
		
		public static Color DefaultMonthSelectionBackColor = Color.FromArgb(230, 237, 247);
		public static Color DefaultInactiveMonthSelectionBackColor = Color.FromArgb(230, 237, 247);
		/// <summary>
		/// Color.Empty has every ARGB component zero and IsEmpty true, so unlike the other entries
		/// it carries no visible color.
		/// </summary>
		public static Color DefaultMonthTimeItemBorderColor = Color.Empty;

		public static Color	DefaultEventViewBorderColor = Color.FromArgb(165, 172, 181);

		public static Color DefaultSchedAreaBackColor = Color.White;
		public static Color DefaultSchedHeaderBackColor = Color.White;
		/// <summary>
		/// Buttons have normal, Active, Hot and ActiveHot Start/End pairs. The normal, Active and
		/// ActiveHot pairs each repeat one value, and only Hot has two different shades.
		/// </summary>
		public static Color DefaultSchedHeaderBorderColor = Color.FromArgb(101, 147, 207);
		public static Color DefaultSchedButtonStartBackColor = Color.FromArgb(230, 237, 247);
		public static Color DefaultSchedButtonEndBackColor = Color.FromArgb(230, 237, 247);
		public static Color DefaultSchedButtonActiveStartBackColor = Color.FromArgb(153, 196, 235);
		public static Color DefaultSchedButtonActiveEndBackColor = Color.FromArgb(153, 196, 235);
		public static Color DefaultSchedButtonHotStartBackColor = Color.FromArgb(199, 216, 236);
		public static Color DefaultSchedButtonHotEndBackColor = Color.FromArgb(175, 198, 228);
		public static Color DefaultSchedButtonActiveHotStartBackColor = Color.FromArgb(150, 187, 224);
		public static Color DefaultSchedButtonActiveHotEndBackColor = Color.FromArgb(150, 187, 224);
		public static Color DefaultPrevNextDateBackColor = Color.White;
		public static Color DefaultPrevNextDateHotStartBackColor = Color.FromArgb(219, 225, 231);
		public static Color DefaultPrevNextDateHotEndBackColor = Color.FromArgb(208, 217, 227);
		public static Color DefaultPrevNextDateColor = Color.FromArgb(97, 100, 104);
		
		/// <summary>
		/// The hex comments restate each RGB triple, so update both when changing a label color.
		/// </summary>
		public static Color DefaultAnniversaryLabelColor = Color.FromArgb(176,224,230);   /*#B0E0E6*/
		public static Color DefaultBirthdayLabelColor = Color.FromArgb(221,160,221);  /*#DDA0DD*/
		public static Color DefaultBusinessLabelColor = Color.FromArgb(176,196,222);  /*#B0C4DE*/
		public static Color DefaultImportantLabelColor = Color.FromArgb(255,182,193);  /*#FFB6C1*/
		public static Color DefaultMustAttendLabelColor = Color.FromArgb(255,222,173);  /*#FFDEAD*/
		public static Color DefaultNeedPreparationLabelColor = Color.FromArgb(238,232,170);  /*#EEE8AA*/
		public static Color DefaultOtherLabelColor = Color.FromArgb(255,127,80); /*#FF7F50*/
		public static Color DefaultPersonalLabelColor = Color.FromArgb(154,205,50); /*#9ACD32*/
		public static Color DefaultPhoneCallLabelColor = Color.FromArgb(255,215,0);  /*#FFD700*/
		public static Color DefaultTravelRequiredLabelColor = Color.FromArgb(0,255,255); /*#00FFFF*/
		public static Color DefaultVacationLabelColor = Color.FromArgb(245,245,220); /*#F5F5DC*/

		public static int DefaultSelectionBorderWidth = 2;
		public static int DefaultSelectionDragWidth	= 1;
		/// <summary>
		/// The ruler has its own font name, size 12 and Regular style. Time and date text use Bold,
		/// with size 9 for dates and 13 for sched dates.
		/// </summary>
		public static string DefaultTimeRulerFontName = "Arial";
		public static int DefaultTimeRulerFontSize = 12;
		public static FontStyle DefaultTimeRulerFontStyle = FontStyle.Regular;
		public static FontStyle DefaultTimeFontStyle = FontStyle.Bold;
		public static int DefaultDateFontSize = 9;
		public static int DefaultSchedDateFontSize = 13;
		public static FontStyle DefaultDateFontStyle = FontStyle.Bold;
		public static int DefaultHintTransparency = 80;
	}
}
