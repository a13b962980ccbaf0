using System;
using System.Collections.Generic;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Calendar;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler
{
	/// <summary>
	/// Main view modes
	/// </summary>
	public enum ViewMode
	{
		/// <summary>
		/// selected day
		/// </summary>
		Day,	
		/// <summary>
		/// working week days
		/// </summary>
		WorkWeek,	
		/// <summary>
		/// selected week
		/// </summary>
		Week,
		/// <summary>
		/// selected month
		/// </summary>
		Month,
	}

	/// <summary>
	/// Scheduler interface
	/// </summary>
	public interface IScheduler : IControl
	{
		/// <summary>
		/// ResetViewMode pairs with the ViewMode property.
		/// </summary>
		void ResetViewMode();
		ViewMode ViewMode
		{
			get;
			set;
		}
		IEventView View
		{
			get;
		}
		IDayView DayView
		{
			get;
		}
		IWeekView WeekView
		{
			get;
		}
		IMonthView MonthView
		{
			get;
		}
		/// <summary>
		/// Calendar can be set, unlike View, DayView, WeekView and MonthView, which are read-only
		/// here.
		/// </summary>
		ICalendar Calendar
		{
			get;
			set;
		}
		IEventServer Server
		{
			get;
			set;
		}
		IEventImages EventImages
		{
			get;
			set;
		}
		EventOptions Options
		{
			get;
			set;
		}
		/// <summary>
		/// Day, week and month each keep their own DisplayOptions flags.
		/// </summary>
		DisplayOptions DayOptions
		{
			get;
			set;
		}
		DisplayOptions WeekOptions
		{
			get;
			set;
		}
		DisplayOptions MonthOptions
		{
			get;
			set;
		}
		int TimeInterval
		{
			get;
			set;
		}
		TimeSpan WorkTimeStart
		{
			get;
			set;
		}
		TimeSpan WorkTimeFinish
		{
			get;
			set;
		}
		IList<DateTime> HolidayDates
		{
			get;
		}
		event EventHandler<HolidayEventArgs> HolidayEvent;
	}
}
