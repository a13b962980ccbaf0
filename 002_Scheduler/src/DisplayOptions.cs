using System;

namespace VelneNo.Scheduler
{
	/// <summary>
	/// Summary description for DisplayOptions.
	/// </summary>
	[Flags]
	public enum DisplayOptions
	{
		/// <summary>
		/// All options are disabled.
		/// </summary>
		None = 0x0,
		/// <summary>
		/// Displays headers.
		/// </summary>
		DisplayHeaders = 0x1,
		/// <summary>
		/// Displays an alarm image if alarm
		/// is enabled for an event item.
		/// </summary>
		DisplayAlarmImage = 0x2,
		/// <summary>
		/// Displays tooltips.
		/// </summary>
		DisplayTooltips = 0x4,
		/// <summary>
		/// Displays an edit hint when an event item editor is shown.
		/// </summary>
		DisplayEditHint = 0x8,
		/// <summary>
		/// Displays a time ruler.
		/// </summary>
		DisplayTimeRuler = 0x10,
		/// <summary>
		/// Displays a 'More...' for the previous and next hidden appointments.
		/// </summary>
		DisplayMoreUpDown = 0x20,
		/// <summary>
		/// Displays a '<==' for the prev and '==>' for the next hidden appointments.
		/// </summary>
		DisplayMorePrevNext = 0x40,
		/// <summary>
		/// Displays week numbers.
		/// </summary>
		DisplayWeekNumbers = 0x80,
		/// <summary>
		/// Displays appointments in the day and week views.
		/// </summary>
		DisplayTimeAppointments = 0x100,
		/// <summary>
		/// Displays navigation buttons in the headers.
		/// </summary>
		DisplayHeaderButtons = 0x200,
	}
}
