/*
 * One day column of a day view, holding its appointments, date, selected flag and a read-only
 * position index.
 */
using System;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler
{
	public interface IDayColumn : INotify, IUpdate
	{
		IAppointments Appointments
		{
			get;
		}
		bool Selected
		{
			get;
			set;
		}
		DateTime DateTime
		{
			get;
			set;
		}
		int Index
		{
			get;
		}
	}
}
