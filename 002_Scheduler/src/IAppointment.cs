/*
 * One placed occurrence of an event item, with its time span, the item itself, a level and width
 * for layout, and selection and temporary flags.
 */
using System;

using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler
{
	/// <summary>
	/// Appointment interface
	/// </summary>
	public interface IAppointment
	{
		DateTime Start
		{
			get;
			set;
		}
		DateTime Finish
		{
			get;
			set;
		}
		IEventItem Item
		{
			get;
			set;
		}
		int Level
		{
			get;
			set;
		}
		int Width
		{
			get;
			set;
		}
		bool Selected
		{
			get;
			set;
		}
		bool Temporary
		{
			get;
			set;
		}
	}
}
