using System;

using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler
{
	/// <summary>
	/// Appointment enumeration callback
	/// </summary>
	public delegate bool AppointmentProc(object sender, IEventItem item, DateTime start, DateTime finish, int index, int level);
}
