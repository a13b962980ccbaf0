/*
 * Shared contract for views that show a range of dates: start and finish dates with change events,
 * an event server, a selection, a date format, and read-only and tab settings.
 */
using System;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler
{
	public interface IDateView : IControlView, INavigation
	{
		void ResetReadOnly();
		void ResetAcceptTabs();
		/// <summary>
		/// Invalidates the area covering the given date range instead of a rectangle or a hit test
		/// area.
		/// </summary>
		void Invalidate(DateTime start, DateTime finish);
		IDateTimeFormat DateTimeFormat
		{
			get;
			set;
		}
		IEventServer Server
		{
			get;
			set;
		}
		ISelection Selection
		{
			get;
		}
		bool ReadOnly
		{
			get;
			set;
		}
		bool AcceptTabs
		{
			get;
			set;
		}
		DateTime StartDate
		{
			get;
			set;
		}
		DateTime FinishDate
		{
			get;
			set;
		}
		event EventHandler StartDateChanged;
		event EventHandler FinishDateChanged;
	}
}
