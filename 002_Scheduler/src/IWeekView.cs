/*
 * Week view contract that adds only a FullWeek switch, with its Reset method, to the day view.
 */
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;
using VelneNo.Scheduler.Dialogs;

namespace VelneNo.Scheduler
{
	/// <summary>
	/// Week view interface
	/// </summary>
	public interface IWeekView : IDayView
	{
		void ResetFullWeek();
		bool FullWeek
		{
			get;
			set;
		}
	}
}
