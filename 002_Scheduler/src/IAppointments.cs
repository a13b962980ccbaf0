/*
 * Appointment list that adds searches by date and item, by date range and level, and a level sort
 * on top of IList.
 */
using System;
using System.Collections.Generic;

using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler
{
	/// <summary>
	/// Appointment list interface
	/// </summary>
	public interface IAppointments : IList<IAppointment>
	{
		/// <summary>
		/// The found position is returned through the ref index, and the bool result reports
		/// whether a match was found.
		/// </summary>
		bool Find(DateTime dateTime, IEventItem item, ref int index);
		int Find(DateTime fromDate, DateTime toDate, int level);
		int IndexOfItem(IEventItem item);
		void SortLevels();
	}
}
