/*
 * Month view contract that adds scroll limits, a first weekday and a week count to the event view.
 */
using System;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;
using VelneNo.Scheduler.Dialogs;

namespace VelneNo.Scheduler
{
	public interface IMonthView : IEventView
	{
		void ResetMinScrollDate();
		void ResetMaxScrollDate();
		void ResetFirstDayOfWeek();
		void ResetWeeksInView();
		/// <summary>
		/// Takes the date by ref, so the method can change the caller's variable; the bool result
		/// is its answer.
		/// </summary>
		bool GetFullMonth(ref DateTime dateTime);
		DateTime MinScrollDate
		{
			get;
			set;
		}
		DateTime MaxScrollDate
		{
			get;
			set;
		}
		WeekDay FirstDayOfWeek
		{
			get;
			set;
		}
		int WeeksInView
		{
			get;
			set;
		}
	}
}
