/*
 * List of day columns that can find a column's index by date and work out the date range an event
 * item spans.
 */
using System;
using System.Collections.Generic;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler
{
	public interface IDayColumns : IList<IDayColumn>, INotify, IUpdate
	{
		/// <summary>
		/// Both methods return their results through ref parameters and report through the bool
		/// result whether they found one.
		/// </summary>
		bool FindIndexOfDate(DateTime dateTime, ref int index);
		bool GetDateRange(IEventItem item, ref DateTime start, ref DateTime finish);
	}
}
